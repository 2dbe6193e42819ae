using UnityEngine;
using UnityEngine.SceneManagement;

public class Game : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    /// <summary>
    /// Build index 1 is loaded by number, so scene order in the build matters.
    /// </summary>
    public void Play()
    {
        SceneManager.LoadScene(1);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
