/*
 * Plays the clip from Sound chosen by the animation event's integer parameter on this object's
 * AudioSource.
 */
using UnityEngine;

public class PlaySEScript : MonoBehaviour
{
    public AudioClip[] Sound;

    public void PlaySE(AnimationEvent animationEvent)
    {
        var audioSource = GetComponent<AudioSource>();
        audioSource.clip = Sound[animationEvent.intParameter];
        audioSource.Play();
    }
}
