using UnityEngine;

/// <summary>
/// Places the player's elements on the grid; only its element type is part of this project.
/// </summary>
public class PlacerBehaviour : MonoBehaviour {

	public enum Element { Fan }
}
