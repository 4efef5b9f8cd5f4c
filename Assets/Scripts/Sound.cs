/*
 * Mute toggle for a scene's UI: Start restores the saved isMute preference (1 audible, 0 muted)
 * and pressedMute flips it, and both pause or resume AudioListener, show the matching canvas and
 * write the choice back to PlayerPrefs.
 */
using UnityEngine;

public class Sound : MonoBehaviour
{


    public GameObject SoundOffCanvas;
    public GameObject SoundOnCanvas;
    public bool CanMute = false;
    public int isMute = 1;

    // Use this for initialization
    void Start()
    {

        // With no saved key this falls back to the field's value, 1 unless changed in the
        // Inspector, so sound starts on.
        isMute = PlayerPrefs.GetInt("isMute", isMute);
        CanMute = true;
        if (isMute == 1)
        {
            AudioListener.pause = false;
            SoundOnCanvas.SetActive(true);
            SoundOffCanvas.SetActive(false);

            CanMute = true;
            isMute = 1;

            PlayerPrefs.SetInt("isMute", 1);
            
        } else
        {
            SoundOffCanvas.SetActive(true);
            SoundOnCanvas.SetActive(false);
            AudioListener.pause = true;

            CanMute = false;
            isMute = 0;
            PlayerPrefs.SetInt("isMute", 0);

        }
    }

    public void pressedMute()
    {
        // CanMute true means audio is currently playing, so this press mutes.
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
