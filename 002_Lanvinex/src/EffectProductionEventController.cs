using UnityEngine;
using System;


public class EffectProductionEventController : MonoBehaviour
{
    [SerializeField] private GameObject includedSpine;

    /// <summary> コールバック </summary>
    public Action<int> Callback { get; set; }

    /// <summary> コールバック </summary>
    public Action<string> SoundCallBack { get; set; }

    /// <summary> コールバック </summary>
    public Action<float> EndTimeCallBack { get; set; }

    /// <summary> コールバック </summary>
    public Action<float> StrengthCallBack { get; set; }

    /// <summary> コールバック </summary>
    public Action<int> VibratoCallBack { get; set; }

    /// <summary> コールバック </summary>
    public Action<float> RandomCallBack { get; set; }

    /// <summary> スピンコールバック</summary>
    public Action<float> SpineFadeInCallBack { get; set; }

    /// <summary> スピンコールバック </summary>
    public Action<float> SpineFadeOutCallBack { get; set; }

    /// <summary> カスタムイベントのコールバック </summary>
    public Action<string> CustomEventCallBack { get; set; }

    /// <summary> スパインプロパティ </summary>
    public GameObject IncludedSpine
    {
        get
        {
            return includedSpine;
        }
    }


    /// <summary>
    /// 終了時間の設定
    /// </summary>
    public void SetEndTime(float time)
    {
        if(EndTimeCallBack != null)
        {
            EndTimeCallBack(time);
        }
    }

    /// <summary>
    /// 振り幅の設定
    /// </summary>
    public void SetStrength(float strength = 1f)
    {
        if (this.StrengthCallBack != null)
        {
            StrengthCallBack(strength);
        }
    }

    /// <summary>
    /// 振動数の設定
    /// </summary>
    public void SetVibrato(int vibrato = 10)
    {
        if(this.VibratoCallBack != null)
        {
            VibratoCallBack(vibrato);
        }
    }

    /// <summary>
    /// ランダム度の設定
    /// </summary>
    public void SetRandom(float random = 90f)
    {
        if (this.RandomCallBack != null)
        {
            RandomCallBack(random);
        }
    }

    /// <summary>
    /// アニメーションイベント => CALL
    /// </summary>
    public void FireTrigger(int effect)
    {
        if (Callback != null)
        {
            Callback(effect);
        }
    }

    /// <summary>
    /// アニメーションイベント => CALL
    /// </summary>
    public void FireSoundTrigger(string soundId)
    {
        if(this.SoundCallBack != null)
        {
            SoundCallBack(soundId);
        }
    }

    /// <summary>
    /// フェードインイベント => Call
    /// </summary>
    public void FireSpineFadeIn(float time)
    {
        if(SpineFadeInCallBack != null)
        {
            SpineFadeInCallBack(time);
        }
    }

    /// <summary>
    /// フェードアウトイベント => Call
    /// </summary>
    public void FireSpineFadeOut(float time)
    {
        if (SpineFadeOutCallBack != null)
        {
            SpineFadeOutCallBack(time);
        }
    }

    /// <summary>
    /// カスタムイベント(文字列) => Call
    /// </summary>
    public void FireCustomEvent(string arguments)
    {
        if (CustomEventCallBack != null)
        {
            CustomEventCallBack(arguments);
        }
    }
}
