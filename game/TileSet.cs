using UnityEngine;

/** 
 * Superclass for the concrete tileset editor classes
 */
public class TileSet 
{
	/*************
	 * CONSTANTS *
	 *************/

	protected const string MOUNTAIN_DIR = "Prefabs/Mountain/";
	/// <summary>
	/// Paths are relative to a Resources folder, as Resources.Load expects.
	/// </summary>
	protected const string GAME_ELEMENT_DIR = "Prefabs/GameElement/";
	protected const string FLUFF_DIR = "Prefabs/Fluff/";
	protected const string SOLUTION_DIR = "Prefabs/Solution/";

	/************
	 * ATTRIBUTES *
	 ************/

	/** If true tiles can be add outside the size of tiles array */
	protected bool overrideTooMuchTilesError = false;

	/** Gid of the tile set */
	private int firstGid;

	/** Size of the related tiles array */
	protected int size;

	/** helps to fill the internal array */
	private int pushI;

	/** Original tileset array */
	protected TileInfo[] tiles;

	/** 
	 * Constructor 
	 * @param int firstGid - the given first gid
	 * @param int numberOfTiles - the number of tiles
	 */
	public TileSet(int firstGid, int numberOfTiles)
	{
		//save parameters
		this.firstGid = firstGid;
		// Size is fixed here; the array never grows, so extra pushes are dropped.
		this.size = numberOfTiles;

		//create new tiles array
		tiles = new TileInfo[size];

		//fill it
		FillTiles();
	}

	/**
	 * Returns TileInfo - Use: tileInfo = tileSetConstant.GetTileInfo(actual_gid)
	 * @param int gid - Global id of the tile
	 * @return TileInfo
	 */
	public TileInfo GetTileInfo(int gid)
	{
		// Index is the gid minus the first gid: first gid 5 and gid 7 read slot 2. A gid below the
		// first gid or past the size throws, and a skipped slot returns null.
		return tiles[gid-firstGid];
	}

	/**
	* get size of tile array
	*/
	public int GetSize ()
	{
		return size;
	}

	/**
	* get first gid
	*/
	public int GetFirstGid ()
	{
		return firstGid; 
	}

	/**
	 * Skip one free tile
	 */
	protected void Skip() 
	{
		// Leaves the slot null so later tiles keep their gid offsets.
		pushI++;
	}

	/** 
	 * Method to push a new tile (without a elementColor) in the tiles array
	 * 
	 * @param Type type - desired tile type
	 * @param GameObject prefab - related prefab
	 * @param int height - related height (Mountain tiles)
	 * @param int direction - gives an direction: 0 => up; 1 => right; 2 => down; 3 => left;
	 */
	protected void Push(TileInfo.Type type, GameObject prefab, int height, int direction) 
	{
		//just use default elementColor - none
		Push(type, prefab, height, direction, TileInfo.ElementColor.None);
	}
	/** 
	 * Method to push a new tile in the tiles array
	 * 
	 * @param Type type - desired tile type
	 * @param GameObject prefab - related prefab
	 * @param int height - related height (Mountain tiles)
	 * @param int direction - gives an direction; 0 => up; 1 => right; 2 => down; 3 => left;
	 * @param ElementColor elementColor - color of the element-tiles and the concatenated xhjoints
	 */
	protected void Push(TileInfo.Type type, GameObject prefab, int height, int direction, TileInfo.ElementColor elementColor) 
	{
		//if tiles array is still free
		if (pushI < size) 
		{
			// Slots fill strictly in call order; pushI is the only cursor, so Skip and Push
			// together set every gid.
			tiles[pushI] = new TileInfo(type, prefab, height, direction, elementColor);
			pushI++;
		}
		else if(overrideTooMuchTilesError == false)
		{
			// The tile is discarded either way; the override only silences this log.
			Debug.LogError("Trying to push too much tiles into tileset");
		}
	}

	/** 
	 * FillTiles defines the right order of the tiles
	 */
	protected virtual void FillTiles() {}
}
