/*
 * Uses launch counts saved in PlayerPrefs to choose which intro panel shows: Start loads them and
 * hides P1 once l1 reaches five, and StartButton saves l1 and swaps P1 for P2.
 */
using UnityEngine;

public class Diverse : MonoBehaviour {
    public int l1;
    public int l3;
    public GameObject P1, P2;

    void Start()
    {
        l1 = PlayerPrefs.GetInt("l1", l1);
        l3 = PlayerPrefs.GetInt("l2", l3);
        if (l1 >= 5)
        {
            P1.SetActive(false);
        }
        l1++;
    }

    public void StartButton() {
        PlayerPrefs.SetInt("l1", l1);
        if (l1 <= 5)
        {
            P1.SetActive(false);
            if (l3 <= 5)
            {
                P2.SetActive(true);
            }
        }
    }
}
