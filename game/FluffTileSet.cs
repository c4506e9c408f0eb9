/*
 * Registers decorative prop tiles for one tile set by loading each prefab from the fluff resource
 * folder and pushing it with a type, a height and a quarter-turn direction. The base TileSet fills
 * its entries through the FillTiles override, and the constructor only forwards the first gid and
 * tile count. Entries are written in eight groups of eight, and Skip fills the slots that get no
 * prefab. Each call's position in the sequence therefore matters.
 */
using UnityEngine;

public class FluffTileSet : TileSet {

	/// <summary>
	/// Forwards both arguments to TileSet unchanged; the body adds nothing.
	/// </summary>
	public FluffTileSet (int firstGid, int numberOfTiles) : base (firstGid, numberOfTiles) {
	}

	/// <summary>
	/// Every entry here uses TileInfo.Type.Fluff and passes no color argument; only the bridge
	/// prefabs get height 2, and all others get height 0.
	/// </summary>
	protected override void FillTiles() {
		// Set before the first Push so the flag is in effect for every entry added below; the
		// groups here come to 64 calls, Skips included.
		overrideTooMuchTilesError = true;
		// The last two numbers are the height and the direction, a quarter turn from 0 to 3.
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_end"),                       2, 0); 
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_end"),                       2, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_end"),                       2, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_end"),                       2, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_middle"),                    2, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_middle"),                    2, 1);
		// Two Skips pad this group of six Pushes out to eight.
		Skip();
		Skip();

		// bridge_middle_broken gets all four turns, unlike bridge_middle.
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_middle_broken"),             2, 0); 
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_middle_broken"),             2, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_middle_broken"),             2, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"bridge_middle_broken"),             2, 3);
		// Four Skips pad the broken-bridge group out to eight.
		Skip();
		Skip();
		Skip();
		Skip();

		// Houses come in turn pairs split across groups: house1 takes 3 and 0 here and 1 and 2
		// further down, and house2 to house4 take 1 and 2 first and then 0 and 3, so each house
		// covers all four turns.
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house1"), 							0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house1"), 							0, 0); 
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house2"), 							0, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house2"), 							0, 2);

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house3"), 							0, 1); 
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house3"), 							0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house4"), 							0, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house4"), 							0, 2);

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house1"), 							0, 1); 
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house1"), 							0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house2"), 							0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house2"), 							0, 3);

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house3"), 							0, 0); 
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house3"), 							0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house4"), 							0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"house4"), 							0, 3);

		// Rocks take turns 0 and 1 in this group and 3 and 2 in the matching group below, while
		// each flowers prefab appears once, at turn 0.
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock1"),							0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock1"),							0, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock2"), 							0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock2"), 							0, 1);
	
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock3"),							0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock3"),							0, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"flowers1"),						0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"flowers2"),						0, 0);

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock1"),							0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock1"),							0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock2"), 							0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock2"), 							0, 2);
	
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock3"),							0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"rock3"),							0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"flowers3"),						0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"flowers4"),						0, 0);

		// Pond and both grainfields take turns 3 and 0 here and 2 and 1 in the next group, and two
		// Skips pad each of those groups to eight.
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"pond"),							0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"pond"),							0, 0);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield1"),						0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield1"),						0, 0);

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield2"),						0, 3);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield2"),						0, 0);
		Skip();
		Skip();

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"pond"),							0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"pond"),							0, 1);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield1"),						0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield1"),						0, 1);

		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield2"),						0, 2);
		Push(TileInfo.Type.Fluff, (GameObject)Resources.Load(FLUFF_DIR+"grainfield2"),						0, 1);
		Skip();
		Skip();

	}

}
