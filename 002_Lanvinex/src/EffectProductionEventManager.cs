/*
 * Holds shake settings for one target object and turns production events into actions. Execute
 * runs a DOTween position shake on the target, and ExecuteSe parses a sound id and passes
 * sound-effect names to subscribers of OnSeEventAsObservable. The Set methods only store values,
 * which the next Shake call reads. A flag bit stops a second shake from starting while one is
 * still running.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UniRx;

/// <summary>
/// 演出イベントマネージャー
/// </summary>
public class EffectProductionEventManager
{
    /// <summary> 演出対象 </summary>
    public GameObject obj;

    /// <summary> シェイク強度 </summary>
    public float Strength { get; set; } = 1;

    /// <summary> シェイク時間 </summary>
    public float EndTime { get; set; } = 1;

    /// <summary> シェイク振動数 </summary>
    public int Vibrato { get; set; } = 20;

    /// <summary> シェイクのランダム度 </summary>
    public float Random { get; set; } = 90;

    public class Data
    {
        public float[] param;
        public bool fadeOut;
    }

    public Data ProductionData { get; set; } = new Data
    {
        param = new float[]
        {
            1, 1, 10, 90
        },
        fadeOut = true
    };

    /// <summary> イベントサブジェクト </summary>
    private Subject<string> onSoundEvent;

    [Flags]
    private enum Flag : int
    {
        None = 0,
        Bgm = 2,
        Se = 4,
        Voice = 8,
        Shake = 16,
    }

    private Flag EventFlag { get; set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public EffectProductionEventManager(GameObject obj)
    {
        this.obj = obj;
        EventFlag = Flag.None;
    }

    /// <summary>
    /// Seイベント通知
    /// </summary>
    public IObservable<string> OnSeEventAsObservable()
    {
        // The subject is created on the first call here, and ExecuteSe uses ?. on it, so
        // sound-effect events raised before anyone asks for this observable are dropped.
        return onSoundEvent ?? (onSoundEvent = new Subject<string>());
    }

    public void SetEndTime(float value)
    {
        this.EndTime = value;
    }

    public void SetStrength(float value)
    {
        this.Strength = value;
    }

    public void SetVibrato(int value)
    {
        this.Vibrato = value;
    }
    
    public void SetRandom(float value)
    {
        this.Random = value;
    }

    public void Execute(Constant.EffectProductionType effect)
    {
        switch (effect)
        {
            case Constant.EffectProductionType.Shake:
                this.Shake(this.obj);
                break;
        }
    }

    /// <summary>
    /// Se実行
    /// </summary>
    public void ExecuteSe(string id)
    {
        // The id is read as a type number and a name joined by an underscore. For example,
        // "3_attack" gives the int 3 cast to the sound type and the name "attack", and "3_a_b"
        // keeps only "a". Without an underscore, ids[1] throws IndexOutOfRangeException, and a
        // non-numeric prefix makes int.Parse throw.
        string[] ids = id.Split('_');
        Constant.EffectProductionSoundType effectType = (Constant.EffectProductionSoundType)int.Parse(ids[0]);
        string strId = ids[1];

        switch (effectType)
        {
            case Constant.EffectProductionSoundType.Bgm:
                break;

            case Constant.EffectProductionSoundType.Se:
                this.onSoundEvent?.OnNext(strId);
                break;

            case Constant.EffectProductionSoundType.Voice:
                break;
        }
    }

    /// <summary>
    /// 揺らす
    /// </summary>
    public void Shake(GameObject obj)
    {
        // The Shake bit stays set until the tween completes, so overlapping calls return at once
        // instead of stacking tweens.
        if ((this.EventFlag & Flag.Shake) == Flag.Shake)
        {
            return;
        }

        // The target is placed at a fixed position before the tween starts and again on
        // completion, so each shake begins and ends there.
        this.obj.transform.position = new Vector3(0, 34.5f, -200.0f);
        this.EventFlag |= Flag.Shake;

        obj.transform.DOShakePosition(EndTime, Strength, Vibrato,
            Random, false).OnComplete(() =>
            {
                this.obj.transform.position = new Vector3(0 ,34.5f, -200.0f);
                this.EventFlag &= ~Flag.Shake;
                
            });
    }
}
