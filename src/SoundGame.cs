/*
 * Holds the click, swipe and suggest clips that play for taps, strokes and hints.
 */
using UnityEngine;

public class SoundGame : MonoBehaviour {
    public AudioClip clickSound;
    public AudioClip swipeSound;
    public AudioClip suggestSound;
}
