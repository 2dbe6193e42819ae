using UnityEngine;

public class GroundShake : MonoBehaviour
{
    public AudioSource sound;
    public AudioClip car;
    public AudioClip pig;
    

    // Use this for initialization
    void Start ()
    {
       
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Each car or pig collision plays its clip once; other tags stay silent.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "car")
        {
            sound.PlayOneShot(car, 1F);
        }
		if (collision.gameObject.tag == "pig")
		{
			sound.PlayOneShot(pig, 1F);
		}
    }
}
