/*
 * Spawns one of five obstacle prefabs ahead of the player once But is called, with gaps that
 * shrink as PlayerController speed and distance grow. FixedUpdate adds elapsed time, and when it
 * passes spawnTime, SpawnObject places a prefab and resets time to 1, then SetRandomTime picks the
 * next threshold. The fifth prefab sets mrs, which makes the following gap a fixed long one.
 */
using UnityEngine;

public class GenerateSpike : MonoBehaviour {

	public float number;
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
	public int mrs;
	public int distance;
	public int cmd;
	public PlayerController p;
	public PlayerController d;

	public void But(){
		ok = 1;
	}

	// Use this for initialization
	public void Start () {
		if (ok == 1) {
			SetRandomTime ();
			time = 1;		
		}
	}

	public void FixedUpdate () {
		if (ok == 1) {
			time += Time.deltaTime;
			if (time >= spawnTime) {
				SpawnObject ();
				SetRandomTime ();
			}
		}
	}

	public void SpawnObject(){
		// x is 1 to 5 since the integer max is exclusive; each value has its own prefab and fixed
		// height.
		x = Random.Range (1, 6);
		if (ok == 1) {
			time = 1;
			if (x == 1) {
				Vector3 spawnPoint = new Vector3 (Random.Range (Player.transform.position.x + 20, Player.transform.position.x + 25), 1.325f, 0);
				GameObject clone=Instantiate(spawnObject1, spawnPoint, spawnObject1.transform.rotation);
                Destroy(clone, 10.0f);
			}
			if (x == 2) {
				Vector3 spawnPoint = new Vector3 (Random.Range (Player.transform.position.x + 20, Player.transform.position.x + 25), 1.61f, 0);
				GameObject clone=Instantiate (spawnObject2, spawnPoint, spawnObject2.transform.rotation);
				Destroy(clone, 10.0f);
			}
			if (x == 3) {
				Vector3 spawnPoint = new Vector3 (Random.Range (Player.transform.position.x + 20, Player.transform.position.x + 25), 1.853f, 0);
				GameObject clone=Instantiate (spawnObject3, spawnPoint, spawnObject3.transform.rotation);
				Destroy(clone, 10.0f);
			}
			if (x == 4) {
				Vector3 spawnPoint = new Vector3 (Random.Range (Player.transform.position.x + 20, Player.transform.position.x + 25), 1.878f, 0);
				GameObject clone=Instantiate (spawnObject4, spawnPoint, spawnObject4.transform.rotation);
				Destroy(clone, 10.0f);
			}
			if (x == 5) {
				// This prefab goes a fixed 50 units ahead and lives 15 s, longer than the others'
				// 10 s.
				Vector3 spawnPoint = new Vector3 (Player.transform.position.x+50, 2.26f, 0);
				GameObject clone=Instantiate (spawnObject5, spawnPoint, spawnObject5.transform.rotation);
				Destroy(clone, 15.0f);
				mrs = 1;
			}
		}
	}

	public void SetRandomTime(){
		if (ok == 1) {
			// Since time restarts at 1, the real gap is spawnTime minus 1: the slowest tier's 3.5
			// to 4 gives 2.5 to 3 s between spawns.
			if (mrs == 0) {
				if (p.speed < 7) {
					minTime = 3.5f;
					maxTime = 4f;
					spawnTime = Random.Range (minTime, maxTime);
				}
				if (p.speed >= 7 && d.distance <= 2000) {
					minTime = 3f;
					maxTime = 3.5f;
					spawnTime = Random.Range (minTime, maxTime);
				}
				if (p.speed >= 7 && d.distance >= 2000 && d.distance < 3500) {
					minTime = 2.5f;
					maxTime = 3f;
					spawnTime = Random.Range (minTime, maxTime);
				}
				if (p.speed >= 7 && d.distance >= 4500) {
					minTime = 2.3f;
					maxTime = 2.6f;
					spawnTime = Random.Range (minTime, maxTime);
				}
			} else {
				// After the fifth prefab, the next gap is 7 minus 1, which is 6 s, and mrs is
				// cleared so later gaps use the tiers again.
				spawnTime = 7;
				mrs = 0;
			}
		}

	}
}
