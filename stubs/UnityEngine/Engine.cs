// Stand-in for the Unity engine's static services: Time, Input, Application, SystemInfo, Screen,
// Debug, PlayerPrefs, Resources, GUI and Gizmos, and the script attributes. Host sets what the
// engine would (frame times, keys, clicks, platform); nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>Scaled: stops while timeScale is 0.</summary>
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		/// <summary>Real time; timeScale does not touch it.</summary>
		public static float realtimeSinceStartup { get; internal set; }
	}

	public enum KeyCode { Escape, Menu }

	public static class Input
	{
		/// <summary>True in the frame after the host released the key.</summary>
		public static bool GetKeyUp(KeyCode key) { return Host.keysUp.Contains(key); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public static class Application
	{
		/// <summary>This host's own platform unless the host says otherwise.</summary>
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static string loadedLevelName { get; internal set; }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public static class SystemInfo
	{
		public static string deviceModel = File.Exists("/sys/devices/virtual/dmi/id/product_name")
			? File.ReadAllText("/sys/devices/virtual/dmi/id/product_name").Trim() : Environment.MachineName;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Debug
	{
		public static bool isDebugBuild = true;

		public static void Log(object message) { Host.output.WriteLine(message); }
		public static void LogWarning(object message) { Host.output.WriteLine("Warning: " + message); }

		public static void LogError(object message)
		{
			Host.errors.Add(message.ToString());
			Host.output.WriteLine("Error: " + message);
		}
	}

	/// <summary>Kept in the file that path names (one key=value a line), written on every change, so
	/// the next start sees it; with no path they live for this run only.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				values.Clear();
				if (file != null && File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int eq = line.LastIndexOf('=');
						if (eq > 0) values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
					}
			}
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		/// <summary>0 for a missing key.</summary>
		public static int GetInt(string key)
		{
			int v;
			values.TryGetValue(key, out v);
			return v;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			if (file != null)
				File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Reads the Resources folder: a .prefab is a blank model (an object with one
	/// MeshRenderer), a sound file an AudioClip, any other file a TextAsset. Null when missing.</summary>
	public static class Resources
	{
		public static string root = FindRoot();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		static string FindRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (Directory.Exists(Path.Combine(d.FullName, "Resources")))
						return Path.Combine(d.FullName, "Resources");
			return "Resources";
		}

		public static Object Load(string path)
		{
			Object asset;
			if (loaded.TryGetValue(path, out asset)) return asset;
			string dir = Path.Combine(root, Path.GetDirectoryName(path));
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir)
				? Directory.GetFiles(dir, name + ".*").FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name)
				: null;
			if (file == null) return null;
			switch (Path.GetExtension(file))
			{
				case ".prefab":
					GameObject prefab = new GameObject(name, false);
					prefab.AddComponent<MeshRenderer>().sharedMaterial = new Material { name = name };
					asset = prefab;
					break;
				case ".ogg":
				case ".wav":
				case ".mp3":
					asset = new AudioClip { name = name };
					break;
				default:
					asset = new TextAsset { name = name, text = File.ReadAllText(file) };
					break;
			}
			return loaded[path] = asset;
		}
	}

	public static class GUI
	{
		/// <summary>Drawn for this frame; true when the host's click of this frame lies inside.</summary>
		public static bool Button(Rect position, string text)
		{
			Host.guiButtons.Add(text + "\" at " + position);
			return Host.guiClick.HasValue && position.Contains(Host.guiClick.Value);
		}
	}

	/// <summary>Editor drawing; nothing is drawn here.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}

	public class ExecuteInEditMode : Attribute { }
	public class HideInInspector : Attribute { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}
}
