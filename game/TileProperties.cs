using UnityEngine;

/**
 * This class connects tiles to gameObjects in Unity
 */
public class TileProperties
{
	/********************
	 * CLASS PROPERTIES *
	 ********************/

	/** Object objectAbove */
	public GameObject above;
	/** Object objectBelow */
	private GameObject below;
	/** Object objectLeft */
	private GameObject left;
	/** Object objectRight */
	private GameObject right;

	/** height of the tile */
	private int height;

	/** true: endpoint; false: mountain */
	private bool isEndpoint;

	/** 
	 * Sets all neighbour objects 
	 * @param GameObject above, right, below, left - the neighbour GameObjects
	 */
	public void SetNeighbours(GameObject above, GameObject right, GameObject below, GameObject left) 
	{
		// Parameters come in clockwise order from above; callers must pass them in that order, not
		// as declared below.
		this.above = above;
		this.right = right;
		this.below = below;
		this.left = left;
	}

	/** 
	 * sets the tile height 
	 * @param int height - the height to set
	 */
	public void SetHeight(int height) 
	{
		this.height = height;
	}

	/** 
	 * sets a tile to be an Endpoint
	 * @param bool isEndpoint - If the tile is an endpoint
	 */
	public void SetEndpoint(bool isEndpoint) 
	{
		// Only true or false is kept, so a tile is treated as either endpoint or mountain.
		this.isEndpoint = isEndpoint;
	}

	/** 
	 * Delivers all neighbour objects 
	 * @return GameObject[] - all neighbour GameObjects
	 */
	public GameObject[] GetNeighbours() 
	{
		// Array order is above, right, below, left, matching direction 0 to 3; a new array is
		// built on each call.
		return new GameObject[] {this.above, this.right, this.below, this.left};
	}

	/** 
	 * Returns the above neighbour 
	 * @return GameObject - the tile above this tiles
	 */
	public GameObject GetAbove() 
	{
		return this.above;
	}
	/** 
	 * Returns the right neighbour
	 * @return GameObject - the tile to the right of this tiles
	 */
	public GameObject GetRight() 
	{
		return this.right;
	}
	/** 
	 * Returns the below neighbour
	 * @return GameObject - the tile below this tiles
	 */
	public GameObject GetBelow() 
	{
		return this.below;
	}
	/** 
	 * Returns the left neighbour 
	 * @return GameObject - the tile to the left of this tiles
	 */
	public GameObject GetLeft() 
	{
		return this.left;
	}

	/** 
	 * Delivers the values of height 
	 * @return int height - the tile height
	 */
	public int GetHeight() 
	{
		return this.height;
	}

	/** 
	 * Delivers the value of isEndpoint
	 * @return bool isEndpoint - If the tile is an endpoint
	 */
	public bool IsEndpoint() 
	{
		return this.isEndpoint;
	}
}
