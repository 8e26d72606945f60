/*
 * Destroys its own GameObject once the delay has passed and the non-looping source has stopped,
 * and unregisters the source from AudioMain when destroyed.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {
    public bool Loop = false;
    public float fDelay = 0;
    public AudioSource source;

    private float tAlive;


	// Use this for initialization
	void Start () 
    {
        // Starting at minus the delay makes tAlive turn positive after fDelay seconds. For
        // example, a delay of 2 starts it at -2.
        tAlive = -fDelay;
	}
	
	// Update is called once per frame
    void Update()
    {
        tAlive += Time.deltaTime;

        if ((tAlive > 0) && (source != null))
        {
            if (source.isPlaying == false && !Loop)
            {
                Destroy(gameObject);
            }
        }

	}

    void OnDestroy()
    {
        AudioMain.RemoveSource(source);
    }
}
