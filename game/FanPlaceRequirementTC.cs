/*
 * Holds the step open until a fan is placed on one given tile. It also writes that tile and the
 * selection restriction onto the step for the step's other components.
 */
using UnityEngine;

public class FanPlaceRequirementTC : TutorialComponent
{
	public FanPlaceRequirementTC(TutorialStep step, int x, int y, bool restrictTileSelection) : base(step)
	{
		step.restrictTileSelection = restrictTileSelection;
		step.tileToHilightX = x;
		step.tileToHilightY = y;
	}
	
	public FanPlaceRequirementTC(TutorialStep step, int x, int y) : this(step, x, y, true)
	{
	}

	public override void FanPlaced (GameObject tile)
	{
		TilePropertiesBehaviour tileProperties = tile.GetComponent<TilePropertiesBehaviour>();
		// A fan placed on any other tile is ignored.
		if (tileProperties.x == step.tileToHilightX && tileProperties.y == step.tileToHilightY)
		{
			isDone = true;
		}
	}
}
