using UnityEngine;

/// <summary>
/// The device's marker for the tile its controls act on.
/// </summary>
public class XPlayTileHilight : MonoBehaviour {

	public GameObject tile;

	public void SetTile(GameObject tile) {
		this.tile = tile;
		transform.position = tile.transform.position;
	}
}
