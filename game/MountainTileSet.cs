/*
 * Registers the mountain prefabs, loaded from Resources under MOUNTAIN_DIR, in the TileSet base
 * class as one slot per Push, with each Skip leaving a slot empty. The constructor only hands its
 * two values to the base class; all content comes from FillTiles. Every entry has type Mountain,
 * and the third argument separates low pieces, which pass 0, from high and merge pieces, which
 * pass 2. FillTiles uses 72 slots in all: 70 pushes and 2 skips.
 */
using UnityEngine;

/// <summary>
/// Mountain pieces in height, merge and dummy forms; every position here is bound to the map tile
/// images.
/// </summary>
public class MountainTileSet : TileSet {

	/// <summary>
	/// Passes both values unchanged to the base class and does no other work.
	/// </summary>
	public MountainTileSet (int firstGid, int numberOfTiles) : base (firstGid, numberOfTiles) {
	}

	/// <summary>
	/// Slot order follows the tile image layout and does not group by prefab; reordering changes
	/// which piece every existing map shows.
	/// </summary>
	protected override void FillTiles() {
		// The same prefab repeats with different rotation values so that each orientation gets its
		// own tile.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c90_mountain"), 2, 0);
		// The straight high piece gets its four rotations in slots spread across the first block
		// (0 here, then 3, 1 and 2 further down), so its rotations are not neighbours in slot
		// order.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s_mountain"), 2, 0);  
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c90_mountain"), 2, 1);
		// Low pieces are the only ones registered with height 0; changing that value changes how
		// these pieces are placed, not which slot they occupy.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c90_mountain"), 0, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_s_mountain"), 0, 2);  
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c90_mountain"), 0, 3);
		// Both low c270 rotations sit next to each other here, and the other two (3, 2) follow in
		// the next run, six slots later.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c270_mountain"), 0, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c270_mountain"), 0, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_f1_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s_mountain"), 2, 1);
		// The low rows repeat the high rows' pattern of corner, straight and corner, with the
		// middle entry now a straight piece in rotation 1, then f1, then straight in rotation 3.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_s_mountain"), 0, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_f1_mountain"), 0, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_s_mountain"), 0, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c270_mountain"), 0, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c270_mountain"), 0, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c90_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s_mountain"), 2, 2);  
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c90_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c90_mountain"), 0, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_s_mountain"), 0, 0);  
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"low_c90_mountain"), 0, 0);
		// High c270 takes rotations 2 and 3 here and 1 and 0 eight slots later, in reversed order
		// each time.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c270_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c270_mountain"), 2, 3);
		// Merge pieces use height 2, the same as high pieces.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c90_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c90_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s_mountain"), 2, 2);  
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c270_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c270_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c270_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_c270_mountain"), 2, 0);
		// This second run of six merge entries adds rotations 3, 2 for c90, 0, 1 for s and 1, 0
		// for c270, so each of these three merge prefabs ends with all four rotations.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c90_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c90_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s_mountain"), 2, 1);  
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c270_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_c270_mountain"), 2, 0);
		// These two skips leave empty slots before the second block of pieces.
		Skip();
		Skip();

		// The s4, s3 and s2 pieces come in high and merge forms, each in rotations 0 to 3.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s4_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s4_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s4_mountain"), 2, 0);
		// Each merge piece here first appears in rotation 0 and gets its other three rotations (3,
		// 1, 2) four slots later, after its high rotation 2.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s4_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s3_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s3_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s3_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s3_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s4_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s4_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s4_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s4_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s3_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s3_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s3_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s3_mountain"), 2, 2);
		// The s2 group starts like s4 and s3, but its second half (merge 3, 1, high 2, merge 2)
		// comes only after four dummy entries.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s2_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s2_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s2_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s2_mountain"), 2, 0);
		// The dummy pieces fill slots in the layout, in four rotations like the other pieces.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_dummy_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_dummy_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_dummy_mountain"), 2, 0);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_dummy_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s2_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s2_mountain"), 2, 1);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_s2_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_s2_mountain"), 2, 2);
		// Dummies take rotations 0 and 1 first and 3 and 2 here, in the same reversed pairing as
		// the first block.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_dummy_mountain"), 2, 3);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"high_dummy_mountain"), 2, 2);
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_dummy_mountain"), 2, 3);
		// Last entry, slot 71; any tile added after it takes slot 72 and leaves every existing
		// slot unchanged.
		Push(TileInfo.Type.Mountain,	(GameObject)Resources.Load(MOUNTAIN_DIR+"merge_dummy_mountain"), 2, 2);
	}
}
