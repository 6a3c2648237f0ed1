/*
 * Wraps one SoundPlayer as a lazily created singleton for sound effects, routed to the SE mixer
 * group and SEVolume parameter with a thirty-clip cache. Unlike the music player, Play does not
 * stop earlier sounds, so effects overlap; the other members forward straight to the SoundPlayer.
 */
using System;
using UnityEngine;
namespace Otogi
{
  public sealed class SEPlayer : MonoBehaviour
  {
    private static SEPlayer instance = null;

    public static SEPlayer Instance
    {
      get
      {
        // Awake runs during AddComponent and stores the new component in instance before the
        // getter returns.
        if (null == instance)
        {
          var go = new GameObject("SEPlayer");
          go.AddComponent<SEPlayer>();
        }

        return instance;
      }
    }

    private SoundPlayer soundPlayer;
    public float Volume
    {
      get { return soundPlayer.Volume; }
      set { soundPlayer.Volume = value; }
    }

    public void PreloadMixer(Action finishCallback)
    {
      soundPlayer.PreloadMixer(finishCallback);
    }
    public void Preload(string path, Action finishCallback = null)
    {
      soundPlayer.Preload(path, finishCallback);
    }

    /// <summary>
    /// The default loop count of 0 plays the clip once; empty or null paths are ignored.
    /// </summary>
    public void Play(string path, int loopCount = 0, float fadeTime = 0.0f, Action finishCallback = null)
    {
      if (!string.IsNullOrEmpty(path))
      {
        soundPlayer.Play(path, loopCount, fadeTime, 1.0f, finishCallback);
      }
    }
    public void UnPauseAll()
    {
      soundPlayer.UnPauseAll();
    }

    public void PauseAll()
    {
      soundPlayer.PauseAll();
    }

    public void StopAll(float fadeTime = 0.0f)
    {

      soundPlayer.StopAll(fadeTime);
    }

    public bool IsPlaying()
    {
      return soundPlayer.IsPlaying();
    }

    public bool HasCache(string path)
    {
      return soundPlayer.HasCache(path);
    }

    void Awake()
    {
      if (instance == null)
      {
        // The mixer names must be set here, before any Play or PreloadMixer starts the mixer setup
        // that reads them.
        instance = this;
        soundPlayer = base.gameObject.AddComponent<SoundPlayer>();
        soundPlayer.MixerPath = "MainAudioMixer";
        soundPlayer.MixerGroupName = "SE";
        soundPlayer.VolumeParamName = "SEVolume";
        soundPlayer.ResizeCache(30);
      }
    }

  }
}
