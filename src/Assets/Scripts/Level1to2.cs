/*
 * Clicking this object ends the level once the player is past z = 45. It saves the time and pickup
 * count into EndGame's statics before loading the results scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level1to2 : MonoBehaviour
{
    public GameObject player;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnMouseDown()
    {
        if (player.transform.position.z > 45)
        {
            EndGame.finalTime = Timer.timer.ToString();
            EndGame.finalAmount = player.GetComponent<PlayerDeath>().collects.ToString();
            Debug.Log("hey");
            SceneManager.LoadScene(2);
        }
    }
}
