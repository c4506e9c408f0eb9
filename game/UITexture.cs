using UnityEngine;

/// <summary>
/// Texture is a textured panel that doesn't support atlases.
/// </summary>

[AddComponentMenu("NGUI/UI/Texture")]
[ExecuteInEditMode]
public class UITexture : UIWidget
{
	/// <summary>
	/// Texture widgets always keep their material.
	/// </summary>

	public override bool keepMaterial { get { return true; } }

	/// <summary>
	/// Auto-resize the widget.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		Texture tex = mainTexture;
		
		if (tex != null)
		{
			// Scale is set to the texture's pixel size because the quad spans one local unit. A
			// 256x128 texture gives a 256x128 widget, and z stays 1.
			Vector3 scale = cachedTransform.localScale;
			scale.x = tex.width;
			scale.y = tex.height;
			scale.z = 1f;
			cachedTransform.localScale = scale;
		}

		base.MakePixelPerfect();
	}

	/// <summary>
	/// Virtual function called by the UIPanel that fills the buffers.
	/// </summary>

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
		// Add the vertices
		{
			// This is a unit quad from (0,0) to (1,-1), sized by the transform scale. The order is
			// top-right, bottom-right, bottom-left, top-left.
			verts.Add( new Vector3(1f, 0f, 0f) );
			verts.Add( new Vector3(1f, -1f, 0f) );
			verts.Add( new Vector3(0f, -1f, 0f) );
			verts.Add( new Vector3(0f, 0f, 0f) );
		}

		// Add the UVs
		{
			// UVs follow the vertex order and map the whole texture, with v = 1 at the top.
			uvs.Add( Vector2.one );
			uvs.Add( new Vector2(1f, 0f) );
			uvs.Add( Vector2.zero );
			uvs.Add( new Vector2(0f, 1f) );
		}

		// Add the vertex colors
		{
			cols.Add(color);
			cols.Add(color);
			cols.Add(color);
			cols.Add(color);
		}
	}
}
