/*
 * After Press, repeatedly spawns the Munte prefab 13 units further right each time as a child of
 * "Back elem", with the interval set by player speed.
 */
using UnityEngine;

public class MunteGen : MonoBehaviour
{
    public GameObject Munte;
    public float x1;
    public int ok;
    public PlayerController p;
    public float time;
    public float spawnTime;
    public int l = 1;

	/// <summary>
	/// time 1 against spawnTime 3 gives 2 s to the first spawn, which lands at x 26.77.
	/// </summary>
	public void Press(){
		time = 1;
		ok = 1;
        spawnTime = 3f;
        x1 = 13.77f;
    }

	public void FixedUpdate () {
        if (ok == 1)
        {
            time += Time.deltaTime;
            if (time >= spawnTime)
            {
                Spawn();
                SetRandomTime();
            }
        }
    }

    void Spawn()
    {
        time = 1;
        // Needs an object named "Back elem" in the scene; otherwise parenting the clone throws.
        GameObject back = GameObject.Find("Back elem");
        x1 = x1 + 13;
        Vector3 spawnPoint = new Vector3(x1, 3.19f, 0);
        var clone = Instantiate(Munte, spawnPoint, Quaternion.identity);
        clone.transform.parent = back.transform;
        // l starts at 1, so the 21st spawn makes it 22; from then on, clones live 11 s instead of
        // 9.
        l = l + 1;
        if (l < 22) {
            Destroy(clone, 9.0f);
        }
        if (l >=22 && l <=30) {
            Destroy(clone, 11.0f);
        }
        if (l >= 30)
        {
            Destroy(clone, 11.0f);
        }
    }
    public void SetRandomTime()
    {
        if (ok == 1){
            // Speed below 9 keeps a 3 s threshold, so about 2 s pass between spawns after the
            // reset to 1.
            if (p.speed < 8)
            {
                spawnTime = 3f;
            }
            if (p.speed >= 8 && p.speed < 9)
            {
                spawnTime = 3f;
            }
            if (p.speed >= 9 && p.speed < 10)
            {
                spawnTime = 2.5f;
            }
            if (p.speed >= 10 && p.speed < 11)
            {
                spawnTime = 2.3f;
            }
            if (p.speed == 11)
            {
                spawnTime = 2.25f;
            }
        }

	}
}
