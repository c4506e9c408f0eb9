using UnityEngine;

/// <summary>
/// Switches the device controls between the pause screen and gameplay.
/// </summary>
public class XPlayGameInputSwitch : MonoBehaviour {

	public bool pauseScreenActive;

	public void PauseScreenActivated() {
		pauseScreenActive = true;
	}

	public void GameplayActivated() {
		pauseScreenActive = false;
	}
}
