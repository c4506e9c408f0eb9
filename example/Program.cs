using System;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- LEVEL [--platform NAME] [--prefs FILE] [--slid]
/// builds the game scene for LEVEL and runs it on the commands typed on standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int level = 1;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--platform":
					Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true);
					break;
				case "--prefs":
					PlayerPrefs.path = args[++i];
					break;
				case "--slid":
					XperiaPlayDevice.gamepadSlidOpen = true;
					break;
				default:
					if (!int.TryParse(args[i], out level))
					{
						Console.Error.WriteLine("usage: LEVEL [--platform NAME] [--prefs FILE] [--slid]");
						return 2;
					}
					break;
			}
		}
		GameScene.Load(level);
		Commands.Run(Console.In, Console.Out);
		return 0;
	}
}
