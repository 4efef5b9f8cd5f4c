using UnityEngine;

public class JumpSound : MonoBehaviour {

    public AudioClip impact;                  // The sound that will play on impact.

    /// <summary>
    /// Each call plays impact at this object's position; overlapping calls create separate
    /// temporary sources.
    /// </summary>
    public void Pressed()
    {
        PlayClipAt(impact, transform.position);    // Play the impact sound.
    }

    /// <summary>
    /// Removal is timed by clip.length, so a null clip throws at that line after the temporary
    /// object is created.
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
