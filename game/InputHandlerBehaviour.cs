using UnityEngine;

/// <summary>
/// Handles touches on the grid; true while a drag is in progress.
/// </summary>
public class InputHandlerBehaviour : MonoBehaviour {

	public static bool inputIsMoving;
}
