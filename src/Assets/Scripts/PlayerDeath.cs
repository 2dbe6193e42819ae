/*
 * Tracks the player's health and pickups. Collisions with tagged obstacles play a hurt sound,
 * flash a red overlay and subtract damage, while a pickup raises the count and opens a five-second
 * isGot window. SpawnItems spawns a new pickup when isSpawned is false, and CameraShake stops
 * shaking while isGot is true. Once life reaches zero or below, the results are saved and scene 2
 * loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerDeath : MonoBehaviour
{
    public int life = 100;
    public bool alive;
    public bool isSpawned;
    public bool isGot;
    public CanvasGroup hurt;

    public Image red;
    public AudioClip ouch;
    public AudioClip car;
    public AudioClip celebrate;
    public Text lifeLeft;
    public Text collected;
    public float collects;

    public ParticleSystem fireworks;

    AudioSource audio;

    GameObject tempPickup;

    // Use this for initialization
    void Start ()
    {
        alive = true;
        red.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        audio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update ()
    {
        // This runs every frame, so a collision that drains life ends the game on the next Update;
        // for example, two house hits take life from 100 to 50 to 0.
        if (life <= 0)
        {
            alive = false;
            EndGame.finalTime = Timer.timer.ToString();
            EndGame.finalAmount = collects.ToString();
            SceneManager.LoadScene(2);
        }

        lifeLeft.text = "" + life;
        collected.text = "" + collects;
    }

    /// <summary>
    /// Each tag is tested separately, but an object has only one tag, so one branch runs per
    /// collision.
    /// </summary>
    public void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "car")
        {
            audio.PlayOneShot(ouch, 1F);
            StartCoroutine(ShowThenGo(0.1f));
            life -= 20;
        }
		if (collision.gameObject.tag == "pig")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 5;
		}
		if (collision.gameObject.tag == "house")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 50;
		}
		if (collision.gameObject.tag == "tree")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 10;
		}
		if (collision.gameObject.tag == "coil")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 10;
		}
		if (collision.gameObject.tag == "lamp")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 15;
		}
		if (collision.gameObject.tag == "box")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 5;
		}
		if (collision.gameObject.tag == "hotel")
		{
			audio.PlayOneShot(ouch, 1F);
			StartCoroutine(ShowThenGo(0.1f));
			life -= 50;
		}
        if (collision.gameObject.tag == "pickup")
        {
            audio.PlayOneShot(celebrate, 1F);
            collects++;
            Destroy(collision.gameObject);
            // Clearing isSpawned lets SpawnItems create the next pickup on its next Update.
            isSpawned = false;
            StartCoroutine(GetIt(5f)); 
        }
    }

    /// <summary>
    /// Shows the red overlay fully for the given number of seconds, then fades it to clear over one
    /// second.
    /// </summary>
    IEnumerator ShowThenGo(float time)
    {
        red.GetComponent<CanvasRenderer>().SetAlpha(1.0f);
        yield return new WaitForSeconds(time);

        this.red.CrossFadeAlpha(0.0f, 1.0f, false);
    }

    IEnumerator GetIt(float time)
    {
        isGot = true;
        yield return new WaitForSeconds(time);
        isGot = false;
    }
}
