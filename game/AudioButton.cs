/*
 * Toggles game sound on click, stores the choice in the PlayerPrefs key "sound", sets the global
 * AudioListener volume, and shows soundOffSprite while muted.
 */
using UnityEngine;

public class AudioButton : MonoBehaviour
{
	private bool isSoundOn = true;
	public UISprite soundOffSprite;
	
	void Start () 
	{
		// Sound stays on unless the stored value is exactly 0, so a missing key means on.
		if(PlayerPrefs.HasKey( "sound" ) && PlayerPrefs.GetInt( "sound" ) == 0) {
			isSoundOn = false;
		}
		else {
			isSoundOn = true;
		}
		
		SetSound( );
	}
	
	void OnClick() 
	{
		isSoundOn = !isSoundOn;
		
		if(isSoundOn) {
			PlayerPrefs.SetInt("sound", 1);
		}
		else {
			PlayerPrefs.SetInt("sound", 0);
		}
		
		SetSound( );
	}
	
	private void SetSound() {
		if(isSoundOn) {
			AudioListener.volume = 1;
		}
		else {
			AudioListener.volume = 0;
		}
		
		soundOffSprite.enabled = !isSoundOn;
	}
}
