// Stand-in for the NGUI plug-in: its widgets, buttons, tweens and helpers, with only the members
// the game's scripts call. Widgets keep what they show (text, sprite, colour) for Host to print;
// tweens animate while enabled, in real time.
using System.Collections.Generic;
using UnityEngine;

public class BetterList<T> : List<T> { }

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	Material mMat;

	public Transform cachedTransform { get { return transform; } }

	public virtual Material material { get { return mMat; } set { mMat = value; } }

	public virtual Texture mainTexture { get { return material != null ? material.mainTexture : null; } }

	public virtual bool keepMaterial { get { return false; } }

	/// <summary>Puts the widget on whole pixels.</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 pos = cachedTransform.localPosition;
		cachedTransform.localPosition = new Vector3(Mathf.RoundToInt(pos.x), Mathf.RoundToInt(pos.y), pos.z);
	}

	/// <summary>Adds the widget's quads: four vertices, uvs and colours each.</summary>
	public virtual void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols) { }
}

public class UISprite : UIWidget
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
	public UIAtlas atlas;
	/// <summary>The sprite's inner rect, as its atlas gives it.</summary>
	public Rect mInner;
}

public class UIAtlas : MonoBehaviour
{
	public enum Coordinates { Pixels, TexCoords }

	public float pixelSize = 1;
	public Coordinates coordinates = Coordinates.Pixels;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
}

/// <summary>A click sends functionName, with this object, to target (this object if none).</summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	protected virtual void OnClick()
	{
		(target != null ? target : gameObject).SendMessage(functionName, gameObject);
	}
}

/// <summary>Moves its factor 0 to 1 over duration seconds of real time while enabled; Once stops
/// (and disables itself) at the end, Loop starts over, PingPong turns back.</summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style { Once, Loop, PingPong }

	public Style style = Style.Once;
	public float duration = 1;
	public float factor;
	bool forward = true;

	void Update()
	{
		float delta = Host.realDeltaTime / duration * (forward ? 1 : -1);
		factor += delta;
		if (style == Style.Loop && factor > 1) factor -= 1;
		else if (style == Style.PingPong && (factor > 1 || factor < 0))
		{
			factor = factor > 1 ? 2 - factor : -factor;
			forward = !forward;
		}
		else if (style == Style.Once && (factor >= 1 || factor <= 0))
		{
			factor = Mathf.Clamp01(factor);
			enabled = false;
		}
		Sample(factor);
	}

	protected abstract void Sample(float t);

	/// <summary>Plays toward the end (forward) or back toward the start.</summary>
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	public void Reset()
	{
		factor = forward ? 0 : 1;
		Sample(factor);
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float t) { transform.localPosition = Vector3.Lerp(from, to, t); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float t) { transform.localScale = Vector3.Lerp(from, to, t); }
}

/// <summary>Tweens the colour of the first widget on this object or its children.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float t)
	{
		UIWidget w = GetComponentInChildren<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, t);
	}
}

public static class NGUIMath
{
	/// <summary>Texture coordinates (0 to 1, from the bottom) to pixels (from the top).</summary>
	public static Rect ConvertToPixels(Rect rect, int width, int height, bool round)
	{
		Rect r = new Rect(rect.xMin * width, (1 - rect.yMax) * height, rect.width * width, rect.height * height);
		if (round) r = new Rect(Mathf.RoundToInt(r.x), Mathf.RoundToInt(r.y), Mathf.RoundToInt(r.width), Mathf.RoundToInt(r.height));
		return r;
	}
}

public static class NGUITools
{
	static AudioSource source;

	/// <summary>Plays the clip once on the UI's own sound source.</summary>
	public static void PlaySound(AudioClip clip)
	{
		if (clip == null) return;
		if (source == null) source = new GameObject("NGUI Sound").AddComponent<AudioSource>();
		source.PlayOneShot(clip);
	}

	/// <summary>The object's path from its root, as "Root/Child/Object".</summary>
	public static string GetHierarchy(GameObject obj)
	{
		string path = obj.name;
		for (Transform t = obj.transform.parent; t != null; t = t.parent)
			path = t.gameObject.name + "/" + path;
		return path;
	}
}
