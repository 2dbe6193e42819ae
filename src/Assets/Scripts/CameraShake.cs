/*
 * Jitters the camera's rotation around the rotation it had at Start, with a strength that rises by
 * 0.01 every 15 seconds. While the player's isGot flag is set, the strength is reset to zero on
 * each frame.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public bool Shaking;

	float ShakeDecay;
	float ShakeIntensity;
	Quaternion RestRotation;
    private GameObject thePlayer;
    PlayerDeath deathScript;

    void Start(){
		Shaking = true;
		RestRotation = transform.rotation;
		StopShake ();
		InvokeRepeating ("ShakeIntensify", 0, 15);
        thePlayer = GameObject.Find("ThePlayer");
        deathScript = thePlayer.GetComponent<PlayerDeath>();
    }

    void Update()
    {
		if(ShakeIntensity > 0){
			// Each component shifts by up to 0.2 times the intensity, so at an intensity of 0.03
			// every offset stays within ±0.006.
			transform.rotation = new Quaternion(
				RestRotation.x + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f,
				RestRotation.y + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f,
				RestRotation.z + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f,
				RestRotation.w + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f);
		}

        if (deathScript.isGot == true)
        {
            StopShake();
        }
    }

	public void StopShake(){
        ShakeIntensity = 0f;

    }

	void ShakeIntensify(){
        ShakeIntensity += 0.01f;

    }
}
