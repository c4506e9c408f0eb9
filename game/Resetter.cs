using System.Collections.Generic;

/// <summary>
/// Keeps the registered BaseBehaviours and tells each of them about a mode switch.
/// </summary>
public class Resetter {

	private static List<BaseBehaviour> listeners = new List<BaseBehaviour>();

	public static void AddOnSwitchListener(BaseBehaviour listener) {
		listeners.Add(listener);
	}

	public static void RemoveOnSwitchListener(BaseBehaviour listener) {
		listeners.Remove(listener);
	}

	// A copy is walked, so a listener may unregister while being told.
	public static void OnSwitchToGameplay() {
		foreach(BaseBehaviour listener in listeners.ToArray()) {
			listener.OnSwitchToGameplay();
		}
	}

	public static void OnSwitchToPuzzle() {
		foreach(BaseBehaviour listener in listeners.ToArray()) {
			listener.OnSwitchToPuzzle();
		}
	}
}
