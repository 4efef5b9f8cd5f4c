using UnityEngine;
public class JumpCollider : MonoBehaviour
{
    public Rigidbody2D myBody;
    public float jumpVelocity = 10;
    public PlayerController gm;
    public int ok;
    public int var1;
    public int var2;
    public AudioClip impact;                  // The sound that will play on impact.
    public AudioClip clip;

    /// <summary>
    /// Re-read every frame so the trigger below compares the latest saved anterior and Best.
    /// </summary>
    void Update()
    {
        var1 = PlayerPrefs.GetInt("anterior", var1);
        var2 = PlayerPrefs.GetInt("Best", var2);
    }

	public void OnTriggerEnter2D(Collider2D other)
	{
		// ok latches after the first contact, so the sound, bounce and stop happen only once.
		if (ok == 0) {
			// Plays impact when Best does not exceed anterior, and clip when it does.
			if (var2 <= var1) {
				PlayClipAt (impact, transform.position);    // Play the impact sound.
			} else {
				PlayClipAt (clip, transform.position);    // Play the impact sound.
			}
			myBody.velocity += jumpVelocity * Vector2.up;
			// Points treats a speed of 0 as the end of the run and adds the run's points to
			// highscore then.
			gm.speed = 0;
			ok = 1;
		}
	}

	/// <summary>
	/// The parameter hides the clip field, so the argument is what plays.
	/// </summary>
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
