/*
 * Same mute toggle as Sound, but Start only swaps canvases when restoring a muted state, leaving
 * the scene's own canvas setup when sound is on.
 */
using UnityEngine;

public class SoundMainScene : MonoBehaviour
{ 

    public GameObject SoundOffCanvas;
    public GameObject SoundOnCanvas;
    public bool CanMute;
    public int isMute;

    // Use this for initialization
    void Start()
    {
        CanMute = true;
        // The fallback is the field's value, 0 unless set in the Inspector, so with no saved key
        // this scene starts muted and stores 0.
        isMute = PlayerPrefs.GetInt("isMute", isMute);

        if (isMute == 1)
        {
            CanMute = true;
            AudioListener.pause = false;
            PlayerPrefs.SetInt("isMute", 1);
        }
        else
        {
            CanMute = false;
            AudioListener.pause = true;
            PlayerPrefs.SetInt("isMute", 0);

            SoundOnCanvas.SetActive(false);
            SoundOffCanvas.SetActive(true);
        }

    }

    public void pressedMute()
    {
        // Each press writes the new state so other scenes read the same choice.
        if (CanMute == true)
        {
            SoundOffCanvas.SetActive(true);
            SoundOnCanvas.SetActive(false);
            AudioListener.pause = true;


            CanMute = false;
            isMute = 0;
            PlayerPrefs.SetInt("isMute", 0);
        }
        else
        {
            SoundOnCanvas.SetActive(true);
            SoundOffCanvas.SetActive(false);
            AudioListener.pause = false;

            CanMute = true;
            isMute = 1;
            PlayerPrefs.SetInt("isMute", 1);
        }

    }
}
