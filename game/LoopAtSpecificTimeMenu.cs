/*
 * Keeps one persistent menu-music object that loops by hopping between child AudioSources: once
 * the current one plays past timeIndex, the next (wrapping) starts at the overshoot with volume 0
 * and fades up over FADE_TIME of real time. resumeMusicAsap lets a resume be requested and applied
 * on the next Update.
 */
using UnityEngine;

public class LoopAtSpecificTimeMenu : MonoBehaviour {
	
	const float FADE_TIME = 1.0f;
	
	public float timeIndex;
	
	private AudioSource [] sources;
	int currentSource = 0;
	
	public bool resumeMusicAsap = false;
	bool isPaused = false;
	
	float timer;
	float lastRealtime;
	
	static bool created = false;
	
	void Awake () 
	{
		if (created) 
		{
			Destroy (gameObject);
		} 
		else 
		{
			DontDestroyOnLoad (gameObject);
			created = true;
		}
	}
	// Use this for initialization
	void Start () 
	{
		sources = GetComponentsInChildren<AudioSource>();
		
		if (sources.Length == 0)
		{
			Debug.LogError("No sources!");
		}
		
		// With several sources the first one started is index 1; with a single source index 0
		// restarts itself.
		StartNextSource(0.0f);
		lastRealtime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (resumeMusicAsap)
		{
			ResumeMusic();
			resumeMusicAsap = false;
		}
		
		if (!isPaused)
		{
			if (sources[currentSource].time > timeIndex) 
			{
				// Carries the overshoot over: timeIndex 30 and time 30.02 start the next source at
				// 0.02.
				StartNextSource(sources[currentSource].time - timeIndex);
			}
			
			//fade in piece, if still fading
			if (timer < 2.0f * FADE_TIME)
			{
				if (timer < FADE_TIME)
				{
					sources[currentSource].volume = timer / FADE_TIME;
				}
				else
				{
					sources[currentSource].volume = 1.0f;
				}
				
				// Real time, so the fade also runs while Time.timeScale is 0.
				timer += Time.realtimeSinceStartup - lastRealtime;
			}
		}
		lastRealtime = Time.realtimeSinceStartup;
	}
	
	

	public void PauseMusic()
	{
		Debug.Log("Pausing menu music");
		sources[currentSource].Pause();
		isPaused = true;
	}
	
	public void ResumeMusic()
	{
		sources[currentSource].Play();
		isPaused = false;
	}
	
	void StartNextSource(float diff)
	{
		Debug.Log("Starting new bg music on current time " + sources[currentSource].time + " with diff " + diff);
		int newSource = currentSource + 1;
		
		if (newSource >= sources.Length)
		{
			newSource = 0;
		}
		
		// If the next clip is not ready nothing switches, and the check repeats next frame with a
		// larger overshoot.
		if (sources[newSource].clip.isReadyToPlay)
		{
			sources[newSource].Play();
			sources[newSource].time = diff;
			sources[newSource].volume = 0.0f;
			
			timer = 0.0f;
			currentSource = newSource;
		}
	}
}
