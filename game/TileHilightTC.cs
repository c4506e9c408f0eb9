using UnityEngine;

/// <summary>
/// Marks one grid tile for a step: it places the shared tile-highlight marker over it and,
/// optionally, pulses the tile's own materials. The tile comes from the step's tile fields, read in
/// the constructor, so whatever sets them must be constructed first. The constructor also takes the
/// tile out of the grid's combined mesh. That lets its materials be changed on their own. The
/// component completes immediately.
/// </summary>
public class TileHilightTC : TutorialComponent
{
	int x, y;
	Color color = Color.gray;
    GameObject tileHilight;
	GameObject tile;
	Material[] materials;
	TweenPosition posTween;
	
	bool showArrow;
	bool showPulse;

	public TileHilightTC(TutorialStep step, bool showArrow, bool showPulse) : base(step)
	{
		isDone = true;
        tileHilight = step.tutorial.tileHilight;
		posTween = tileHilight.GetComponentInChildren<TweenPosition>();
		x = step.tileToHilightX;
		y = step.tileToHilightY;
        // GetTile takes row then column, hence y before x.
        tile = step.tutorial.grid.GetTile(y, x);
		MeshRenderer[] tileMeshRenderers = tile.GetComponentsInChildren<MeshRenderer>();
		materials = new Material[tileMeshRenderers.Length];
		for(int i = 0; i < tileMeshRenderers.Length; ++i)
		{
			// Reading .material gives each renderer its own material instance, so pulsing tints
			// only this tile.
			materials[i] = tileMeshRenderers[i].material;
		}
        // Remove tile from game's combined tile mesh
        step.tutorial.grid.RemoveTileFromCombine(y, x);
		this.showArrow = showArrow;
		this.showPulse = showPulse;
	}
	
	public TileHilightTC(TutorialStep step) : this(step, false, true)
	{
	}

	public override void EnterStep ()
	{
		// Grid x maps to world x and grid y to negative world z. For example, offset (2, 0, 3) and
		// tile (1, 4) put the marker at (3, 1.5, -7).
		float xpos = GridBehavior.gridOffset.x + x;
		float zpos = -GridBehavior.gridOffset.z - y;
        tileHilight.SetActiveRecursively(true);
        tileHilight.transform.position = new Vector3(xpos, 1.5f, zpos);
        tileHilight.GetComponent<TileHilightBehaviour>().OnPlace(showArrow);
		// Only the vertical bob of the marker's tween is kept; x and z are zeroed so it stays
		// centered on the tile.
		posTween.from = new Vector3(0f, posTween.from.y, 0f);
		posTween.to = new Vector3(0f, posTween.to.y, 0f);
	}

	public override void UpdateStep ()
	{
		if(showPulse)
		{
			// simple pulsing material based on gray color for tile
			float t = 0.5f + Mathf.PingPong(Time.time, 1.0f) / 2.0f;
			// PingPong over 1 second halved and shifted keeps t between 0.5 and 1; at time 0.5, t
			// is 0.75.
			color.r = t;
			color.g = t;
			color.b = t;
			for(int i = 0; i < materials.Length; ++i)
				materials[i].color = color;
		}
	}
	
	public override void LeaveStep ()
	{
        tileHilight.SetActiveRecursively(false);

		if(showPulse)
		{
			for(int i = 0; i < materials.Length; ++i)
				materials[i].color = Color.gray;
		}
	}
	
	public override void OnDrawGizmos ()
	{
		Gizmos.color = Color.blue;
		// Editor-only aid: a blue cube slightly larger than a tile shows which tile this step
		// targets.
		Gizmos.DrawCube(tile.transform.position, new Vector3(1.2f, 1.2f, 1.2f));
	}
}
