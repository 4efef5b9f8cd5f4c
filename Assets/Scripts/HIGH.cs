/*
 * Shows the best points count: Start loads the saved "highscore", and Update raises and saves it
 * as soon as the GameMaster's Points.points exceeds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class HIGH : MonoBehaviour
{

    private Points p;
    public static int score = 0;
    public static int highscore = 0;
    private Text text;

    // Use this for initialization
    void Start()
    {
        text = GetComponent<Text>();
        // Needs an object tagged GameMaster that has a Points component; without one, this line
        // throws.
        p = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<Points>();
        score = 0;
        highscore = PlayerPrefs.GetInt("highscore", highscore);
        text.text = highscore.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if (p.points > highscore)
        {
            highscore = p.points;
            text.text = string.Empty + highscore;
            PlayerPrefs.SetInt("highscore", highscore);
        }
    }

    public static void AddPoints(int pointsToAdd)
    {
        score += pointsToAdd;
    }

}
