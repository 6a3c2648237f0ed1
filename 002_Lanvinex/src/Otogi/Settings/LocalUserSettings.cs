/*
 * Singleton for per-user settings stored in Unity PlayerPrefs, using the enum value's name as the
 * key, with an in-memory dictionary in front so storage is read at most once per key. Typed
 * getters return the cached value or load it from PlayerPrefs and cache it. Each Set writes to
 * PlayerPrefs, saves immediately and then updates the cache. The generic Get and Set store values
 * as JSON strings. Remove and Clear drop entries from both the cache and storage, while HasKey
 * checks storage only.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Otogi.Settings
{
    /// <summary>
    /// 端末内に保存するユーザごとの設定
    /// </summary>
    public class LocalUserSettings
    {
        private static readonly Lazy<LocalUserSettings> instance =
            new Lazy<LocalUserSettings>(() => new LocalUserSettings());

        public static LocalUserSettings Instance => instance.Value;

        // ローカルストレージはディスク使用量と書き込みに時間がかかることから、
        // 取得データはメモリにキャッシュしておき、ストレージアクセスは初回のみにする
        private Dictionary<LocalSettingsType, object> localSettingsMemoryCache;

        private LocalUserSettings()
        {
            localSettingsMemoryCache = new Dictionary<LocalSettingsType, object>();
        }

        public int GetInt(LocalSettingsType localSettingsType)
        {
            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                // Unboxing needs the exact type, so if the key was cached as a float or string
                // this cast throws InvalidCastException.
                return (int) localSettingsMemoryCache[localSettingsType];
            }

            // PlayerPrefs returns 0 for a missing key, and that 0 is cached like a real value.
            var result = PlayerPrefs.GetInt(localSettingsType.ToString());
            localSettingsMemoryCache[localSettingsType] = result;
            return result;
        }

        public float GetFloat(LocalSettingsType localSettingsType)
        {
            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                return (float) localSettingsMemoryCache[localSettingsType];
            }

            // A missing key yields 0f, which is then cached.
            var result = PlayerPrefs.GetFloat(localSettingsType.ToString());
            localSettingsMemoryCache[localSettingsType] = result;
            return result;
        }

        public string GetString(LocalSettingsType localSettingsType)
        {
            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                return (string) localSettingsMemoryCache[localSettingsType];
            }

            // A missing key yields an empty string, which is then cached.
            var result = PlayerPrefs.GetString(localSettingsType.ToString());
            localSettingsMemoryCache[localSettingsType] = result;
            return result;
        }

        public T Get<T>(LocalSettingsType localSettingsType)
        {
            // cache確認
            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                // Returns the object that Set<T> or a typed getter cached, cast to T, without
                // reading JSON from storage.
                return (T) localSettingsMemoryCache[localSettingsType];
            }

            // localstorage確認
            var localStoragePrefData = PlayerPrefs.GetString(localSettingsType.ToString());
            // A missing or empty stored string gives default(T), for example null for a class. The
            // parsed result is not cached, so every cache miss reads and parses storage again.
            return string.IsNullOrEmpty(localStoragePrefData) ? default(T) : JsonConvert.DeserializeObject<T>(localStoragePrefData);
        }

        public void Set(LocalSettingsType localSettingsType, int value)
        {
            PlayerPrefs.SetInt(localSettingsType.ToString(), value);
            // Save is called on every write, so each Set costs a disk flush.
            PlayerPrefs.Save();

            // Equivalent to a plain indexer assignment: the cache always ends up holding the value
            // just written.
            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                localSettingsMemoryCache[localSettingsType] = value;
            }
            else
            {
                localSettingsMemoryCache.Add(localSettingsType, value);
            }
        }

        public void Set(LocalSettingsType localSettingsType, float value)
        {
            PlayerPrefs.SetFloat(localSettingsType.ToString(), value);
            PlayerPrefs.Save();

            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                localSettingsMemoryCache[localSettingsType] = value;
            }
            else
            {
                localSettingsMemoryCache.Add(localSettingsType, value);
            }
        }

        public void Set(LocalSettingsType localSettingsType, string value)
        {
            PlayerPrefs.SetString(localSettingsType.ToString(), value);
            PlayerPrefs.Save();

            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                localSettingsMemoryCache[localSettingsType] = value;
            }
            else
            {
                localSettingsMemoryCache.Add(localSettingsType, value);
            }
        }

        public void Set<T>(LocalSettingsType localSettingsType, T value)
        {
            // Stored as JSON text, which is the form Get<T> parses back.
            string jsonStr = JsonConvert.SerializeObject(value);
            PlayerPrefs.SetString(localSettingsType.ToString(), jsonStr);
            PlayerPrefs.Save();

            if (localSettingsMemoryCache.ContainsKey(localSettingsType))
            {
                // The cache keeps the object itself rather than its JSON, so a cache hit in Get<T>
                // returns it without a round trip.
                localSettingsMemoryCache[localSettingsType] = value;
            }
            else
            {
                localSettingsMemoryCache.Add(localSettingsType, value);
            }
        }

        public void Clear()
        {
            localSettingsMemoryCache.Clear();
            // DeleteAll removes every PlayerPrefs key in the app, including keys this class does
            // not manage.
            PlayerPrefs.DeleteAll();
        }

        public void Remove(LocalSettingsType localSettingsType)
        {
            localSettingsMemoryCache.Remove(localSettingsType);
            PlayerPrefs.DeleteKey(localSettingsType.ToString());
        }

        public bool HasKey(LocalSettingsType localSettingsType)
        {
            // Checks storage rather than the cache, so a value cached only from a default read
            // still reports false.
            return PlayerPrefs.HasKey(localSettingsType.ToString());
        }
    }
}
