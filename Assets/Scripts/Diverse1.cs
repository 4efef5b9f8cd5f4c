/*
 * Counts starts under PlayerPrefs key "l2": Start loads and raises the count, and StartButton
 * saves it and hides P1.
 */
using UnityEngine;

public class Diverse1 : MonoBehaviour {
    public int l2;
    public GameObject P1;

    void Start()
    {
        l2 = PlayerPrefs.GetInt("l2", l2);
        l2++;
    }

    public void StartButton() {
        PlayerPrefs.SetInt("l2", l2);
        P1.SetActive(false);
    }
}
