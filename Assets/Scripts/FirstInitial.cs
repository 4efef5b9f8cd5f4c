/*
 * Go loads the saved highscore, or 0 when unset, into g.highscore.
 */
using UnityEngine;

public class FirstInitial : MonoBehaviour {
	public Gyrosi g;

	public void Go(){
		g.highscore = PlayerPrefs.GetInt ("highscore", 0);
	}
}
