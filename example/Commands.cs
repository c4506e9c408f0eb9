using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The command loop: one command a line, the engine host's part of each. Public so a test or a
/// caller can drive the scene the same way.
/// </summary>
public static class Commands
{
	public const float FrameTime = 1 / 30f;

	static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }

	/// <summary>Runs every line until the input ends.</summary>
	public static void Run(TextReader input, TextWriter output)
	{
		string line;
		while ((line = input.ReadLine()) != null)
			Run(line, output);
	}

	/// <summary>Runs one command: frames N, wait SECONDS, click NAME, key KEYCODE, gui X Y, look [NAME].</summary>
	public static void Run(string line, TextWriter output)
	{
		string[] words = line.Trim().Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
			return;
		string argument = words.Length > 1 ? words[1].Trim() : null;
		try
		{
			switch (words[0])
			{
				case "frames":
					Frames(int.Parse(argument));
					break;
				case "wait":
					Frames((int)Math.Ceiling(Number(argument) / FrameTime - 1e-3));
					break;
				case "click":
					if (!Host.Click(argument))
						output.WriteLine("nothing to touch at " + argument);
					break;
				case "key":
					Host.Key((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
					break;
				case "gui":
					string[] point = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Host.GuiClick(Number(point[0]), Number(point[1]));
					break;
				case "look":
					output.Write(Host.Look(argument));
					break;
				default:
					output.WriteLine("unknown command " + words[0]);
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException || e is IndexOutOfRangeException)
		{
			output.WriteLine("bad command: " + line);
		}
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame(FrameTime);
	}
}
