using UnityEngine;

/// <summary>
/// Selects tiles on touch release; ignoreButtonUp makes it skip the next release.
/// </summary>
public class TileSelectorBehaviour : MonoBehaviour {

	public static bool ignoreButtonUp;
}
