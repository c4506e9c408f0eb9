using UnityEngine;

/// <summary>
/// On a grid tile: answers which neighbour lies across from another one.
/// </summary>
public class InfluenceBehaviour : MonoBehaviour {

	/// <summary>
	/// Neighbours come above, right, below, left, so the opposite one is two places on; null when
	/// the given tile is no neighbour or nothing lies across.
	/// </summary>
	public GameObject GetOpposite(GameObject neighbour) {
		GameObject[] neighbours = GetComponent<TilePropertiesBehaviour>().tileProperties.GetNeighbours();
		for(int i = 0; i < neighbours.Length; i++) {
			if(neighbours[i] != null && neighbours[i] == neighbour) {
				return neighbours[(i + 2) % 4];
			}
		}
		return null;
	}
}
