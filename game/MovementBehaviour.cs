using UnityEngine;

/// <summary>
/// Moves a ship along its path; only its crash type is part of this project.
/// </summary>
public class MovementBehaviour : MonoBehaviour {

	public enum CrashType { Mountain, Range, Ship }
}
