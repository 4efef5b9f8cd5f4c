using UnityEngine;



[RequireComponent(typeof(AudioSource))]
public class CoinSound : MonoBehaviour
{

	public AudioClip impact;                  // The sound that will play on impact.

	/// <summary>
	/// Only an object tagged Player triggers the sound.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.tag == "Player") {
			PlayClipAt (impact, transform.position);    // Play the impact sound.
		}
	}

	/// <summary>
	/// Playing from a separate object lets the sound outlive this one if it is destroyed. That
	/// object removes itself after clip.length seconds.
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
