// Stand-in for the Unity engine's built-in components and assets: Camera, AudioSource, AudioClip,
// AudioListener, Renderer, MeshRenderer, Material, Texture, BoxCollider and TextAsset. Nothing is
// drawn or heard; each keeps the state the scripts set and read, and Host prints it.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;
		public bool orthographic = true;
		public float fieldOfView = 60;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = go.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public static Camera mainCamera { get { return main; } }

		public float pixelWidth { get { return Screen.width * rect.width; } }
		public float pixelHeight { get { return Screen.height * rect.height; } }

		/// <summary>Screen pixels from the bottom left; z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float halfHeight = orthographic ? orthographicSize
				: local.z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
			float halfWidth = halfHeight * pixelWidth / pixelHeight;
			return new Vector3(
				rect.x * Screen.width + (local.x / halfWidth + 1) / 2 * pixelWidth,
				rect.y * Screen.height + (local.y / halfHeight + 1) / 2 * pixelHeight,
				local.z);
		}
	}

	public class AudioClip : Object
	{
		/// <summary>A clip from Resources is loaded whole, so it is always ready.</summary>
		public bool isReadyToPlay = true;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>Its time runs in real time while it plays (Host advances it each frame).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float time;
		public bool isPlaying;
		bool paused;

		/// <summary>The last clip given to PlayOneShot, and how many were played.</summary>
		public AudioClip lastOneShot;
		public int oneShots;

		/// <summary>Resumes a paused source; otherwise starts the clip from the beginning.</summary>
		public void Play()
		{
			if (!paused) time = 0;
			paused = false;
			isPlaying = clip != null;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip oneShot)
		{
			lastOneShot = oneShot;
			oneShots++;
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>Reading it gives this renderer a copy of its own, as the engine does.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial && sharedMaterial != null)
				{
					sharedMaterial = new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = false; }
		}

		internal override Component CloneFor(GameObject owner)
		{
			Renderer r = (Renderer)base.CloneFor(owner);
			r.ownMaterial = false;
			return r;
		}
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Touches (Host.Click) reach only objects with an enabled collider.</summary>
	public class BoxCollider : Behaviour { }

	public class TextAsset : Object
	{
		public string text;
	}
}
