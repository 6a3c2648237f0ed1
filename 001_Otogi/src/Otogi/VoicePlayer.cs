/*
 * Wraps one SoundPlayer as a lazily created singleton for voice clips, routed to the VOICE mixer
 * group and VoiceVolume parameter with a thirty-clip cache. Unlike the music and effect players,
 * Play passes the caller's volume through, and it does not stop earlier voices, so they can
 * overlap.
 */
using System;
using UnityEngine;

namespace Otogi
{
  public sealed class VoicePlayer : UnityEngine.MonoBehaviour
  {
    private static VoicePlayer instance = null;

    public static VoicePlayer Instance
    {
      get
      {
        // Awake runs inside AddComponent and sets instance, so the getter returns the new
        // component on this call.
        if (null == instance)
        {
          var go = new GameObject("VoicePlayer");
          go.AddComponent<VoicePlayer>();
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
    /// volume scales this play's AudioSource, apart from the mixer-level Volume property; null or
    /// empty paths are ignored.
    /// </summary>
    public void Play(string path, int loopCount = 0, float fadeTime = 0.0f, float volume = 1.0f, Action finishCallback = null)
    {
      if (!string.IsNullOrEmpty(path))
      {
        soundPlayer.Play(path, loopCount, fadeTime, volume, finishCallback);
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
        instance = this;
        soundPlayer = base.gameObject.AddComponent<SoundPlayer>();
        soundPlayer.MixerPath = "MainAudioMixer";
        soundPlayer.MixerGroupName = "VOICE";
        soundPlayer.VolumeParamName = "VoiceVolume";
        soundPlayer.ResizeCache(30);
      }
    }

  }
}
