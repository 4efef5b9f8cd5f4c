/*
 * Ends a run when the player enters this trigger while airborne: it shows the end canvas, and
 * Update then holds Time.timeScale at 0. Start and every Update reload "anterior" and "Best" from
 * PlayerPrefs, so the new-best markers reflect values written elsewhere. Buttons return to the
 * main menu, quit or reload the scene.
 */
using UnityEngine;

public class MesajFinal : MonoBehaviour
{

    public string mainMenu;
    public bool isPaused;
    public GameObject pauseMenuCanvas;
    public GameObject New;
    public GameObject Best;
    public GameObject star1;
    public GameObject star2;
    public int ok;
    public PlayerController gm;
    public int var1;
    public int var2;
    public meter d;

    // Use this for initialization
    void Start()
    {
        var1 = PlayerPrefs.GetInt("anterior", var1);
        var2 = PlayerPrefs.GetInt("Best", var2);
    }

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            if (gm.isGrounded == false)
            {
                pauseMenuCanvas.SetActive(true);
                ok = 1;
            }
        }
        // This check runs for any collider entering, player or not; Best above anterior turns on
        // the new-best text and stars.
        if (var2 > var1)
        {
            New.SetActive(true);
            Best.SetActive(true);

            star1.SetActive(true);
            star2.SetActive(true);
        }
    }

    void Update()
    {
        var1 = PlayerPrefs.GetInt("anterior", var1);
        var2 = PlayerPrefs.GetInt("Best", var2);
        // ok is never cleared in this class, so the freeze is reapplied every frame after the
        // first hit.
        if (ok == 1)
        {
            Time.timeScale = 0;
        }
    }

    public void QuitMain()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
    }

    public void Quit()
    {
        Application.Quit();
    }

    public void Restart()
    {
        // GetSceneAt(0) is the first loaded scene, which is the current one when only one scene is
        // loaded, so this reloads it by name.
        UnityEngine.SceneManagement.SceneManager.LoadScene(UnityEngine.SceneManagement.SceneManager.GetSceneAt(0).name);
    }

    AudioSource PlayClipAt(AudioClip clip, Vector3 pos)
    {
        GameObject tempObject = new GameObject("TempAudio");    // Create a temp object to play our audio.
        tempObject.transform.position = pos;                    // Set its position.

        AudioSource aSource = tempObject.AddComponent<AudioSource>();   // Add an audio source.

        aSource.clip = clip;

        aSource.Play();
        Object.Destroy(tempObject, clip.length);                        // Destroy the temp object.

        return aSource;     // Return the source in case we want to do something with it in the future.
    }
}
