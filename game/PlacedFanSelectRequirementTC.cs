/*
 * Holds the step open until a placed fan is selected, either on one given tile or, with selectAny,
 * on any tile.
 */
using UnityEngine;

public class PlacedFanSelectRequirementTC : TutorialComponent
{
	int x;
	int y;
	bool selectAny;
	
	public PlacedFanSelectRequirementTC(TutorialStep step, int x, int y, bool selectAny) : base(step)
	{
		isDone = false;
		this.x = x;
		this.y = y;
		// The step's tile fields are read in their constructors by components such as the tile
		// highlight and camera move, so this one must be constructed before them.
		step.tileToHilightX = x;
		step.tileToHilightY = y;
		this.selectAny = selectAny;
	}
	
	public PlacedFanSelectRequirementTC(TutorialStep step, int x, int y) : this(step, x, y, false)
	{
	}

	public override void EnterStep ()
	{
	}
	
	public override void UpdateStep ()
	{
	}

	public override void PlacedFanSelected (GameObject tile)
	{
		TilePropertiesBehaviour tileProperties = tile.GetComponent<TilePropertiesBehaviour>();
		if (selectAny || (tileProperties.x == x && tileProperties.y == y))
		{
			isDone = true;
		}
	}
	
}
