/*
 * Plays, caches and mixes game audio through three child AudioSources (BGM, SE, VOICE), and drives
 * a sound settings panel with master and per-channel mute buttons. Clips are cached in keyed
 * dictionaries by the Load methods, from asset bundles through OtogiAssetBundleManager or from
 * Resources, and the Play methods look them up by the same keys. Initialize must run before
 * anything else, because it finds the sources, creates the saved-volume record and sets up the
 * voice cache. The mute buttons, ChangeSoundVolume and the slider handlers all share one
 * SaveVolume record, so toggling one path can change what another restores. Volumes are persisted
 * through LocalUserSettings by SaveVolumeSettings and LoadVolumeSettings.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi;
using Otogi.Settings;
using DG.Tweening;

namespace Albevio
{
    public class AudioManager : SingletonMonoBehaviour<AudioManager>
    {
        /// <summary>
        /// Holds the volumes to restore after a mute; a new instance starts with all three at 0.
        /// </summary>
        public class SaveVolume
        {
            public float BgmVolume;
            public float VoiceVolume;
            public float SEVolume;
        }
        /// <summary>
        /// Outer key is a caller-chosen group key, inner key is each clip's name inside the loaded
        /// bundle.
        /// </summary>
        private Dictionary<string, Dictionary<string, AudioClip>> generalVoiceClips;
        /// <summary>
        /// Shared by ChangeSoundVolume, MasterButtonAction and the three channel buttons as the
        /// place volumes are saved before muting.
        /// </summary>
        SaveVolume masterVolume;
        /// <summary>
        /// Set only by ChangeSoundVolume, so its zero call stores volumes just once until a
        /// non-zero call restores them.
        /// </summary>
        private bool isSoundVolumeMuted;
        /// <summary>
        /// Lets StopClip cancel the pending end-of-clip callback for a source started by
        /// WaitClipEnd.
        /// </summary>
        private readonly Dictionary<AudioSource, Coroutine> waitClipEndCoroutines = new Dictionary<AudioSource, Coroutine>();

        public GameObject Bg;
        public GameObject Panel;
        public GameObject MasterBtn;
        public GameObject BGMBtn;
        public GameObject SEBtn;
        public GameObject VoiceBtn;
        public GameObject SaveBtn;
        public Slider BGMSlider;
        public Slider SESlider;
        public Slider VoiceSlider;
        /// <summary>
        /// True means sound is on; MasterButtonAction flips it and swaps the master button sprite.
        /// </summary>
        private bool isOnMasterSwitch;

        private static Operation LoadingOperation { get; set; }
        public AudioSource Bgm { get; private set; }
        public AudioSource SE { get; private set; }
        public AudioSource Voice { get; private set; } 
        
        public IObservable<Unit> Initialize()
        {
            // Child objects named exactly "BGM", "SE" and "VOICE" must exist under this transform,
            // or GetComponent is called on null.
            Global.SetAudio();
            generalVoiceClips = new Dictionary<string, Dictionary<string, AudioClip>>();
            // 集約するならAudioSourceの複数込みになるはずなのでGameObjectを分ける必要がある
            Bgm = transform.Find("BGM").GetComponent<AudioSource>();
            SE = transform.Find("SE").GetComponent<AudioSource>();
            Voice = transform.Find("VOICE").GetComponent<AudioSource>();

            // All saved volumes start at 0, so restoring before anything is saved gives silence.
            masterVolume = new SaveVolume();
            
            Bgm.loop = true;

            isOnMasterSwitch = true;

            // Preloads the click sound into the Resources SE cache so PlaySE("click_02") works
            // right after startup.
            Global.AudioMng.LoadSEFromResources("click_02");
            
            // Finishes at once, since every step above is synchronous.
            return Observable.ReturnUnit();
        }

        /// <summary>
        /// Pulls panel, slider and button sprites from the "Config" group of
        /// Global.ResourceMng.Keep by keys "1" to "7"; the "_off" variants are swapped in later by
        /// the button and slider handlers. The "Fill Area/Fill" and "Handle Slide Area/Handle"
        /// paths must match the slider hierarchy.
        /// </summary>
        private void SetConfigImage()
        {
            Panel.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["1"];
            BGMSlider.transform.Find("Fill Area/Fill").GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["4"];
            SESlider.transform.Find("Fill Area/Fill").GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["4"];
            VoiceSlider.transform.Find("Fill Area/Fill").GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["4"];
            BGMSlider.transform.Find("Handle Slide Area/Handle").GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["5"];
            SESlider.transform.Find("Handle Slide Area/Handle").GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["5"];
            VoiceSlider.transform.Find("Handle Slide Area/Handle").GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["5"];

            MasterBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["2"];
            BGMBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3"];
            SEBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3"];
            VoiceBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3"];

            SaveBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["7"];
        }

        private bool HasClip(AudioClip clip)
        {
            // Returns true when the clip is null, and PlayBGM branches on that result.
            return (clip == null);
        }

        // NOTE: Persistentに拡張子なしを格納しているのでbg 010 m032などの文字列
        public IObservable<Unit> LoadBGM(string bgmName)
        {
            // Empty names and names already cached finish immediately without a load.
            if (string.IsNullOrEmpty(bgmName))
            {
                return Observable.ReturnUnit();
            }

            if (_bgmClips.ContainsKey(bgmName))
            {
                return Observable.ReturnUnit();
            }

            return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadGeneralBgm(bgmName)
                .Do(audioClip =>
                {
                    // Checked again after the load because two calls for the same name can both
                    // pass the first check before either load completes; the first clip stored
                    // wins.
                    if (!_bgmClips.ContainsKey(bgmName))
                    {
                        _bgmClips.Add(bgmName, audioClip);
                    }
                })
                .AsUnitObservable();
        }

        // 汎用SE用
        // 外部SEとして再生できない本体アセットバンドルにはいっている
        public IObservable<AudioClip> LoadClickSoundEffect(string key)
        {
            // The key only names the cache entry: the clip is always "Audio/click_02". It goes
            // into the asset-bundle SE cache, so PlaySE finds it there unless the Resources cache
            // holds the same key.
            if (!_seClipsFromAssetBundle.ContainsKey(key))
            {
                var clip = Resources.Load<AudioClip>("Audio/click_02");
                _seClipsFromAssetBundle.Add(key, clip);

                return Observable.Return(clip);
            }
            else
            {
                return Observable.Return(_seClipsFromAssetBundle[key]);
            }
        }

        // NOTE: Persistentに拡張子なしのし64b7e696d568ed46b6e5d4f33d73f477とべた書き文字列
        public IObservable<Unit> LoadSE(string assetBundleName, string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return Observable.ReturnUnit();
            }

            // Normalises the bundle name to lower case and strips the "sound/se/" prefix, so
            // "Sound/SE/abc" loads "abc". Replace removes every occurrence of the prefix, not only
            // the leading one. The key is used as given.
            assetBundleName = assetBundleName.ToLower();
            if (assetBundleName.StartsWith("sound/se/"))
            {
                assetBundleName = assetBundleName.Replace("sound/se/", "");
            }

            if (_seClipsFromAssetBundle.ContainsKey(key))
            {
                return Observable.ReturnUnit();
            }

            return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadSe(assetBundleName)
                .Do(audioClip =>
                {
                    if (!_seClipsFromAssetBundle.ContainsKey(key))
                    {
                        _seClipsFromAssetBundle.Add(key, audioClip);
                    }
                })
                .AsUnitObservable();
        }

        // 呼び出し元次第でhttpあるなしが決まるため同期メソッド使用できない
        public IObservable<AudioClip[]> LoadAudioClips(string assetBundleName)
        {
            // Passes straight through without caching; the caller receives every clip in the
            // bundle.
            return OtogiAssetBundleManager.Instance.LoadVoices(assetBundleName);
        }

        // Voiceはだいたい1ファイルなのでそのパターン用メソッドを用意(そうしないと配列から取りだしてkeyで登録の記述がいる)
        // NOTE: Persistentに拡張子なしのし64b7e696d568ed46b6e5d4f33d73f477とべた書き文字列
        public IObservable<Unit> LoadSingleVoice(string assetBundleName, string key)
        {
            // A null bundle name throws here. The cache is keyed by key, not by bundle name.
            assetBundleName = assetBundleName.ToLower();
            if (_voiceClips.ContainsKey(key))
            {
                return Observable.ReturnUnit();
            }

            return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadVoices(assetBundleName)
                .Do(audioClips =>
                {
                    // Bundles with several clips are logged but the first clip is still stored; an
                    // empty array makes First throw.
                    if (audioClips.Length != 1)
                    {
                        Debug.LogError($"support only one file. audioClips.Length={audioClips.Length}");
                    }

                    if (!_voiceClips.ContainsKey(key))
                    {
                        _voiceClips.Add(key, audioClips.First());
                    }
                })
                .AsUnitObservable();
        }

        public void UnloadSingleVoice(string key)
        {
            if (!_voiceClips.ContainsKey(key))
            {
                return;
            }

            _voiceClips.Remove(key);
        }

        public IObservable<Unit> LoadGeneralVoice(string assetBundleName, string key)
        {
            // A key already registered returns at once, even if its load is still running.
            if (generalVoiceClips.ContainsKey(key))
            {
                return Observable.ReturnUnit();
            }

            if (!OtogiAssetBundleManager.Instance.ExistsAssetBundle(assetBundleName))
            {
                Debug.LogError("not found " + assetBundleName);
                return Observable.ReturnUnit();
            }

            // The empty inner dictionary is registered before the load starts, so the key counts
            // as loaded from this point on, and play calls made before the load ends find no clip
            // names.
            generalVoiceClips.Add(key, new Dictionary<string, AudioClip>());
            return SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.LoadVoices(assetBundleName)
                .Do(audioClips =>
                {
                    foreach (var clip in audioClips)
                    {
                        // Clips are keyed by their asset name; a repeated name keeps the first
                        // clip.
                        if (!generalVoiceClips[key].ContainsKey(clip.name))
                        {
                            generalVoiceClips[key].Add(clip.name, clip);
                        }
                    }
                })
                .AsUnitObservable();
        }

        public void UnloadGeneralVoice(string key)
        {
            if (!generalVoiceClips.ContainsKey(key))
            {
                return;
            }

            generalVoiceClips[key].Clear();
            generalVoiceClips.Remove(key);
        }

        public void UnloadAllGeneralVoice()
        {
            foreach (Dictionary<string, AudioClip> dic in generalVoiceClips.Values)
            {
                dic.Clear();
            }
            generalVoiceClips.Clear();
        }

        /// <summary>
        /// Stops each source and drops its clip first so no source keeps playing a clip whose cache
        /// entry is removed. The Resources SE cache is kept, so the preloaded click sound still
        /// plays afterwards.
        /// </summary>
        public void UnloadAllResources()
        {
            // 再生を止めて参照を切る
            SE.Stop();
            SE.clip = null;
            Bgm.Stop();
            Bgm.clip = null;
            Voice.Stop();
            Voice.clip = null;

            UnloadAllGeneralVoice();

            _bgmClips.Clear();
            _seClipsFromAssetBundle.Clear();
            _voiceClips.Clear();
        }

        /// <summary>
        /// Resources.Load returns null when "Audio/"+key is absent; that null is cached and PlaySE
        /// then logs the key as missing.
        /// </summary>
        public void LoadSEFromResources(string key)
        {
            if (!_seClipsFromAResource.ContainsKey(key))
            {
                _seClipsFromAResource.Add(key, Resources.Load<AudioClip>("Audio/" + key));
            }
        }

        public void LoadVoiceFromResources(string key)
        {
            if (!_voiceClips.ContainsKey(key))
            {
                _voiceClips.Add(key, Resources.Load<AudioClip>("Audio/" + key));
            }
        }

        public void PlayBGM(string key)
        {
            // This branch runs when Bgm has no clip. A missing key is logged, and SetClipAndPlay
            // then ignores the null clip, so nothing plays.
            if (HasClip(Bgm.clip))
            {
                Bgm.loop = true;

                var clip = _bgmClips.ContainsKey(key) ? _bgmClips[key] : null;
                if (clip == null)
                {
                    Debug.LogError("PlayBGM: key not found. key=" + key);
                }

                Global.AudioMng.SetBgmClipAndPlay(clip);
            }
            else if (Bgm.clip.name != key)
            {
                Bgm.loop = true;

                var clip = _bgmClips.ContainsKey(key) ? _bgmClips[key] : null;
                if (clip == null)
                {
                    Debug.LogError("PlayBGM: key not found. key=" + key);
                }

                if (clip != null)
                {
                    if (clip != Global.AudioMng.Bgm.clip)
                    {
                        // Stops the current track before switching; SetClipAndPlay assigns and
                        // plays the new clip, which loops because loop was set above.
                        Bgm.Stop();
                        Global.AudioMng.SetBgmClipAndPlay(clip);
                    }
                }
            }
        }

        public void StopBGM()
        {
            Bgm?.Stop();
            Bgm.clip = null;
        }

        // NOTE: 解放するだけで未使用の再生はしない
        public void UnloadBGM(string key)
        {
            if (_bgmClips.ContainsKey(key))
            {
                _bgmClips.Remove(key);
            }
        }

        public void PlaySE(string key)
        {
            // A muted channel returns before any lookup, so missing keys are not logged while SE
            // is at 0.
            if (SE.volume <= 0)
            {
                return;
            }

            AudioClip clip;
            // The Resources cache is searched first, so a key present in both caches plays the
            // Resources clip.
            if (!_seClipsFromAResource.TryGetValue(key, out clip))
            {
                _seClipsFromAssetBundle.TryGetValue(key, out clip);
            }

            if (clip == null)
            {
                Debug.LogError("not key found. key=" + key);
                return;
            }

            SE.clip = clip;
            SE.Stop();
            // A scale of 1 leaves loudness to SE.volume alone.
            SE.PlayOneShot(SE.clip , 1f); //ADX SEのボリューム設定平坦化
        }

        public void PlayVoice(string key)
        {
            // Looks only in the single-voice cache, which is filled by LoadSingleVoice and
            // LoadVoiceFromResources.
            if(Voice.volume <= 0)
            {
                return;
            }
            
            if (!_voiceClips.ContainsKey(key))
            {
                Debug.LogError("not key found. key=" + key);
                return;
            }

            Voice.clip = _voiceClips[key];
            Voice.Stop();
            Voice.Play();
        }

        public void StopVoice()
        {
            Voice?.Stop();
        }

        public void PlayGeneralVoice(string key, string name)
        {
            // Lookup failures are logged even while the voice channel is muted, because the volume
            // check comes after them.
            if (string.IsNullOrEmpty(key) ||
                !generalVoiceClips.ContainsKey(key) || !generalVoiceClips[key].ContainsKey(name))
            {
                Debug.LogError("not found id=" + key + ", name=" + name);
                return;
            }

            if (Voice.volume <= 0)
            {
                return;
            }
            
            Voice.clip = generalVoiceClips[key][name];
            Voice.Stop();
            // The one-shot scale is the slider's value, applied on top of Voice.volume: with
            // Voice.volume 0.8 and the slider at 0.5 the clip plays at 0.4.
            Voice.PlayOneShot(Voice.clip , VoiceSlider.value); //ADX SEのボリューム設定平坦化  
        }

        /// <summary>
        /// Plays the first name in the array that exists in the group, so later names act as
        /// fallbacks. If none match, nothing plays and nothing is logged.
        /// </summary>
        public void PlayFailSafeGeneralVoice(string key, string[] names)
        {
            if (string.IsNullOrEmpty(key) || !generalVoiceClips.ContainsKey(key))
            {
                Debug.LogError("not found id=" + key);
                return;
            }

            if (Voice.volume <= 0)
            {
                return;
            }
            
            for (var i = 0; i < names.Length; i++)
            {
                if (!generalVoiceClips[key].ContainsKey(names[i]))
                {
                    continue;
                }
                Voice.clip = generalVoiceClips[key][names[i]];
                Voice.Stop();
                Voice.PlayOneShot(Voice.clip , VoiceSlider.value); //ADX SEのボリューム設定平坦化  
                return;
            }
        }

        public void PlayGeneralVoice(AudioClip clip)
        {
            if (Voice.volume <= 0)
            {
                return;
            }

            Voice.clip = clip;
            Voice.Stop();
            Voice.PlayOneShot(Voice.clip , VoiceSlider.value); //ADX SEのボリューム設定平坦化  
        }

        /// <summary>
        /// The id must already be loaded; indexing an unknown id throws instead of returning.
        /// </summary>
        public void PlayGeneralVoiceThrottled(string id, string name)
        {
            if (!generalVoiceClips[id].ContainsKey(name))
            {
                return;
            }

            var clip = generalVoiceClips[id][name];
            // Skips a restart only when the same clip is still current and playing, so repeated
            // taps do not stack the same line.
            if (clip == Voice.clip && Voice.isPlaying)
            {
                return;
            }

            PlayGeneralVoice(clip);
        }

        public void PlayGeneralVoiceThrottled(AudioClip clip)
        {
            if (clip == Voice.clip && Voice.isPlaying)
            {
                return;
            }

            PlayGeneralVoice(clip);
        }

        private bool SetBgmClipAndPlay(AudioClip clip)
        {
            return SetClipAndPlay(Bgm, clip);
        }

        private bool SetSeClipAndPlay(AudioClip clip)
        {
            // Returns false without playing when SE is muted, which PlaySE handles by checking
            // volume before its lookup.
            if (SE.volume == 0)
            {
                return false;
            }

            return SetClipAndPlay(SE, clip);
        }

        private bool SetClipAndPlay(AudioSource audioSource, AudioClip clip)
        {
            // A null clip leaves the source untouched and reports false.
            if (clip == null)
            {
                return false;
            }
            audioSource.clip = clip;
            audioSource.Play();
            return true;
        }

        /// <summary>
        /// Zero mutes every channel, saving the current volumes only on the first zero so a
        /// repeated zero does not overwrite them with zeros. Any non-zero value while muted
        /// restores the saved volumes rather than applying that value. Example: BGM 0.7, then 0
        /// gives saved 0.7 and BGM 0, then 0 again keeps 0.7, then 0.5 restores BGM to 0.7. A
        /// non-zero value when not muted does nothing.
        /// </summary>
        public void ChangeSoundVolume(float volume)
        { 
            if (volume == 0)
            {
                //リセットする為にvolumeを保管
                if (!isSoundVolumeMuted)
                {
                    masterVolume.BgmVolume = Bgm.volume;
                    masterVolume.SEVolume = SE.volume;
                    masterVolume.VoiceVolume = Voice.volume;
                }
                isSoundVolumeMuted = true;

                Bgm.volume = volume;
                SE.volume = volume;
                Voice.volume = volume;
                return;
            }
            else if (isSoundVolumeMuted)
            {
                Bgm.volume = masterVolume.BgmVolume;
                SE.volume = masterVolume.SEVolume;
                Voice.volume = masterVolume.VoiceVolume;
                isSoundVolumeMuted = false;
            }
        }
        public void OpenSoundConfig()
        {
            Bg.SetActive(true);
            Panel.SetActive(true);
            Global.TwnMng.PopOpen(Panel.transform);
        }

        public void MasterButtonAction()
        {
            // Saving then zeroing both the sources and the sliders keeps panel and audio in step;
            // the off branch restores both from the same record.
            if (isOnMasterSwitch)
            {
                //リセットする為にvolumeを保管
                masterVolume.BgmVolume = Bgm.volume;
                masterVolume.SEVolume = SE.volume;
                masterVolume.VoiceVolume = Voice.volume;

                //volumeを0に設定
                Bgm.volume = 0f;
                SE.volume = 0f;
                Voice.volume = 0f;
                BGMSlider.value = 0f;
                SESlider.value = 0f;
                VoiceSlider.value = 0f;

                isOnMasterSwitch = false;
                MasterBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["2_off"];
            }
            else
            {
                //保管していたvolumeをセット
                Bgm.volume = masterVolume.BgmVolume;
                SE.volume = masterVolume.SEVolume;
                Voice.volume = masterVolume.VoiceVolume;
                BGMSlider.value = masterVolume.BgmVolume;
                SESlider.value = masterVolume.SEVolume;
                VoiceSlider.value = masterVolume.VoiceVolume;

                isOnMasterSwitch = true;
                MasterBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["2"];
            }

        }

        public void BGMButtonAction()
        {
            // A channel at 0 is restored from masterVolume, which holds 0 if it was never saved,
            // for example when the stored settings loaded it as 0; the press then leaves it
            // silent.
            if (Bgm.volume == 0f)
            {
                Bgm.volume = masterVolume.BgmVolume;
                BGMSlider.value = masterVolume.BgmVolume;
                return;
            }
            else
            {
                //リセットする為にvolumeを保管
                masterVolume.BgmVolume = Bgm.volume;
                Bgm.volume = 0f;
                BGMSlider.value = 0f;
            }
        }

        public void SEButtonAction()
        {
            // Same toggle as BGMButtonAction, for the SE channel.
            if (SE.volume == 0f)
            {
                SE.volume = masterVolume.SEVolume;
                SESlider.value = masterVolume.SEVolume;
                return;
            }
            else
            {
                //リセットする為にvolumeを保管
                masterVolume.SEVolume = SE.volume;
                SE.volume = 0f;
                SESlider.value = 0f;
            }
        }

        public void VoiceButtonAction()
        {
            // Same toggle as BGMButtonAction, for the voice channel.
            if (Voice.volume == 0f)
            {
                Voice.volume = masterVolume.VoiceVolume;
                VoiceSlider.value = masterVolume.VoiceVolume;
                return;
            }
            else
            {
                //リセットする為にvolumeを保管
                masterVolume.VoiceVolume = Voice.volume;
                Voice.volume = 0f;
                VoiceSlider.value = 0f;
            }
        }

        public void SaveVolumeSettings()
        {
            // Stores the sources' current volumes, so saving while muted persists zeros.
            Observable.Defer(() =>
            {
                var obj = new SoundVolumeSettings
                {
                    Bgm = this.Bgm.volume,
                    SE = this.SE.volume,
                    Voice = this.Voice.volume
                };
                LocalUserSettings.Instance.Set(LocalSettingsType.SoundVolume, obj);
                return Observable.ReturnUnit();
            }).ObserveOnMainThread().Subscribe();
        }

        public void BGMValueChangeCheck(float value)
        {
            // Zero shows the "3_off" sprite, any other value shows "3".
            if (value == 0f)
            {
                BGMBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3_off"];
            }
            else
            {
                BGMBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3"];
            }
        }

        public void SEValueChangeCheck(float value)
        {
            if (value == 0f)
            {
                SEBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3_off"];
            }
            else
            {
                SEBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3"];
            }
        }

        public void VoiceValueChangeCheck(float value)
        {
            if (value == 0f)
            {
                VoiceBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3_off"];
            }
            else
            {
                VoiceBtn.GetComponent<Image>().sprite = Global.ResourceMng.Keep["Config"]["3"];
            }
        }

        //コルーチンで止まるまで待機
        public void WaitClipEnd(AudioSource audioSource, Action complete)
        {
            // A new wait on the same source replaces the stored coroutine entry.
            waitClipEndCoroutines[audioSource] = StartCoroutine(WaitClipEndCoroutine(audioSource, complete));
        }

        public void StopClip(AudioSource audioSource)
        {
            // Only a playing source is stopped; when StopClip stops it, the pending wait is
            // cancelled first so complete is not invoked.
            if (audioSource.isPlaying == false)
            {
                return;
            }
            Coroutine waitCoroutine;
            if (waitClipEndCoroutines.TryGetValue(audioSource, out waitCoroutine) && waitCoroutine != null)
            {
                StopCoroutine(waitCoroutine);
                waitClipEndCoroutines.Remove(audioSource);
            }
            audioSource.Stop();
        }

        private IEnumerator WaitClipEndCoroutine(AudioSource audioSource, Action complete)
        {
            // The source must have a clip. Its length is read once, and scaled frame time is added
            // up until it passes that length, so a 2.5 s clip at 60 fps finishes after about 150
            // frames, and Time.timeScale stretches or shortens the wait.
            var length = audioSource.clip.length;
            var timer = 0f;
            while (timer < length)
            {
                timer += Time.deltaTime;
                yield return null;
            }
            complete();
        }

        public void SetBgmVolume(float volume)
        {
            Bgm.volume = volume;
        }

        public void SetSeVolume(float volume)
        {
            SE.volume = volume;
        }

        public void SetVoiceVolume(float volume)
        {
            Voice.volume = volume;
        }

        public void LoadVolumeSettings()
        {
            Observable.Defer(() =>
            {
                // When nothing is stored yet, the defaults BGM 0.7, SE 0.7 and voice 1 are written
                // back first, so later loads read the same values.
                var volumeSettings = LocalUserSettings.Instance.Get<SoundVolumeSettings>(LocalSettingsType.SoundVolume);
                if (volumeSettings == null)
                {
                    volumeSettings = new SoundVolumeSettings
                    {
                        Bgm = 0.7f,
                        SE = 0.7f,
                        Voice = 1f
                    };
                    LocalUserSettings.Instance.Set(LocalSettingsType.SoundVolume, volumeSettings);
                }

                this.Bgm.volume = volumeSettings.Bgm;
                this.SE.volume = volumeSettings.SE;
                this.Voice.volume = volumeSettings.Voice;
                return Observable.ReturnUnit();
            }).ObserveOnMainThread().SubscribeOnMainThread().Subscribe();
        }

        /// <summary>
        /// Copies the current SE volume onto every AudioSource under obj, including inactive ones,
        /// so sounds played outside this manager follow the SE setting.
        /// </summary>
        public void ApplySEVolume(GameObject obj)
        {
            var audioSourceArray = obj.GetComponentsInChildren<AudioSource>(true);
            for (int i = 0; i < audioSourceArray.Length; i++)
            {
                audioSourceArray[i].volume = SE.volume;
            }
        }

        //ホーム画面用セリフ再生
        public void PlayHomeVoice(string charaId , int? voiceIndex)
        {
            //UR衣装
            if (charaId == "0")
            {
                // Id "0" is mapped to the "9999" voice set.
                charaId = "9999";
            }
            // The same string is used as both bundle name and group key for LoadGeneralVoice.
            var id = "sound/voice/home/voice_home_" + charaId;
            LoadGeneralVoice(id, id).Select(_ =>
            {
                // A null index, or one of 7 or more, is replaced by a random index from 0 to 6;
                // for example, 9 becomes a random line. If the bundle was not found,
                // PlayGeneralVoice then logs that the id is missing.
                if (voiceIndex == null || voiceIndex.Value >= homeVoiceVariation.Length)
                {
                    voiceIndex = UnityEngine.Random.Range(0, homeVoiceVariation.Length);
                }
                PlayGeneralVoice(id,homeVoiceVariation[voiceIndex.Value]);
                return Observable.ReturnUnit();
            }).Subscribe();
        }
        
        /// <summary>
        /// Keyed by the name given to LoadBGM.
        /// </summary>
        private Dictionary<string, AudioClip> _bgmClips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Filled by LoadSE and LoadClickSoundEffect; PlaySE searches it second.
        /// </summary>
        private Dictionary<string, AudioClip> _seClipsFromAssetBundle = new Dictionary<string, AudioClip>();
        /// <summary>
        /// Filled by LoadSEFromResources; PlaySE searches it first, and UnloadAllResources leaves
        /// it intact.
        /// </summary>
        private Dictionary<string, AudioClip> _seClipsFromAResource = new Dictionary<string, AudioClip>();
        private Dictionary<string, AudioClip> _voiceClips = new Dictionary<string, AudioClip>();
        /// <summary>
        /// PlayHomeVoice picks from these 7 clip names by index.
        /// </summary>
        private readonly string[] homeVoiceVariation =
        {
            "homeclick1",
            "homeclick2",
            "homeclick3",
            "title",
            "favorite",
            "home1",
            "home2",
        };
    }
}
