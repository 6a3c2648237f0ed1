/*
 * Wraps one SoundPlayer as a lazily created singleton for background music, routed to the BGM
 * mixer group and BGMVolume parameter with a five-clip cache. Play stops everything first, so only
 * one track sounds at a time; the other members pass straight through to the SoundPlayer.
 */
using System;
using UnityEngine;
namespace Otogi
{
  public sealed class BGMPlayer : MonoBehaviour
  {
    private static BGMPlayer instance = null;

    public static BGMPlayer Instance
    {
      get
      {
        // AddComponent runs Awake at once, and Awake sets instance, so the new object is returned
        // on this same call.
        if (null == instance)
        {
          var go = new GameObject("BGMPlayer");
          go.AddComponent<BGMPlayer>();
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
    /// The default loop count of -1 makes the clip loop until stopped; the old track fades out over
    /// the same fadeTime the new one fades in.
    /// </summary>
    public void Play(string path, int loopCount = -1, float fadeTime = 0.0f, Action finishCallback = null)
    {
      StopAll(fadeTime);
      // An empty or null path only stops the current music.
      if (!string.IsNullOrEmpty(path))
      {
        soundPlayer.Play(path, loopCount, fadeTime, 1.0f, finishCallback);
      }
    }

    public void SetVolume(float volume)
    {
      soundPlayer.Volume = volume;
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
        soundPlayer = this.gameObject.AddComponent<SoundPlayer>();
        // The mixer names must be set here, before any Play or PreloadMixer starts the mixer setup
        // that reads them.
        soundPlayer.MixerPath = "MainAudioMixer";
        soundPlayer.MixerGroupName = "BGM";
        soundPlayer.VolumeParamName = "BGMVolume";
        soundPlayer.ResizeCache(5);
      }
    }

  }
}
