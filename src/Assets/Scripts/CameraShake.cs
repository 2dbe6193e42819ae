using UnityEngine;

public class CameraShake : MonoBehaviour
{
	public bool Shaking;

	float ShakeDecay;
	float ShakeIntensity;
    private GameObject thePlayer;
    PlayerDeath deathScript;

    void Start(){
		Shaking = true;
		DoShake ();
		InvokeRepeating ("ShakeIntensify", 0, 15);
        thePlayer = GameObject.Find("ThePlayer");
        deathScript = thePlayer.GetComponent<PlayerDeath>();
    }

    void Update()
    {
		if(ShakeIntensity > 0){
			transform.rotation = new Quaternion(
				transform.rotation.x + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f,
				transform.rotation.y + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f,
				transform.rotation.z + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f,
				transform.rotation.w + Random.Range(-ShakeIntensity, ShakeIntensity)*.2f);
		}

        if (deathScript.isGot == true)
        {
            DoShake();
        }
    }

	public void DoShake(){
        ShakeIntensity = 0f;

    }

	void ShakeIntensify(){
        ShakeIntensity += 0.01f;

    }
}
