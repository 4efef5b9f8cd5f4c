/*
 * Measures how far the player has moved horizontally since Start, shows it with the best distance
 * on two labels, and saves any new best to PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;


public class meter : MonoBehaviour {

    public int distance;
    public Text metersText;
    public Text metersTextBest;
    public GameObject Player;
    public PlayerController speed;
    private float   beginpos, curpos;
	
	public static int Meters,Best,anterior;
	public float multiplier = 1;
	
	// Use this for initialization
	void Start () {
		beginpos = Player.transform.position.x;
		// Replaces any Inspector-assigned label with the Text on this same object.
		metersText = GetComponent<Text>();
        Meters =0;
		Best = PlayerPrefs.GetInt( "Best", Best );
		anterior = Best;
		PlayerPrefs.SetInt("anterior", anterior);
    }

    // Update is called once per frame
    void Update() {
        curpos = Player.transform.position.x - beginpos;
        // Abs makes leftward travel count too: curpos -12.6 with multiplier 1 rounds to -13, shown
        // as 13.
        distance = Mathf.Abs(Mathf.RoundToInt(curpos * multiplier));
        if(distance > Best)
        {
            Best = distance;
            PlayerPrefs.SetInt("Best", Best);


        }
		
        metersText.text = "" + distance + " m  /  " + Best + " m ";
        metersTextBest.text = ""+ Best  + " m ";
    }
}
