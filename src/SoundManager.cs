/*
 * Plays a clip once at a world position through AudioSource.PlayClipAtPoint.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
    public void PlayClipAtPoint(AudioClip clip, Vector3 position)
    {
        AudioSource.PlayClipAtPoint(clip, position);
    }
}
