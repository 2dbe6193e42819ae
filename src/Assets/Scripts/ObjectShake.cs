/*
 * A collision with the ground sets Shaking, and the next Update gives the Rigidbody one random
 * impulse and clears the flag. Each landing therefore kicks the object once.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour
{
	public bool Shaking;
    public float speed;
    Rigidbody rb;

    // Use this for initialization
    void Start ()
    {
		Shaking = false;
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update ()
    {
        if (Shaking == true)
        {
            rb.AddForce(Random.Range(-10, 10), Random.Range(-10, 10), Random.Range(-10, 10), ForceMode.Impulse);
            Shaking = false;
        }

    }
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "ground")
		{
			Shaking = true;
		}
	}
}
