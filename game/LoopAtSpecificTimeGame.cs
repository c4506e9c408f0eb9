/*
 * Plays a randomly chosen music clip on every child AudioSource. When the playing source passes
 * the clip's loop time, the next source starts, so the end of one pass overlaps the start of the
 * next. A menu music player found by name is paused in Start and flagged to resume on destroy.
 * StartFade lowers the volume over 1 s and raises it over 3 s, timed with real time.
 */
using System;
using UnityEngine;

public class LoopAtSpecificTimeGame : MonoBehaviour {

	private enum FadeStatus {
		None,
		FadeIn,
		FadeOut
	};
	
	private FadeStatus fadeStatus;
	
	public string[] musicFiles;
	public float[] timeIndexes;
	
	private AudioSource[] sources;
	
	public float timeIndex;
	
	private float lastRealtime;
	private int currentSource;
	private float fadeTimer;
	
	private LoopAtSpecificTimeMenu menuPlayer;
	
	void Awake() {
		Debug.Log ("Selecting random between 0 (inclusive) and " + musicFiles.Length + " (exclusive");
		// The integer Range excludes its upper bound, so rand is a valid musicFiles index;
		// musicFiles must be non-empty and timeIndexes at least as long.
		int rand = UnityEngine.Random.Range(0, musicFiles.Length);
		
		sources = GetComponentsInChildren<AudioSource>();
		
		Debug.Log ("Rand is " + rand);
		
		AudioClip clip = Resources.Load("Audio/" + musicFiles[rand]) as AudioClip;
		
		timeIndex = timeIndexes[rand];
		
		if(sources.Length == 0) {
			Debug.LogError("No sources!");
		}

		for(int i = 0; i < sources.Length; ++i) {
			// All sources share one clip, so a handoff continues the same music.
			sources[i].clip = clip;
		}
	}
	
	void Start( ) {

		GameObject o = GameObject.Find("BackgroundMusicMenu");
		
		if(o != null) {
			menuPlayer = o.GetComponent<LoopAtSpecificTimeMenu>();
			
			if(menuPlayer) {
				menuPlayer.PauseMusic( );
			}
		}

		
		// currentSource starts at 0, so the first call plays source 1 from time 0, or source 0
		// again when there is only one.
		StartNextSource(0.0f);
	}

	void OnDestroy() {
		if(menuPlayer != null) {
			menuPlayer.resumeMusicAsap = true;
		}
	}

	// Update is called once per frame
	void Update () {
		// The overshoot past timeIndex is carried into the next source. At 62.1 s with timeIndex 62,
		// the next source starts at 0.1 s while this one plays on.
		if(sources[currentSource].time > timeIndex) {
			StartNextSource(sources[currentSource].time - timeIndex);
		}
		
		// lastRealtime starts at 0, so the first frame adds all time since startup; StartFade
		// resets fadeTimer, so this only matters during a fade.
		fadeTimer += Time.realtimeSinceStartup - lastRealtime;
		if(fadeStatus == FadeStatus.FadeOut) {
			if(fadeTimer < 1.0f) {
				for(int i = 0; i < sources.Length; ++i) {
					// At fadeTimer 0.25 every source plays at volume 0.75.
					sources[i].volume = 1.0f - fadeTimer;
				}
			}
			else {
				fadeTimer = 0.0f;
				fadeStatus = FadeStatus.FadeIn;
			}
		}
		else if(fadeStatus == FadeStatus.FadeIn) {
			if(fadeTimer < 3.0f) {
				for(int i = 0; i < sources.Length; ++i) {
					// At 1.5 s into the fade-in, the volume is 0.5.
					sources[i].volume = (fadeTimer / 3.0f);
				}
			}
			else {
				fadeTimer = 0.0f;
				for(int i = 0; i < sources.Length; ++i) {
					sources[i].volume = 1.0f;
				}
				fadeStatus = FadeStatus.None;
			}
		}
		
		lastRealtime = Time.realtimeSinceStartup;
	}

	public void StartFade() {
		fadeTimer = 0.0f;
		fadeStatus = FadeStatus.FadeOut;
	}

	private void StartNextSource(float diff) {
		Debug.Log ("Starting new bg music on current time " + sources[currentSource].time + " with diff " + diff);
		
		int next = currentSource + 1;
		
		if(next >= sources.Length) {
			next = 0;
		}
		
		// If the clip is not ready, currentSource is unchanged, so Update retries next frame with
		// a larger overshoot.
		if(sources[next].clip.isReadyToPlay) {
			sources[next].Play();
			sources[next].time = diff;
			currentSource = next;
		}
	}
}
