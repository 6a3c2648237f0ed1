using System;
using UnityEngine;
using UnityEngine.Events;

namespace Otogi
{
  public static class PathUtility
  {
    static string persistentDataPath = null;
    public static string GetPersistentDataPath()
    {
      if (string.IsNullOrEmpty(persistentDataPath))
      {
#if UNITY_EDITOR || !UNITY_ANDROID
        persistentDataPath = Application.persistentDataPath;
#else
        persistentDataPath = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
          .GetStatic<AndroidJavaObject>("currentActivity")
          .Call<AndroidJavaObject>("getApplicationContext")
          .Call<AndroidJavaObject>("getFilesDir")
          .Call<String>("getPath");
#endif
      }
      return persistentDataPath;
    }

    static string temporaryCachePath = null;
    public static string GetTemporaryCachePath()
    {
      if (string.IsNullOrEmpty(temporaryCachePath))
      {
#if UNITY_EDITOR || !UNITY_ANDROID
        temporaryCachePath = Application.temporaryCachePath;
#else
        temporaryCachePath = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
          .GetStatic<AndroidJavaObject>("currentActivity")
          .Call<AndroidJavaObject>("getApplicationContext")
          .Call<AndroidJavaObject>("getCacheDir")
          .Call<String>("getPath");
#endif
      }
      return temporaryCachePath;
    }
  }
}
