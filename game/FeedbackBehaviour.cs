using UnityEngine;

/// <summary>
/// Counts the fans placed and removed in this level.
/// </summary>
public class FeedbackBehaviour : MonoBehaviour {

	public static int placedObjects;
	public static int removedObjects;
}
