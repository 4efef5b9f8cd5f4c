/*
 * Endless terrain spawner: after Press arms it, each FixedUpdate checks whether the player's x
 * falls inside a window, and if so Spawn lays the next ground, sky and mountain tile under the
 * "Back elem" object and may add a random obstacle, then SetRandomTime slides the window one tile
 * ahead. Tile position x1 and the window y1 to y2 both advance by 17.915, keeping one spawn per
 * tile step. Pieces are destroyed on timers that shorten as p.speed grows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Teren : MonoBehaviour
{

    public GameObject Terenprefab;
    public GameObject Dist;
    public GameObject Sky;
    public GameObject Snowman;
    public GameObject Brad;
    public GameObject Munte;
    public GameObject Remy1;
    public GameObject Remy2;
    public GameObject Remy3;
    public GameObject AmSpirit;
    public GameObject Big;
    public GameObject BigSpartan;
    public GameObject Banner;
    /// <summary>
    /// Counts spawns since the last banner; obstacles spawn only when it is at least 3.
    /// </summary>
    public int secure = 3;

    public float yMin=20.81f, xMax=21.5f;
    public float x1;
    public float y1;
    public float y2;
    public float x3;
    public float y3;
    public float x1Dest;
    public float y1Dest;


    public int l;
    public int ok;

    public PlayerController p;
    public PlayerController d;
    public float time;
    public float spawnTime;
    public GameObject Player;
    public int k;
    public int t;

    /// <summary>
    /// Must run before anything spawns: ok starts at 0, so FixedUpdate does nothing until this sets
    /// it to 1 and resets the tile position and window.
    /// </summary>
    public void Press()
    {

        time = 1;
        ok = 1;
        t = 0;
        spawnTime=3;

        x1 = 25.105f;
        y1 = 17f;
        y2 = 20f;
        x1Dest = 69f;
        y1Dest = 70;

    }

    private void Verif()
    {
        // y1 and y2 bound an x range here: the first spawn happens when player x is in (17, 20].
        if (Player.transform.position.x > y1 && Player.transform.position.x <= y2)
        {
            Spawn();
            SetRandomTime();
        }
    }
    

    public void FixedUpdate()
    {


        if (ok ==1)
        {
            // Time.deltaTime inside FixedUpdate gives the fixed step length.
            time += Time.deltaTime;
            Verif();
        }
        
        
    }
   


    private void Spawn()

    {
        if (d.distance >= 200)
        {
            Destroy(Dist);
        }

        // Integer Range excludes the max, so k is 1 to 10; k of 1 adds no obstacle.
        k = Random.Range(1, 11);
        // Looked up by name on every spawn; it must exist or setting the parents below fails.
        GameObject fundal = GameObject.Find("Back elem");
        
       
        time = 1;
        if (secure >= 3)
        {
            if (k == 2)
            {

                // Obstacles appear 26 units ahead of the player at a height set per prefab,
                // parented to the background so they move with it, and vanish after 8 seconds.
                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 3.88f, 0);
                GameObject Obstacol = Instantiate(Snowman, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);
            }
            if (k == 3)
            {

                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 3.28f, 0);
                GameObject Obstacol = Instantiate(Brad, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);
            }
            if (k == 4)
            {
                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 3.08f, 0);
                GameObject Obstacol = Instantiate(Remy1, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);

            }
            if (k == 5)
            {
                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 3.71f, 0);
                GameObject Obstacol = Instantiate(Remy2, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);

            }
            if (k == 6)
            {

                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 2.42f, 0);
                GameObject Obstacol = Instantiate(Brad, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);

            }
            if (k == 7)
            {

                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 5.82f, 0);
                GameObject Obstacol = Instantiate(AmSpirit, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);
            }
            if (k == 8)
            {

                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, -0.37f, 0);
                GameObject Obstacol = Instantiate(Big, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);
            }

            if (k == 9)
            {

                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 26f, 3.72f, 0);
                GameObject Obstacol = Instantiate(BigSpartan, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                Destroy(Obstacol, 8);
            }
            if (k == 10)
            {

                Vector3 obstacolPos = new Vector3(Player.transform.position.x + 30f, -0.43f, 0);
                GameObject Obstacol = Instantiate(Banner, obstacolPos, Quaternion.identity);
                Obstacol.transform.parent = fundal.transform;
                // Resetting here and incrementing below leaves secure at 1, so the next two spawns
                // skip obstacles and the third may place one.
                secure = 0;
                Destroy(Obstacol, 8);
            }
        }
        
        secure++;
        // The first tile lands at 25.105 + 17.915 = 43.02; each later call adds another step.
        x1 += 17.915f;
        Vector3 spawnPos = new Vector3(x1, yMin, 0);
        GameObject pamant = Instantiate(Terenprefab, spawnPos, Quaternion.identity);
        pamant.transform.parent = fundal.transform;
       
        // Sky sits 6 units above the ground tile at the same x.
        Vector3 vidPos = new Vector3(x1, yMin + 6, 0);
        GameObject Vid = Instantiate(Sky, vidPos, Quaternion.identity);
        Vid.transform.parent = fundal.transform;

        Vector3 muntePos = new Vector3(x1, 3.26f);
        GameObject munte = Instantiate(Munte, muntePos, Quaternion.identity);
        munte.transform.parent = fundal.transform;
        l++;

        
        // Lifetimes shrink as p.speed rises: 9 seconds up to 8, 7 above 8, 5 from 10.5.
        if (p.speed <= 8)
        {
            Destroy(pamant, 9);
            Destroy(Vid, 9);
            Destroy(munte, 9);
        }
        if (p.speed > 8 && p.speed < 11)
        {
            Destroy(pamant, 7);
            Destroy(Vid, 7);
            Destroy(munte, 7);
        }
        if (p.speed >= 10.5)
        {

            Destroy(pamant, 5);
            Destroy(Vid, 5);
            Destroy(munte, 5);
        }


    }
    public void SetRandomTime()
    {
      
        if (ok == 1)
        {
            t = 1;
            // After the first spawn the window (17, 20] becomes (34.915, 37.915], one tile step
            // further.
            y1 += 17.915f;
            y2 += 17.915f;
            
           
        }
    }


}
