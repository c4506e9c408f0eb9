// Stand-in for the Unity engine's player loop: the host's side. It loads a scene (built by a
// caller, as a scene file would be), runs frames in the engine's order (Awake when an object is
// made active, Start before the first Update, Update, LateUpdate, OnGUI, then destroys and level
// loads at the end of the frame), delivers touches, keys and GUI clicks, and prints the scene.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		internal static string pendingLevel;
		internal static float realDeltaTime;
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static HashSet<KeyCode> keysReleased = new HashSet<KeyCode>();
		internal static Vector2? guiClick;
		static Vector2? nextGuiClick;
		internal static readonly List<string> guiButtons = new List<string>();
		static readonly List<Object> toDestroy = new List<Object>();

		public static TextWriter output = Console.Out;
		/// <summary>Every error logged and every exception a script threw.</summary>
		public static readonly List<string> errors = new List<string>();
		/// <summary>What builds each scene by name, for Application.LoadLevel; a name missing here
		/// loads an empty scene.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal static void LogException(Exception e)
		{
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		/// <summary>A fresh engine: every object goes, time and input start over.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) go.keptOnLoad = false;
			Unload();
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			keysUp.Clear();
			keysReleased.Clear();
			guiClick = nextGuiClick = null;
			guiButtons.Clear();
			pendingLevel = null;
			errors.Clear();
			scenes.Clear();
		}

		/// <summary>Objects not kept by DontDestroyOnLoad go (OnDestroy), then build makes the new
		/// scene's objects, then every active one awakes.</summary>
		public static void LoadScene(string name, Action build)
		{
			Unload();
			Application.loadedLevelName = name;
			loading = true;
			try
			{
				if (build != null) build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null) go.AwakeAll();
			FlushDestroyed();
		}

		static void Unload()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.root.gameObject.keptOnLoad == false)
					MarkDestroyed(go);
			FlushDestroyed();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return objects.ToArray().Where(o => o.active && !o.destroyed)
				.SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray());
		}

		static void Send(string message, bool started)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && !b.destroyed && b.awoken && b.started == started)
				{
					if (!started) b.started = true;
					b.Call(message);
				}
		}

		/// <summary>One frame of realSeconds real time; scaled time moves by that times timeScale.</summary>
		public static void Frame(float realSeconds)
		{
			realDeltaTime = realSeconds;
			Time.realtimeSinceStartup += realSeconds;
			Time.deltaTime = realSeconds * Time.timeScale;
			Time.time += Time.deltaTime;
			keysUp = keysReleased;
			keysReleased = new HashSet<KeyCode>();
			guiClick = nextGuiClick;
			nextGuiClick = null;

			Send("Start", false);
			Send("Update", true);
			foreach (GameObject go in objects.ToArray())
				if (go.active)
					foreach (AudioSource s in go.components.OfType<AudioSource>())
						if (s.isPlaying) s.time += realSeconds;
			Send("LateUpdate", true);
			guiButtons.Clear();
			Send("OnGUI", true);
			guiClick = null;

			FlushDestroyed();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Action build;
				scenes.TryGetValue(level, out build);
				LoadScene(level, build);
			}
		}

		internal static void MarkDestroyed(Object o)
		{
			if (o is GameObject) toDestroy.AddRange(((GameObject)o).Hierarchy());
			else toDestroy.Add(o);
		}

		static void FlushDestroyed()
		{
			while (toDestroy.Count > 0)
			{
				Object[] batch = toDestroy.Distinct().ToArray();
				toDestroy.Clear();
				foreach (Object o in batch)
				{
					if (o.destroyed) continue;
					GameObject go = o as GameObject;
					Component[] parts = go != null ? go.components.ToArray() : new[] { (Component)o };
					foreach (MonoBehaviour b in parts.OfType<MonoBehaviour>())
						if (b.awoken) b.Call("OnDestroy");
					foreach (Component c in parts) c.destroyed = true;
					if (go == null)
					{
						((Component)o).gameObject.components.Remove((Component)o);
						continue;
					}
					go.destroyed = true;
					objects.Remove(go);
					Transform parent = go.transform.parent;
					if (parent != null) parent.children.Remove(go.transform);
				}
			}
		}

		/// <summary>A touch on the named active object: OnClick to it, as NGUI's camera sends, if it
		/// has an enabled collider to be hit. False when nothing was there to touch.</summary>
		public static bool Click(string name)
		{
			GameObject go = GameObject.Find(name);
			BoxCollider collider = go == null ? null : go.GetComponent<BoxCollider>();
			if (collider == null || !collider.enabled) return false;
			go.SendMessage("OnClick");
			return true;
		}

		/// <summary>Pressed and released now; Input.GetKeyUp sees it in the next frame.</summary>
		public static void Key(KeyCode key) { keysReleased.Add(key); }

		/// <summary>A mouse click at a GUI point (from the top left), seen by the next frame's OnGUI.</summary>
		public static void GuiClick(float x, float y) { nextGuiClick = new Vector2(x, y); }

		/// <summary>What the scene shows: each active object (or the named one) with its children,
		/// its position and its parts; the GUI buttons drawn last frame; time scale, level, volume.</summary>
		public static string Look(string name = null)
		{
			StringBuilder s = new StringBuilder();
			GameObject[] roots = name == null
				? objects.Where(o => o.transform.parent == null).ToArray()
				: new[] { GameObject.Find(name) }.Where(o => o != null).ToArray();
			foreach (GameObject go in roots)
				Print(s, go, 0);
			if (name != null && s.Length == 0)
				s.AppendLine("no active object " + name);
			if (name == null)
			{
				foreach (string b in guiButtons) s.AppendLine("GUI button \"" + b);
				s.AppendLine(string.Format("timeScale {0}, level {1}, AudioListener.volume {2}",
					Time.timeScale, Application.loadedLevelName, AudioListener.volume));
			}
			return s.ToString();
		}

		static void Print(StringBuilder s, GameObject go, int depth)
		{
			if (!go.active) return;
			Transform t = go.transform;
			s.Append(new string(' ', depth * 2)).Append(go.name).Append(' ').Append(t.position);
			Vector3 e = t.eulerAngles;
			if (e != Vector3.zero) s.Append(" rot ").Append(e);
			foreach (Component c in go.components)
				s.Append(Describe(c));
			s.AppendLine();
			foreach (Transform child in t.children.ToArray())
				Print(s, child.gameObject, depth + 1);
		}

		static string Describe(Component c)
		{
			string on = c is Behaviour && !((Behaviour)c).enabled ? " off" : "";
			if (c is UILabel) return " | label \"" + ((UILabel)c).text + "\"" + on;
			if (c is UISprite)
			{
				UISprite sprite = (UISprite)c;
				return " | sprite " + sprite.spriteName + on + Tint(sprite.color) + Quads(sprite);
			}
			if (c is UIWidget) return " | " + c.GetType().Name + on + Quads((UIWidget)c);
			if (c is Renderer)
			{
				Renderer r = (Renderer)c;
				return " | renderer " + (r.enabled ? "on" : "off")
					+ (r.sharedMaterial == null ? "" : Tint(r.sharedMaterial.color));
			}
			if (c is AudioSource)
			{
				AudioSource a = (AudioSource)c;
				return string.Format(" | audio {0} {1} time {2:0.00} volume {3:0.00}{4}", a.clip,
					a.isPlaying ? "playing" : "stopped", a.time, a.volume,
					a.oneShots == 0 ? "" : string.Format(", {0} one-shots, last {1}", a.oneShots, a.lastOneShot));
			}
			if (c is Camera) return " | camera rect " + ((Camera)c).rect + " size " + ((Camera)c).orthographicSize;
			if (c is BoxCollider) return " | collider" + (on == "" ? " on" : on);
			return "";
		}

		static string Tint(Color c)
		{
			return c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " " + c;
		}

		static string Quads(UIWidget w)
		{
			BetterList<Vector3> verts = new BetterList<Vector3>();
			BetterList<Vector2> uvs = new BetterList<Vector2>();
			BetterList<Color> cols = new BetterList<Color>();
			w.OnFill(verts, uvs, cols);
			StringBuilder s = new StringBuilder();
			for (int i = 0; i + 3 < verts.Count; i += 4)
				s.Append(string.Format(" quad {0}-{1} uv {2}-{3}", (Vector2)verts[i + 3], (Vector2)verts[i + 1],
					uvs[i + 3], uvs[i + 1]));
			return s.ToString();
		}
	}
}
