using UnityEngine;

/**
 * Puts a grid tile's column, row and TileProperties on its GameObject
 */
public class TilePropertiesBehaviour : MonoBehaviour
{
	public int x;
	public int y;
	public TileProperties tileProperties = new TileProperties();
}
