/*
 * Fills the tileset with six solution-flag tiles from the solution prefab folder. The base
 * constructor calls FillTiles, so slot order from the first gid follows push order.
 */
using System;
using UnityEngine;

public class SolutionTileSet : TileSet
{
	public SolutionTileSet(int firstGid, int numberOfTiles) : base(firstGid, numberOfTiles)
	{}

	protected override void FillTiles()
	{
		Push(TileInfo.Type.Solution, 
			(GameObject)Resources.Load(SOLUTION_DIR+"SolutionFlag"),
			0,0);
		Push(TileInfo.Type.Solution, 
			(GameObject)Resources.Load(SOLUTION_DIR+"SolutionFlag"),
			0,1);
		Push(TileInfo.Type.Solution, 
			(GameObject)Resources.Load(SOLUTION_DIR+"SolutionFlag"),
			0,2);
		 Push(TileInfo.Type.Solution, 
			(GameObject)Resources.Load(SOLUTION_DIR+"SolutionFlag"),
			0,3);
		// The last two slots repeat direction 0 (angle 0); pushes beyond numberOfTiles are dropped
		// and logged as errors.
		Push(TileInfo.Type.Solution,
			(GameObject)Resources.Load(SOLUTION_DIR+"SolutionFlag"),
			0,0);
		Push(TileInfo.Type.Solution,
			(GameObject)Resources.Load(SOLUTION_DIR+"SolutionFlag"),
			0,0);
	}
}
