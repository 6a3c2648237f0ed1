/*
 * Plays music and sound effects through two audio sources reached via Global.AudioMng: Bgm for the
 * looping track and SE for every effect. Initialize caps the SE volume. After that, each effect
 * method overwrites SE's clip and loop flag before playing, so the most recent call decides what
 * SE plays.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class SoundManager : MonoBehaviour
    {
        [SerializeField] AudioClip[] appearanceSE;
        [SerializeField] AudioClip[] cosetteWalkingSE;
        [SerializeField] AudioClip doorSE;
        [SerializeField] AudioClip lightSE;
        [SerializeField] AudioClip gameOverSE;
        [SerializeField] AudioClip bgm;
        [SerializeField] AudioClip specialSound;

        public void Initialize()
        {
            CheckAndCorrectVolume();
        }

        public void PlayBGM()
        {
            Global.AudioMng.Bgm.loop = true;
            Global.AudioMng.Bgm.clip = bgm;
            Global.AudioMng.Bgm.Play();
        }

        public AudioClip GetCosetteSE()
        {
            // Random.Range with int arguments excludes the upper bound, so with three clips the
            // index is 0, 1 or 2. An empty array gives 0, and the indexing throws. The clip is
            // returned for the caller to play rather than played here.
            var index = Random.Range(0, cosetteWalkingSE.Length);
            return cosetteWalkingSE[index];
        }

        public void PlayCosetteAppearanceSE()
        {
            const int index = 0;
            // Loop is reset here and in the other effect methods because PlaySpecialSound leaves
            // SE looping.
            Global.AudioMng.SE.loop = false;
            Global.AudioMng.SE.clip = appearanceSE[index];
            Global.AudioMng.SE.Play();
        }

        public void PlayDoorSound()
        {
            Global.AudioMng.SE.loop = false;
            Global.AudioMng.SE.clip = doorSE;
            Global.AudioMng.SE.Play();
        }

        public void PlayLightSound()
        {
            Global.AudioMng.SE.loop = false;
            Global.AudioMng.SE.clip = lightSE;
            Global.AudioMng.SE.Play();
        }

        public void PlayGameOverSound()
        {
            Global.AudioMng.SE.loop = false;
            Global.AudioMng.SE.clip = gameOverSE;
            Global.AudioMng.SE.Play();
        }

        /// <summary>
        /// Only ever lowers the SE volume: 0.8 becomes 0.3, while 0.2 stays 0.2.
        /// </summary>
        void CheckAndCorrectVolume()
        {
            Global.AudioMng.SE.volume = Global.AudioMng.SE.volume > 0.3f ? 0.3f : Global.AudioMng.SE.volume;
        }

        public void PlaySpecialSound()
        {
            Global.AudioMng.SE.loop = true;
            Global.AudioMng.SE.clip = specialSound;
            Global.AudioMng.SE.Play();
        }
    }
}
