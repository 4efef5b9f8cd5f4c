using UnityEngine;

public class foregroundscript : MonoBehaviour {

	public GameObject munte1;
	public GameObject munte2;
	public GameObject Player;
	private float pozx;
	private float pozx1;
	public GameObject Munte;
	public GameObject Sky;
	private GameObject munte;
	private GameObject sky;
	public float y1;
	public float y2;
	public float time;
	public float x1;
	public int ok;
    public int mok;
    public int t = 1;
    public Parallaxing prale;
	void Start () {
		// "munte1" - obiectul care servieste drept referinta pentru pozitie
		pozx = munte1.transform.position.x - 17.9f;
		ok = 1;
		y1 = 23f;
		y2 = 25f;
		time = 1f;
	}
	void Verif (){
		// Verificare pozitii cu coordonatele "y1" si "y2"
		// A piece is spawned only while the player's x lies in (y1, y2]. SetRandomTime then moves
		// that window ahead, so each window spawns once.
		if (Player.transform.position.x > y1) {
			if (Player.transform.position.x <= y2) {
				Spawn ();
				SetRandomTime ();
			}
		}
	}
	public void SetRandomTime () {
        // Once the player passes the next 500-unit mark, the window moves 40 instead of 20 and t
        // advances, so the longer gap happens once per mark. For example, 23..25 becomes 43..45,
        // or 63..65 after a mark.
        if(Player.transform.position.x >= 500 * t)
        {
            mok = 1;
        }
        if(mok == 1){
            y1 += 40f;
            y2 += 40f;
            mok = 0;
            t++;
        }
		else
        {
            y1 += 20f;
            y2 += 20f;
        }
	}
	void Spawn() {
		// Generare munte "munte" si cer "sky"
			GameObject backgroundz = GameObject.Find("MUnt");
			GameObject sky1 = GameObject.Find("SKY");
			time = 1f;
			// Each new piece sits 17.9 units right of the previous one. Clearing ok makes
			// FixedUpdate measure from this piece from now on.
			x1 = pozx + 17.9f;
			Vector3 munteloc = new Vector3 (x1, 3.26f, 0f);
			munte = Instantiate (Munte, munteloc, Quaternion.identity);
			munte.transform.parent = backgroundz.transform;
			Vector3 skyloc = new Vector3 (x1, 5.09f, 0f);
			sky = Instantiate (Sky, skyloc, Quaternion.identity);
			sky.transform.parent = sky1.transform;

			ok = 0;
	}
	void FixedUpdate () {
		// Until the first spawn, the position comes from munte1; afterwards it comes from the last
		// spawned piece.
		if (ok == 1) {
			pozx = munte1.transform.position.x;
		} else {
			pozx = munte.transform.position.x;
		}
		time = time + Time.fixedDeltaTime;
		Verif ();
	}
}
