/*
 * Reports game events to Playtomic. Awake keeps one instance alive across scene loads, initializes
 * Playtomic only on Android or iOS, and sets the static analyticsEnabled flag. Every other method
 * does nothing while that flag is false, so other platforms send no events. Start logs a view,
 * sets the Android device model as referrer, and records a first install once. The static level
 * and purchase methods need no instance, and they tag level counters with
 * GridBehavior.levelToLoad.
 */
using UnityEngine;

public class Analytics : MonoBehaviour {

	private const bool USE_ANALYTICS = true;
	private const string SPECIAL_KEY = "";

	private const int ANDROID_LITE_GAMEID = 0;
	private const string ANDROID_LITE_GUID = "YOUR_ANDROID_LITE_GUID";
	private const string ANDROID_LITE_APIKEY = "YOUR_ANDROID_LITE_APIKEY";
	
	private const int ANDROID_GAMEID = 0;
	private const string ANDROID_GUID = "YOUR_ANDROID_GUID";
	private const string ANDROID_APIKEY = "YOUR_ANDROID_APIKEY";
	
	private const int IOS_GAMEID = 0;
	private const string IOS_GUID = "YOUR_IOS_GUID";
	private const string IOS_APIKEY = "YOUR_IOS_APIKEY";
	
	private static bool analyticsEnabled = false;
	
	private string androidDeviceModel;
	static bool created = false;
	
	void Awake ()
	{
		// created is static, so any later copy of this object destroys itself, while the first
		// copy survives scene loads through DontDestroyOnLoad.
		if (created) {
			Destroy(gameObject);
		}
		else {
			DontDestroyOnLoad(gameObject);
			
			if(Application.platform == RuntimePlatform.Android) {
				Playtomic.Initialize( ANDROID_GAMEID,ANDROID_GUID,ANDROID_APIKEY );
				analyticsEnabled = true;
				// The device model is kept here because Start sends it later as the referrer.
				androidDeviceModel = SystemInfo.deviceModel;
			}
			else if(Application.platform == RuntimePlatform.IPhonePlayer) {
				Playtomic.Initialize( IOS_GAMEID,IOS_GUID,IOS_APIKEY );
				analyticsEnabled = true;
			}
			
			created = true;
		}
	}
	
	void Start () {
		if(analyticsEnabled) {
			Debug.Log ("Analytics Start");
			
			Playtomic.Log.View( );
			
			if(Application.platform == RuntimePlatform.Android) {
				Playtomic.Log.SetReferrer(androidDeviceModel);
			}
			
			// GetInt returns 0 for a missing key, so NewInstall fires on the first run only; the
			// key is then set to 1.
			if(PlayerPrefs.GetInt("analytics_is_new") == 0) {
				Playtomic.Log.CustomMetric("NewInstall");
				
				PlayerPrefs.SetInt("analytics_is_new", 1);
			}
		}
	}
	
	public static void LevelStarted() {
		if(analyticsEnabled) {
			Playtomic.Log.Play( );
			Playtomic.Log.LevelCounterMetric( "start",GridBehavior.levelToLoad );
		}
	}

	public static void LevelQuit() {
		if(analyticsEnabled) {
			Playtomic.Log.LevelCounterMetric( "quit",GridBehavior.levelToLoad );
			
			// The flag is read at call time, so a quit after the solution was used counts under
			// both "quit" and "solution_used_quit".
			if(SolutionToggle.solutionIsUsed) {
				Playtomic.Log.LevelCounterMetric( "solution_used_quit",GridBehavior.levelToLoad );
			}
		}
	}
	
	public static void LevelFinished() {
		if(analyticsEnabled) {
			// Averages use the placement and removal counters as they stand when the level is
			// finished.
			Playtomic.Log.LevelAverageMetric( "fansPlaced", GridBehavior.levelToLoad, FeedbackBehaviour.placedObjects );
			Playtomic.Log.LevelAverageMetric( "fansRemoved", GridBehavior.levelToLoad, FeedbackBehaviour.removedObjects );
			
			Playtomic.Log.LevelCounterMetric( "finish",GridBehavior.levelToLoad );
			
			if(SolutionToggle.solutionIsUsed) {
				Playtomic.Log.LevelCounterMetric( "solution_used",GridBehavior.levelToLoad );
			}
		}
	}
	
	public static void LevelRestart() {
		if(analyticsEnabled) {
			Playtomic.Log.LevelCounterMetric( "restart",GridBehavior.levelToLoad );
		}
	}
	
	public static void ProductButtonClick(string product) {
		if(analyticsEnabled) {
			// The product name is appended, so a product "p" is logged as "clicked-p" under the
			// "IAP" group.
			Playtomic.Log.CustomMetric("clicked-" + product, "IAP");
		}
	}
	
	public static void ProductBought(string product) {
		if(analyticsEnabled) {
			Playtomic.Log.CustomMetric("bought-" + product, "IAP");
		}
	}  
}
