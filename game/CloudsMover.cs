/*
 * Drifts each cloud group at movementPerSecond and wraps any that pass x = 25, giving an endless
 * scroll.
 */
using UnityEngine;

public class CloudsMover : MonoBehaviour
{
    int numClouds;
    Transform [] clouds;
    public Vector3 movementPerSecond = Vector3.zero;
	
	// Use this for initialization
	void Start ()
    {
        Renderer [] renderers = GetComponentsInChildren<Renderer>();
        numClouds = renderers.Length;
        clouds = new Transform[numClouds];
        for (int i = 0; i < numClouds; ++i)
        {
            clouds[i] = renderers[i].gameObject.transform.parent;
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
        for (int i = 0; i < numClouds; ++i)
        {
            clouds[i].position = clouds[i].position + movementPerSecond * Time.deltaTime;
            // The wrap shifts by 50 units: a cloud at x = 25.5 jumps to x = -24.5.
            if (clouds[i].position.x > 25)
            {
                clouds[i].position = clouds[i].position + new Vector3(-50, 0, 0);
            }
        }
	}
}
