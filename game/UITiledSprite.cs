/*
 * Fills the widget's unit quad, x 0 to 1 and y 0 to -1, with repeated copies of the sprite's inner
 * rect at their native size instead of stretching it. Tiles on the right and bottom edges are cut
 * short, and their UVs are shrunk to match. MakePixelPerfect only rounds position and scale to
 * whole values.
 */
using UnityEngine;

/// <summary>
/// Tiled sprite is a variation on the Sliced sprite that tiles the texture instead of stretching it.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Sprite (Tiled)")]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Round the position and scale to whole values.
	/// </summary>

	public override void MakePixelPerfect ()
	{
		Vector3 pos = cachedTransform.localPosition;
		pos.x = Mathf.RoundToInt(pos.x);
		pos.y = Mathf.RoundToInt(pos.y);
		pos.z = Mathf.RoundToInt(pos.z);
		cachedTransform.localPosition = pos;

		Vector3 scale = cachedTransform.localScale;
		scale.x = Mathf.RoundToInt(scale.x);
		scale.y = Mathf.RoundToInt(scale.y);
		scale.z = 1f;
		cachedTransform.localScale = scale;
	}

	/// <summary>
	/// Virtual function called by the UIPanel that fills the buffers.
	/// </summary>

	public override void OnFill (BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color> cols)
	{
		Texture tex = material.mainTexture;
		if (tex == null) return;

		Rect inner = mInner;

		// TexCoords rects are converted so inner is in pixels for either coordinate mode.
		if (atlas.coordinates == UIAtlas.Coordinates.TexCoords)
			inner = NGUIMath.ConvertToPixels(inner, tex.width, tex.height, true);

		Vector2 spriteSize = cachedTransform.localScale;
		float pxSize = atlas.pixelSize;
		// A tile's width is a fraction of the widget: a 32 px inner width, scale x 128 and
		// pixelSize 1 give 0.25, four tiles across.
		float sizeX = Mathf.Abs(inner.width / spriteSize.x) * pxSize;
		float sizeY = Mathf.Abs(inner.height / spriteSize.y) * pxSize;

		// The 0.01 floor caps each loop at 100 tiles, 10,000 quads at most.
		if (sizeX < 0.01f || sizeY < 0.01f)
		{
			Debug.LogWarning("The tiled sprite (" + NGUITools.GetHierarchy(gameObject) + ") is too small.\nConsider using a bigger one.");
			sizeX = 0.01f;
			sizeY = 0.01f;
		}

		Vector2 uvStart = new Vector2(inner.xMin / tex.width, inner.yMin / tex.height);
		Vector2 uvEnd = new Vector2(inner.xMax / tex.width, inner.yMax / tex.height);
		Vector2 uvMax = uvEnd;

		// Tile the sprite vertically
		for (float y = 0f; y < 1f; )
		{
			float y1 = y;
			float y2 = y + sizeY;
			// Each row resets uvMax.x, which the previous row's last tile may have cut.
			uvMax.x = uvEnd.x;

			if (y2 > 1f)
			{
				// With y 0.75 and sizeY 0.5, y2 is 1.25; the factor (1 - 0.75) / 0.5 = 0.5 puts
				// uvMax.y halfway between start and end.
				uvMax.y = uvStart.y + (uvEnd.y - uvStart.y) * (1f - y) / (y2 - y);
				y2 = 1f;
			}

			// Fill in the horizontal tiles
			for (float x = 0f; x < 1f; )
			{
				float x1 = x;
				float x2 = x + sizeX;

				if (x2 > 1f)
				{
					uvMax.x = uvStart.x + (uvEnd.x - uvStart.x) * (1f - x) / (x2 - x);
					x2 = 1f;
				}

				// One quad per tile: top-right, bottom-right, bottom-left and top-left, with UVs
				// and colors added in the same order.
				verts.Add( new Vector3(x2, -y1, 0f) );
				verts.Add( new Vector3(x2, -y2, 0f) );
				verts.Add( new Vector3(x1, -y2, 0f) );
				verts.Add( new Vector3(x1, -y1, 0f) );

				// The 1f - terms flip v so it counts from the opposite edge of the texture from
				// the pixel rect.
				uvs.Add( new Vector2(uvMax.x, 1f - uvStart.y) );
				uvs.Add( new Vector2(uvMax.x, 1f - uvMax.y) );
				uvs.Add( new Vector2(uvStart.x, 1f - uvMax.y) );
				uvs.Add( new Vector2(uvStart.x, 1f - uvStart.y) );

				cols.Add(color);
				cols.Add(color);
				cols.Add(color);
				cols.Add(color);

				x += sizeX;
			}
			y += sizeY;
		}
	}
}
