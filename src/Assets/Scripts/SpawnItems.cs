/*
 * Every 15 seconds this spawns five random blocks at the first five SpawnPoints. It also keeps one
 * collectible in play by spawning a new one whenever the player's isSpawned flag is false.
 */
using UnityEngine;

public class SpawnItems : MonoBehaviour
{
    public Transform[] SpawnPoints;
    public GameObject[] Blocks;
    public Transform[] ObjectSpawnPoints;
    public GameObject[] Collectibles;

    private GameObject thePlayer;
    PlayerDeath deathScript;

    // Use this for initialization
    void Start ()
    {
        InvokeRepeating("Spawn", 0, 15);
        thePlayer = GameObject.Find("ThePlayer");
        deathScript = thePlayer.GetComponent<PlayerDeath>();
    }
	
	// Update is called once per frame
	void Update ()
    {
		if (deathScript.isSpawned == false)
        {
            ObjectSpawn();
        }
	}

    void Spawn ()
    {
        for (int i = 0; i < 5; i++)
        {
            // The int overload of Random.Range excludes its upper bound, so the index stays within
            // Blocks.
            int spawnBlock = Random.Range(0, Blocks.Length);
            Instantiate(Blocks[spawnBlock], SpawnPoints[i].position, Quaternion.identity);
        }
    }

    void ObjectSpawn()
    {
        for (int i = 0; i < 1; i++)
        {
            int spawnPoint = Random.Range(0, ObjectSpawnPoints.Length);
            Instantiate(Collectibles[i], ObjectSpawnPoints[spawnPoint].position, Quaternion.identity);
            // Setting the flag here stops Update from spawning another collectible until the
            // player picks up this one.
            deathScript.isSpawned = true;
            Debug.Log("shit in my asshole");
        }
    }

}
