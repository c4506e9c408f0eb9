using UnityEngine;

/// <summary>
/// On the hint button: a click shows or hides the level's solution flags.
/// </summary>
public class SolutionToggle : MonoBehaviour {

	/// <summary>
	/// Set once the solution was shown in this level.
	/// </summary>
	public static bool solutionIsUsed;

	private bool solutionShown;

	void Awake() {
		solutionIsUsed = false;
	}

	void OnClick() {
		solutionShown = !solutionShown;
		foreach(GameObject flag in GridBehavior.solutionFlags) {
			flag.SetActiveRecursively(solutionShown);
		}
		if(solutionShown) {
			solutionIsUsed = true;
		}
	}
}
