using UnityEngine;

public class PlaySEScript : MonoBehaviour
{
    public AudioClip[] Sound;

    public void PlaySE(AnimationEvent argu)
    {
        var audioSource = GetComponent<AudioSource>();
        audioSource.clip = Sound[argu.intParameter];
        audioSource.Play();
    }
}
