using UnityEngine;

/**
 * 'Struct' to save all related, to tiled - tiles, information
 */
public class TileInfo
{
	/*************
	 * VARIABLES *
	 *************/

	/** All available tile types */
	public enum Type 
	{
		/// <summary>
		/// Order matters for any stored or serialized enum value; insert new kinds at the end only.
		/// </summary>
		Mountain,
		Shipspawn,
		Endpoint,
		Whirlwind,
		Fluff,
		Trigger,
		Blockade,
		Solution
	}

	/** Tile type */
	public Type type;
	/** Element tile color */
	public enum ElementColor 
	{
		None,
		Red,
		Blue
	}
	/// <summary>
	/// Left at None by the four-argument constructor, since the enum's first member is the default.
	/// </summary>
	public ElementColor elementColor;

	/** related prefab GameObject */
	public GameObject prefab;
	/** height */
	public int height;
	/** rendering angle */
	public float angle;
	/** direction - 0 => up; 1 => right; 2 => down; 3 => left; */
	public int direction;

	/** 
	 * Constructor creating a tile
	 * Set all parameters without elementColor
	 * - generally used for elementColor == none
	 */
	public TileInfo(Type type, GameObject prefab, int height, int direction) 
	{
		//set parameters
		this.type = type;
		this.prefab = prefab;
		this.height = height;
		// Angle is derived from direction: direction 3 gives 270 degrees. Values outside 0 to 3
		// are not rejected.
		this.angle = direction * 90;
		this.direction = direction;
	}

	/** 
	 * Constructor creating a tile
	 * Set all parameters
	 */
	public TileInfo(Type type, GameObject prefab, int height, int direction, ElementColor elementColor) 
		: this(type, prefab, height, direction)
	{
		// Runs after the chained constructor, so it is the only place the colour is set.
		this.elementColor = elementColor;
	}
}
