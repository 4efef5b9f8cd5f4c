/*
 * Shows the saved highscore as " X n" every frame and resets saved progress. Start loads the
 * value; Press zeroes the score keys and both "l" counters in PlayerPrefs, sets "isMute" to 1, and
 * when c reports CanMute false, swaps to the sound-on canvas and unpauses audio.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gyrosi : MonoBehaviour {
	public static int points;
	public Text GyrosiText;
	public int highscore;
	public int Best;
	public int anterior;
	public int score;
	private int var1;
	public MesajFinal p;
	public GameObject SoundOffCanvas;
	public GameObject SoundOnCanvas;
	public SoundMainScene c;

    // Use this for initialization
    void Start () {
		score = 0;
		highscore = PlayerPrefs.GetInt ("highscore", highscore);
	}

	public void Press(){
		// The field is zeroed as well as the key, so the Update display shows X 0 at once.
		highscore = 0;
		Best = 0;
		anterior = 0;
		var1 = 0;
		PlayerPrefs.SetInt ("highscore", highscore);
		PlayerPrefs.SetInt ("Best", Best);
		PlayerPrefs.SetInt ("anterior", anterior);
		PlayerPrefs.SetInt ("var1", var1);
		PlayerPrefs.SetInt ("l1", 0);
		PlayerPrefs.SetInt ("l2", 0);
		PlayerPrefs.SetInt ("isMute", 1);
		if (c.CanMute == false) {
			SoundOffCanvas.SetActive (false);
			SoundOnCanvas.SetActive (true);
			c.CanMute = true;
			AudioListener.pause = false;
		}
	}

	// Update is called once per frame
	void Update () {
		PlayerPrefs.GetInt ("highscore", highscore);
		GyrosiText.text = " X " + highscore; 
	}


}
