/*
 * Holds debug toggles as static flags that other code reads. Start loads each from PlayerPrefs as
 * an int under "debug_" plus a name, where any value above 0 means on and a missing key keeps the
 * default; in debug builds OnGUI draws one button per toggle that flips it and saves 1 or 0.
 */
using UnityEngine;

public class DebugSettings : MonoBehaviour {

	static public bool tutorialSmooth = true;
	static public bool placeThrough = true;
	static public bool deselectOnSelect = false;
	static public bool splitControls = false;
	static public bool bigArrow = false;
	static public bool cameraFade = true;
	static public bool autoplay = false;

	// Use this for initialization
	void Start () {
		// The first five toggles repeat GetInitial's logic inline: a stored 2 gives on, a stored 0
		// or negative gives off; tutorialSmooth and placeThrough default to on, the rest to off.
		if(PlayerPrefs.HasKey("debug_tutorial_smooth")) {
			if(PlayerPrefs.GetInt("debug_tutorial_smooth") > 0) {
				tutorialSmooth = true;
			} else {
				tutorialSmooth = false;
			}
		} else {
			tutorialSmooth = true;
		}

		if(PlayerPrefs.HasKey("debug_place_through")) {
			if(PlayerPrefs.GetInt("debug_place_through") > 0) {
				placeThrough = true;
			} else {
				placeThrough = false;
			}
		} else {
			placeThrough = true;
		}

		if(PlayerPrefs.HasKey("debug_deselect_on_select")) {
			if(PlayerPrefs.GetInt("debug_deselect_on_select") > 0) {
				deselectOnSelect = true;
			} else {
				deselectOnSelect = false;
			}
		} else {
			deselectOnSelect = false;
		}

		if(PlayerPrefs.HasKey("debug_control_split")) {
			if(PlayerPrefs.GetInt("debug_control_split") > 0) {
				splitControls = true;
			} else {
				splitControls = false;
			}
		} else {
			splitControls = false;
		}

		if(PlayerPrefs.HasKey("debug_big_arrow")) {
			if(PlayerPrefs.GetInt("debug_big_arrow") > 0) {
				bigArrow = true;
			} else {
				bigArrow = false;
			}
		} else {
			bigArrow = false;
		}

		cameraFade = GetInitial("camera_fade", true);
		autoplay = GetInitial("autoplay", false);
	}

	/// <summary>
	/// Callers pass the name without the prefix, so "autoplay" reads "debug_autoplay".
	/// </summary>
	bool GetInitial(string key, bool defaultValue) {
		if(PlayerPrefs.HasKey("debug_" + key)) {
			if(PlayerPrefs.GetInt("debug_" + key) > 0) {
				return true;
			} else {
				return false;
			}
		} else {
			return defaultValue;
		}

		
	}

	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI () {

		// Debug.isDebugBuild is true in the editor and development builds, so other builds draw
		// none of these buttons.
		if(Debug.isDebugBuild) {

			string buttonText = "OFF";
			if(tutorialSmooth) {
				buttonText = "ON";
			}
			// Buttons sit at x 200, 200 by 50 pixels, their tops stepping down 60 pixels: 20, 80,
			// 140, 200, 260, then 320 and 380 for the SetSetting pair.
			if(GUI.Button(new Rect(200,20,200,50), "Tutorial smooth is " + buttonText)) {
				tutorialSmooth = !tutorialSmooth;
				int smoothInt = 0;
				if(tutorialSmooth) {
					smoothInt = 1;
				}
				PlayerPrefs.SetInt("debug_tutorial_smooth", smoothInt);
			}

			string placeThroughButtonText = "OFF";
			if(placeThrough) {
				placeThroughButtonText = "ON";
			}
			if(GUI.Button(new Rect(200,80,200,50), "Place through " + placeThroughButtonText)) {
				placeThrough = !placeThrough;
				int placeThroughInt = 0;
				if(placeThrough) {
					placeThroughInt = 1;
				}
				PlayerPrefs.SetInt("debug_place_through", placeThroughInt);
			}

			string deselectButtonText = "OFF";
			if(deselectOnSelect) {
				deselectButtonText = "ON";
			}
			if(GUI.Button(new Rect(200,140,200,50), "Hide indicator on fanclick " + deselectButtonText)) {
				deselectOnSelect = !deselectOnSelect;
				int deselectInt = 0;
				if(deselectOnSelect) {
					deselectInt = 1;
				}
				PlayerPrefs.SetInt("debug_deselect_on_select", deselectInt);
			}

			string splitControlsButtonText = "OFF";
			if(splitControls) {
				splitControlsButtonText = "ON";
			}
			if(GUI.Button(new Rect(200,200,200,50), "Control split " + splitControlsButtonText)) {
				splitControls = !splitControls;
				int splitInt = 0;
				if(splitControls) {
					splitInt = 1;
				}
				PlayerPrefs.SetInt("debug_control_split", splitInt);
			}

			string bigArrowButtonText = "OFF";
			if(bigArrow) {
				bigArrowButtonText = "ON";
			}
			if(GUI.Button(new Rect(200,260,200,50), "Big 2.1 arrow " + bigArrowButtonText)) {
				bigArrow = !bigArrow;
				int bigArrowInt = 0;
				if(bigArrow) {
					bigArrowInt = 1;
				}
				PlayerPrefs.SetInt("debug_big_arrow", bigArrowInt);
			}

			cameraFade = SetSetting(cameraFade, "camera_fade", 320);
			autoplay = SetSetting(autoplay, "autoplay", 380);
		}
	}

	/// <summary>
	/// Returns the possibly flipped value for the caller to store back; the label is the raw key.
	/// Example: autoplay off and clicked returns true and saves "debug_autoplay" as 1.
	/// </summary>
	bool SetSetting(bool currentValue, string key, float y) {
		string buttonText = "OFF";
		if(currentValue) {
			buttonText = "ON";
		}
		if(GUI.Button(new Rect(200,y,200,50), key + " " + buttonText)) {
			currentValue = !currentValue;
			int savingInt = 0;
			if(currentValue) {
				savingInt = 1;
			}
			PlayerPrefs.SetInt("debug_" + key, savingInt);
		}

		return currentValue;
	}
}
