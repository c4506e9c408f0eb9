using UnityEngine;

/// <summary>
/// The tutorial's marker over a tile; its arrow shows only when asked.
/// </summary>
public class TileHilightBehaviour : MonoBehaviour {

	public GameObject arrow;

	public void OnPlace(bool showArrow) {
		arrow.SetActiveRecursively(showArrow);
	}
}
