using UnityEngine;

/// <summary>
/// Two on-screen buttons, each playing its assigned clip through this object's AudioSource.
/// </summary>
public class AudioTest : MonoBehaviour {
	
	AudioSource source;
	
	public AudioClip clip1, clip2;
	
	// Use this for initialization
	void Start () 
	{
		source = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnGUI()
	{
		if (GUI.Button(new Rect(100, 100, 100, 100), "Test1"))
		{
			source.clip = clip1;
			source.Play();
		}
		if (GUI.Button(new Rect(100, 200, 100, 100), "Test2"))
		{
			source.clip = clip2;
			source.Play();
		}
	}
}
