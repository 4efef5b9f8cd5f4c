/*
 * Spawns one of six pickup prefabs ahead of the player at a fixed interval once But has switched
 * it on. FixedUpdate accumulates time, and when it reaches spawnTime, SpawnObject places a random
 * prefab and resets time to 1 while SetRandomTime sets spawnTime to 6. Every method does nothing
 * while ok is 0.
 */
using UnityEngine;

public class GeneratePoint : MonoBehaviour {

	public float number;
	public GameObject spawnObject;
	public GameObject spawnObject1;
	public GameObject spawnObject2;
	public GameObject spawnObject3;
	public GameObject spawnObject4;
	public GameObject spawnObject5;

	public float time;
	private float spawnTime;

	public float xMin = 16;
	public float xMax = 16;
	public float yMin = 0.5f;
	public float yMax = 0.8f;

	public float maxTime = 5;
	public float minTime = 2;
	public int multiplier = 1;

	public GameObject Player;
	public int ok;
	public int x;
	public int distance;
	public int cmd;
	public PlayerController p;
	public PlayerController d;
	public GenerateSpike l;

	/// <summary>
	/// Nothing in this class sets ok back to 0, so spawning stays on after this call.
	/// </summary>
	public void But(){
		ok = 1;
	}
		
    // Use this for initialization
    public void Start () {
		// Start runs once, so if ok is still 0 here, spawnTime keeps its default 0 and the first
		// FixedUpdate after But spawns immediately.
		if (ok == 1) {
			SetRandomTime ();
			time = 1;		
		}
	}

	public void FixedUpdate () {
		if (ok == 1) {
			time += Time.deltaTime;
			// With time reset to 1 and spawnTime 6, spawns come about every 5 seconds; inside
			// FixedUpdate, Time.deltaTime is the fixed step.
			if (time >= spawnTime) {
				SpawnObject ();
				SetRandomTime ();
			}
		}
	}

	public void SpawnObject(){
		// Integer Random.Range excludes its max, so x is 1 to 6, one value per prefab, each
		// equally likely.
		x = Random.Range (1, 7);
		if (ok == 1) {
            time = 1;
            if (x == 1)
            {
                // The float range includes both ends; with the player at x 100, the pickup lands
                // somewhere from 115 to 130 at height 5.38.
                Vector3 spawnPoint = new Vector3(Random.Range(Player.transform.position.x + 15, Player.transform.position.x + 30), 5.38f, 0);
                GameObject clone = Instantiate(spawnObject, spawnPoint, spawnObject.transform.rotation);
                // Each spawned pickup is removed after 8 seconds.
                Destroy(clone, 8.0f);
            }
            if (x == 2)
            {
                Vector3 spawnPoint = new Vector3(Random.Range(Player.transform.position.x + 15, Player.transform.position.x + 30), 5.38f, 0);
                GameObject clone = Instantiate(spawnObject1, spawnPoint, spawnObject.transform.rotation);
                Destroy(clone, 8.0f);
            }
            if (x == 3)
            {
                Vector3 spawnPoint = new Vector3(Random.Range(Player.transform.position.x + 15, Player.transform.position.x + 30), 5.38f, 0);
                GameObject clone = Instantiate(spawnObject2, spawnPoint, spawnObject.transform.rotation);
                Destroy(clone, 8.0f);
            }
            if (x == 4)
            {
                Vector3 spawnPoint = new Vector3(Random.Range(Player.transform.position.x + 15, Player.transform.position.x + 30), 5.38f, 0);
                GameObject clone = Instantiate(spawnObject3, spawnPoint, spawnObject.transform.rotation);
                Destroy(clone, 8.0f);
            }
            if (x == 5)
            {
                Vector3 spawnPoint = new Vector3(Random.Range(Player.transform.position.x + 15, Player.transform.position.x + 30), 5.38f, 0);
                GameObject clone = Instantiate(spawnObject4, spawnPoint, spawnObject.transform.rotation);
                Destroy(clone, 8.0f);
            }
            if (x == 6)
            {
                Vector3 spawnPoint = new Vector3(Random.Range(Player.transform.position.x + 15, Player.transform.position.x + 30), 5.38f, 0);
                GameObject clone = Instantiate(spawnObject5, spawnPoint, spawnObject.transform.rotation);
                Destroy(clone, 8.0f);
            }
        }
	}

	public void SetRandomTime(){
		if (ok == 1) {
			spawnTime = 6;		
		}
	}
}
