/*
 * Runs the level clock. While the player is alive, it copies the time since the level loaded into
 * the static timer, which other scripts save for the results screen. The clock survives scene
 * loads and destroys itself when scene 2 loads.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public static float timer;
    public Text clock;

    public static bool endLevel;

    GameObject thePlayer;
    PlayerDeath deathScript;

    private void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
        thePlayer = GameObject.Find("ThePlayer");
        deathScript = thePlayer.GetComponent<PlayerDeath>();
    }

    // Use this for initialization
    void Start ()
    {
        deathScript.alive = true;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (deathScript.alive)
        {
            timer = Time.timeSinceLevelLoad;
            
        }
        // At 125.7 seconds, minutes is 2 and seconds is 5, so the clock shows 2:05.
        int minutes = Mathf.FloorToInt(timer / 60);
        int seconds = Mathf.FloorToInt(timer - minutes * 60);

        clock.text = string.Format("{0:0}:{1:00}", minutes, seconds);
        
    }

    void OnLevelWasLoaded(int level)
    {
        if (level == 0)
        {
            deathScript.alive = false;
        }
        if (level == 1)
        {
            deathScript.alive = true;
        }
        if (level == 2)
        {
            deathScript.alive = false;
            Destroy(gameObject);
        }

    }
}
