/*
 * Counts points this run and shows them; on the first frame that gm.speed is 0, it adds them once
 * to the saved "highscore", so that key holds a running total.
 */
using UnityEngine;
using UnityEngine.UI;

public class Points : MonoBehaviour {
	public int points = 0;
	public Text pointsText;
	public int highscore;
	public int score;
	public PlayerController gm;
    public Text metersText;
    public int var1;
   private int ok = 1;

    // Use this for initialization
    void Start () {
		points = 0;
		highscore = PlayerPrefs.GetInt ("highscore", highscore);
	}

	// Update is called once per frame
	void Update () {
        score = points;
		PlayerPrefs.SetInt ("score", score);
		if (gm.speed == 0 && ok ==1 ) {
			highscore = PlayerPrefs.GetInt("highscore", highscore);
			// With 40 saved and 7 collected, 47 is stored; ok stops repeat adds.
			highscore = score + highscore;
			PlayerPrefs.SetInt ("highscore", highscore);
            ok = 0;
		}
		pointsText.text = " X"  + points;
        metersText.text = " X" + points ;
	}
}
