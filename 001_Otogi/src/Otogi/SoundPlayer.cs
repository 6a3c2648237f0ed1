/*
 * Plays audio clips through one AudioMixer group, giving each play an ID and its own AudioSource
 * on this object. Clips and the mixer load asynchronously via ResourceLoader in coroutines; loaded
 * clips go into an AssetCacheSpace, and loadingSet lets one load serve several requests. Update
 * walks the active IDs each frame to restart finite loops, run fades and release finished plays,
 * so playInfoDict and usingIDList must hold the same IDs.
 */
using UnityEngine;
using System;
using Albevio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Audio;
namespace Otogi
{
  public class SoundPlayer : MonoBehaviour
  {
    /// <summary>
    /// State of one play; Source stays null until PlayCoroutine has the clip and the mixer.
    /// </summary>
    private class PlayInfo
    {
      public enum Fade
      {
        In,
        Out,
      }

      public long ID;
      public bool PauseEnabled;
      public AudioSource Source;
      /// <summary>
      /// LoopCount is the number of extra plays after the first; CurrentLoopCount counts those
      /// already started.
      /// </summary>
      public int LoopCount;
      public int CurrentLoopCount;
      public Fade FadeType;
      public float FadeTime;
      public float CurrentFadeTime;
      public float Volume;
      public Action FinishCallback;

      public PlayInfo(long playID, AudioSource source, int loopCount, Fade fadeType, float fadeTime, float volume, Action finishCallback)
      {
        ID = playID;
        PauseEnabled = false;
        Source = source;
        LoopCount = loopCount;
        CurrentLoopCount = 0;
        FadeType = fadeType;
        FadeTime = fadeTime;
        CurrentFadeTime = 0;
        Volume = volume;
        FinishCallback = finishCallback;
      }

      public void Release()
      {
        Destroy(Source);
      }
    }
    private const int MaxCacheCount = 10;

    public string MixerPath;
    public string MixerGroupName;
    public string VolumeParamName;
    private AudioMixer mixer;
    private AudioMixerGroup mixerGroup;
    private AssetCacheSpace<AudioClip> audioClipCache;

    /// <summary>
    /// Mixer volume is in decibels: the getter turns dB into linear gain with 10^(dB/20), the
    /// setter does the reverse with 20·log10 clamped to -80..0. For example 0.5 becomes about -6.02
    /// dB, and 0 gives log10(0) = -infinity, clamped to -80 dB; read back, -80 dB gives 0.0001,
    /// which the getter reports as 0.
    /// </summary>
    public float Volume
    {
      get
      {
        var soundValueDB = 0.0f;
        mixer.GetFloat(VolumeParamName, out soundValueDB);
        var resultValue = Mathf.Pow(10, soundValueDB / 20);

        if (0.0001f >= resultValue)
        {
          resultValue = 0.0f;
        }
        return resultValue;
      }
      set
      {
        var target = 0.0001f >= value ? 0.0f : value;
        var resultValue = Mathf.Clamp(20.0f * Mathf.Log10(target), -80, 0);
        mixer.SetFloat(VolumeParamName, resultValue);
      }
    }

    private Dictionary<long, PlayInfo> playInfoDict;
    private HashSet<string> loadingSet;
    private bool setupMixer;

    private List<long> usingIDList;
    private long idCursor;


    /// <summary>
    /// Replaces the cache with a new one of the given size, so clips cached in the old one are no
    /// longer found.
    /// </summary>
    public void ResizeCache(int size)
    {
      audioClipCache = new AssetCacheSpace<AudioClip>(size);
    }

    public void PreloadMixer(Action finishCallback)
    {
      // Starts the mixer load only if none is loaded or loading; otherwise the callback runs at
      // once.
      if (setupMixer == false && null == mixer)
      {
        StartCoroutine(SetupAudioMixerCoroutine(finishCallback));
        return;
      }
      if (null != finishCallback)
      {
        finishCallback();
      }
    }

    public void Preload(string path, Action finishCallback = null)
    {
      // If the clip is cached or already loading, the callback runs at once, even before a load in
      // progress has finished.
      if (false == audioClipCache.HasItem(path) && false == loadingSet.Contains(path))
      {
        StartCoroutine(LoadAudioClipCoroutine(path, (clip) => { if (null != finishCallback) finishCallback(); }));
      }
      else
      {
        if (null != finishCallback)
        {
          finishCallback();
        }
      }

    }

    /// <summary>
    /// Returns the ID at once; if the clip is cached and the mixer loaded, PlayCoroutine creates
    /// the source within this call, otherwise in a later frame.
    /// </summary>
    public long Play(string path, int loopCount = 0, float fadeTime = 0, float volume = 1.0f, Action finishCallback = null)
    {
      long playID = CreateID();

      StartCoroutine(PlayCoroutine(playID, path, loopCount, fadeTime, volume, finishCallback));

      return playID;
    }

    public void UnPause(long playID)
    {
      var info = playInfoDict[playID];
      info.PauseEnabled = false;
      if (null != info.Source)
      {
        info.Source.UnPause();
      }
    }

    public void UnPauseAll()
    {
      foreach (var item in playInfoDict.Values)
      {
        item.PauseEnabled = false;
        if (null != item.Source)
        {
          item.Source.UnPause();
        }
      }
    }

    public void Pause(long playID)
    {
      var info = playInfoDict[playID];
      // The flag also covers a play whose source does not exist yet: PlayCoroutine pauses the new
      // source if it is set.
      info.PauseEnabled = true;
      if (null != info.Source)
      {
        info.Source.Pause();
      }
    }

    public void PauseAll()
    {
      foreach (var item in playInfoDict.Values)
      {
        item.PauseEnabled = true;
        if (null != item.Source)
        {
          item.Source.Pause();
        }
      }
    }

    public void StopAll(float fadeTime = 0.0f)
    {
      // With no fade every play is destroyed at once, including ones still loading, whose
      // PlayCoroutine then finds its ID gone and creates no source.
      if (0.0f == fadeTime)
      {
        foreach (var item in playInfoDict.Values)
        {
          item.Release();
        }
        playInfoDict.Clear();
        usingIDList.Clear();
      }
      else
      {
        foreach (var item in playInfoDict.Values)
        {
          // A play already fading out keeps its own fade.
          if (PlayInfo.Fade.Out == item.FadeType)
          {
            continue;
          }

          // The fade-out starts from the fraction the fade-in had reached. Example: a 2 s fade-in
          // stopped after 1 s gives baseVolume 0.5; with fadeTime 4, CurrentFadeTime becomes 2, so
          // volume starts at half and reaches zero 2 seconds later.
          var baseVolume = 1.0f;
          if (item.CurrentFadeTime < item.FadeTime)
          {
            baseVolume = item.CurrentFadeTime / item.FadeTime;
          }

          item.FadeType = PlayInfo.Fade.Out;
          item.FadeTime = fadeTime;
          item.CurrentFadeTime = fadeTime * (1.0f - baseVolume);
        }
      }
    }

    public bool IsPlaying()
    {
      return 0 < playInfoDict.Count;
    }

    public bool HasCache(string path)
    {
      return audioClipCache.HasItem(path);
    }

    /// <summary>
    /// Advances idCursor past IDs still in use and returns the first free one; the loop stops with
    /// an error if it reaches its starting value again.
    /// </summary>
    private long CreateID()
    {
      var addID = idCursor;
      while (usingIDList.Contains(++idCursor))
      {
        if (addID == idCursor)
        {
          Debug.LogError("IDを発行出来ない。");
          break;
        }
      }
      return idCursor;
    }

    private AudioSource CreateAudioSource(AudioClip audioClip, bool loop, float volume)
    {
      AudioSource source = this.gameObject.AddComponent<AudioSource>();
      source.clip = audioClip;
      source.playOnAwake = false;
      source.spatialBlend = 0.0f;
      source.panStereo = 0.0f;
      source.loop = loop;
      source.volume = volume;
      source.outputAudioMixerGroup = mixerGroup;
      return source;
    }

    private void FadeUpdate(PlayInfo playInfo)
    {
      if (playInfo.CurrentFadeTime < playInfo.FadeTime)
      {
        playInfo.CurrentFadeTime += Time.deltaTime;
        if (playInfo.FadeTime < playInfo.CurrentFadeTime)
        {
          playInfo.CurrentFadeTime = playInfo.FadeTime;
        }

        var playRate = playInfo.CurrentFadeTime / playInfo.FadeTime;
        if (PlayInfo.Fade.In == playInfo.FadeType)
        {
          playInfo.Source.volume = playInfo.Volume * playRate;
        }
        else
        {
          playInfo.Source.volume = playInfo.Volume * (1.0f - playRate);

          // A finished fade-out ends the play without calling its FinishCallback.
          if (1.0f <= playRate)
          {
            playInfo.Release();
            playInfoDict.Remove(playInfo.ID);
            usingIDList.Remove(playInfo.ID);
          }
        }
      }
    }

    private IEnumerator PlayCoroutine(long playID, string path, int loopCount, float fadeTime, float volume, Action finishCallback)
    {
      var playInfo = new PlayInfo(playID, null, loopCount, PlayInfo.Fade.In, fadeTime, volume, finishCallback);
      playInfoDict.Add(playID, playInfo);
      usingIDList.Add(playID);

      // Waiting for a load of the same path lets this play take the clip from the cache instead of
      // loading it again.
      while (loadingSet.Contains(path))
      {
        yield return null;
      }

      AudioClip audioClip = null;
      if (audioClipCache.HasItem(path))
      {
        audioClip = audioClipCache.GetItem(path, true);
      }
      else
      {
        yield return StartCoroutine(LoadAudioClipCoroutine(path, (clip) => audioClip = clip));
      }
      while (setupMixer)
      {
        yield return null;
      }
      if (null == mixer)
      {
        yield return StartCoroutine(SetupAudioMixerCoroutine(null));
      }

      // A negative loopCount sets AudioSource.loop; with a fade the source starts silent and
      // FadeUpdate raises it.
      if (playInfoDict.ContainsKey(playID))
      {
        var source = CreateAudioSource(audioClip, 0 > loopCount, 0.0f < fadeTime ? 0.0f : volume);
        source.Play();

        if (playInfo.PauseEnabled)
        {
          source.Pause();
        }
        playInfo.Source = source;
      }
    }

    /// <summary>
    /// Marks the path as loading until the load finishes, caches the clip if one came back, and
    /// passes it, possibly null, to the callback.
    /// </summary>
    private IEnumerator LoadAudioClipCoroutine(string path, Action<AudioClip> finishCallback)
    {
      loadingSet.Add(path);

      ResourceLoader resourceLoader = ResourceLoader.Instance;
      ResourceLoader.Operation loadOperation = resourceLoader.LoadAsync<AudioClip>(path);
      while (!loadOperation.IsDone)
      {
        yield return null;
      }
      AudioClip audioClip = loadOperation.Asset as AudioClip;

      if (null != audioClip)
      {
        audioClipCache.RegisterItem(path, audioClip);
      }

      loadingSet.Remove(path);
      finishCallback(audioClip);
    }

    /// <summary>
    /// setupMixer stays true while loading; it is cleared and the callback run only when the mixer
    /// and a group matching MixerGroupName are found, the first match being used.
    /// </summary>
    private IEnumerator SetupAudioMixerCoroutine(Action finishCallback)
    {
      setupMixer = true;

      ResourceLoader resourceLoader = ResourceLoader.Instance;
      ResourceLoader.Operation loadOperation = resourceLoader.LoadAsync<AudioMixer>(MixerPath);
      while (!loadOperation.IsDone)
      {
        yield return null;
      }
      mixer = loadOperation.Asset as AudioMixer;

      if (null != mixer)
      {
        var mixerGroups = mixer.FindMatchingGroups(MixerGroupName);
        if (0 != mixerGroups.Length)
        {
          mixerGroup = mixerGroups[0];
          setupMixer = false;
          if (null != finishCallback)
          {
            finishCallback();
          }
        }
        else
        {
          Debug.LogError("AudioMixerGroupの取得が出来なかった。");
        }
      }
      else
      {
        Debug.LogError("AudioMixerの取得が出来なかった。");
      }
    }

    void Awake()
    {
      audioClipCache = new AssetCacheSpace<AudioClip>(MaxCacheCount);
      playInfoDict = new Dictionary<long, PlayInfo>();
      loadingSet = new HashSet<string>();
      usingIDList = new List<long>();
    }

    void Update()
    {
      // Walks backwards because finished plays are removed from usingIDList during the loop.
      for (var index = usingIDList.Count - 1; 0 <= index; --index)
      {
        long playID = usingIDList[index];
        var playInfo = playInfoDict[playID];
        if (null != playInfo.Source)
        {
          if (!playInfo.Source.isPlaying)
          {
            // A stopped, unpaused, non-looping source whose time is back at 0 has reached the
            // clip's end. Example: loopCount 2 plays three times, CurrentLoopCount going 0, 1, 2
            // before the callback runs and the play is released.
            if (false == playInfo.PauseEnabled && 0.0f == playInfo.Source.time && false == playInfo.Source.loop)
            {
              if (playInfo.CurrentLoopCount < playInfo.LoopCount)
              {
                ++playInfo.CurrentLoopCount;
                playInfo.Source.Play();
              }
              else
              {
                if (playInfo.FinishCallback != null)
                {
                  playInfo.FinishCallback();
                }
                playInfo.Release();
                playInfoDict.Remove(playInfo.ID);
                usingIDList.Remove(playInfo.ID);
              }
            }
          }
          else if (playInfo.Source.isPlaying)
          {
            // Fades advance only while sounding, so a paused play keeps its fade position.
            FadeUpdate(playInfo);
          }
        }
      }
    }

  }
}
