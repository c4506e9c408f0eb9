using UnityEngine;

/// <summary>
/// Loads another scene in place of the current one.
/// </summary>
public class LoadingScreen : MonoBehaviour {

	public static void LoadLevel(string levelName) {
		Application.LoadLevel(levelName);
	}
}
