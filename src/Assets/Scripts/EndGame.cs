/*
 * Keeps the cursor visible and unlocked on every frame, and when scene 2 loads it shows the time
 * and pickup count that were left in the static strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class EndGame : MonoBehaviour
{
    public static string finalTime;
    public static string finalAmount;

    public Text finalOne;
    public Text finalThing;

    float time;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;
    }

    void OnLevelWasLoaded (int level)
    {
		if (level == 2) {
			finalOne.text = finalTime;
            finalThing.text = finalAmount;
			
        }    
    }
}
