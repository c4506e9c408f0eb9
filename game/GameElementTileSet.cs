/*
 * Defines the gameplay-element tiles of a tile set, loading each one as a prefab from the game
 * element resource folder: ship spawns, endpoints, triggers, blockades and a whirlwind. FillTiles
 * pushes 41 entries in a fixed order, numbered by the comment above each call, with no Skip calls
 * between them. Red and blue variants are told apart by an ElementColor argument. Triggers and
 * blockades 17 to 24 and the whirlwind use the Push form that takes no color. The constructor only
 * forwards the first gid and tile count to TileSet.
 */
using UnityEngine;

/// <summary>
/// Unlike FluffTileSet, this set never sets overrideTooMuchTilesError, so that flag keeps whatever
/// value the base class gives it.
/// </summary>
public class GameElementTileSet : TileSet {

	/// <summary>
	/// The body is empty; firstGid and numberOfTiles reach TileSet unchanged.
	/// </summary>
	public GameElementTileSet (int firstGid, int numberOfTiles) : base (firstGid, numberOfTiles) {

	}
	
	/// <summary>
	/// Entries run in blocks of four, one per quarter turn. Spawns at height 1 and endpoints at
	/// height 0 list turns 1, 2, 3, then 0, while triggers and blockades at height 2 list turns 0
	/// to 3. For example, entry 10 is the second blue spawn, so it loads ShipSpawn with height 1,
	/// turn 2 and color Blue. Triggers and blockades come uncolored first, then red, then blue, and
	/// the whirlwind is last at height 0, turn 0. Inserting or removing a call moves every later
	/// entry.
	/// </summary>
	protected override void FillTiles() {
		// 1
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,1, TileInfo.ElementColor.Red); 
		// 2
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,2, TileInfo.ElementColor.Red); 
		// 3
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,3, TileInfo.ElementColor.Red); 
		// 4
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,0, TileInfo.ElementColor.Red); 
		
		// 5
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,1, TileInfo.ElementColor.Red);
		// 6
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,2, TileInfo.ElementColor.Red);
		// 7
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,3, TileInfo.ElementColor.Red);
		// 8
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,0, TileInfo.ElementColor.Red);
		
		// 9
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,1, TileInfo.ElementColor.Blue); 
		// 10
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,2, TileInfo.ElementColor.Blue); 
		// 11
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,3, TileInfo.ElementColor.Blue); 
		// 12
		Push(TileInfo.Type.Shipspawn,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"ShipSpawn"),	1,0, TileInfo.ElementColor.Blue); 
		
		// 13
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,1, TileInfo.ElementColor.Blue);
		// 14
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,2, TileInfo.ElementColor.Blue);
		// 15
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,3, TileInfo.ElementColor.Blue);
		// 16
		Push(TileInfo.Type.Endpoint,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Endpoint"),		0,0, TileInfo.ElementColor.Blue);
		
		// 17
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,0);
		// 18
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,1);
		// 19
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,2);
		// 20
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,3);
		
		// 21
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,0);
		// 22
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,1);
		// 23
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,2);
		// 24
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,3);

		// 25
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,0, TileInfo.ElementColor.Red);
		// 26
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,1, TileInfo.ElementColor.Red);
		// 27
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,2, TileInfo.ElementColor.Red);
		// 28
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,3, TileInfo.ElementColor.Red);
		
		// 29
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,0, TileInfo.ElementColor.Red);
		// 30
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,1, TileInfo.ElementColor.Red);
		// 31
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,2, TileInfo.ElementColor.Red);
		// 32
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,3, TileInfo.ElementColor.Red);

		// 33
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,0, TileInfo.ElementColor.Blue);
		// 34
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,1, TileInfo.ElementColor.Blue);
		// 35
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,2, TileInfo.ElementColor.Blue);
		// 36
		Push(TileInfo.Type.Trigger,		(GameObject)Resources.Load(GAME_ELEMENT_DIR+"trigger"),		2,3, TileInfo.ElementColor.Blue);
		
		// 37
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,0, TileInfo.ElementColor.Blue);
		// 38
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,1, TileInfo.ElementColor.Blue);
		// 39
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,2, TileInfo.ElementColor.Blue);
		// 40
		Push(TileInfo.Type.Blockade,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"blockade"),		2,3, TileInfo.ElementColor.Blue);

		// 41
		Push(TileInfo.Type.Whirlwind,	(GameObject)Resources.Load(GAME_ELEMENT_DIR+"Whirlwind"),	0,0);

	}
	
}
