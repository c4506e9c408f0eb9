using UnityEngine;

/// <summary>
/// Highlights device controls; buttonHilights holds one object for each Button, in enum order.
/// </summary>
public class XPlayTutorialControlHilight : MonoBehaviour {

	public enum Button { DPad, Cross, Circle, Square, Triangle, L, R }

	public GameObject[] buttonHilights;

	public void ActivateButtons(Button[] buttons) {
		gameObject.SetActiveRecursively(true);
		Reset();
		foreach(Button button in buttons) {
			buttonHilights[(int)button].SetActiveRecursively(true);
		}
	}

	public void Reset() {
		foreach(GameObject hilight in buttonHilights) {
			hilight.SetActiveRecursively(false);
		}
	}

	public void Hide() {
		gameObject.SetActiveRecursively(false);
	}
}
