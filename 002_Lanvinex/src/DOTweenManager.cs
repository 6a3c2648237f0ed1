/*
 * Wraps common DOTween UI animations (anchored moves, alpha fades, fill gauges, number count-ups,
 * scale pops and looping pulses) behind a singleton component that is created on first use and
 * kept across scene loads, and adds a small AES helper for byte arrays. Each animation method
 * looks up the RectTransform, Image or Text on the given GameObject inside the tween getters and
 * setters, so that component must stay on the object for the whole tween. Methods either run a
 * callback on completion or return a Sequence that callers can chain or join. The observable
 * PopClose joins the Alpha sequences into one. EncryptionManager is separate and keeps one
 * configured AesManaged that every call shares.
 */
using System;
using DG.Tweening;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

/// <summary>
/// コンポーネントとして付けないスクリプト
/// </summary>
public class DOTweenManager : MonoBehaviour
{
    /// <summary>
    /// Cancel walks this list, so callers must assign it through Seq before calling Cancel.
    /// </summary>
    private List<Sequence> sequences;

    public List<Sequence> Seq
    {
        get { return sequences; }
        set { sequences = value; }
    }

    private static DOTweenManager _instance;

    /// <summary>
    /// Creates a new GameObject named "DOTween" with this component on first access, and again
    /// after the previous instance was destroyed, because Unity's overloaded null check treats a
    /// destroyed object as null. AddComponent runs Awake at once, so the object is already marked
    /// to survive scene loads when it is returned.
    /// </summary>
    public static DOTweenManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject obj = new GameObject("DOTween");
                _instance = obj.AddComponent<DOTweenManager>();
            }

            return _instance;
        }
    }
    
    void Awake()
    {
        // Without this, the singleton would be destroyed on a scene change and the getter would
        // build a fresh object after each load.
        DontDestroyOnLoad(this.gameObject);
    }

    /// <summary>
    /// 対象オブジェクトを指定した位置に移動する
    /// </summary>
    /// <param name="obj">対象オブジェクト</param>
    /// <param name="to">移動場所</param>
    /// <param name="time">アニメーション時間</param>
    /// <param name="ac">アクション</param>
    public void Move(GameObject obj, Vector2 to, float time, System.Action ac)
    {
        // Tweens the anchoredPosition to the target after a fixed 0.2s delay. The RectTransform is
        // fetched on every get and set, and ac is invoked directly on completion, so it must not
        // be null.
        DOTween.To(() => obj.GetComponent<RectTransform>().anchoredPosition, x => obj.GetComponent<RectTransform>().anchoredPosition = x, to, time)
            .SetDelay(0.2f)
            .OnComplete(() => {
                ac();
            });
    }

    /// <summary>
    /// 透過アニメーションをつける
    /// </summary>
    /// <param name="obj">対象のオブジェクト</param>
    /// <param name="alpha">透過数値(0~1)</param>
    /// <param name="time">アニメーション時間</param>
    /// <param name="ac">アクション</param>
    /// <returns></returns>
    public Sequence Alpha(GameObject obj, float alpha, float time, System.Action ac)
    {
        // Wraps the single alpha tween in a Sequence so callers such as the observable PopClose
        // can Join it. Only the alpha of the Image color is tweened.
        Sequence sequence = DOTween.Sequence();

        sequence.Append(DOTween
            .ToAlpha(() => obj.GetComponent<Image>().color, color => obj.GetComponent<Image>().color = color, alpha, time)
            .OnComplete(() => {
                ac();
            }));

        return sequence;
    }

    /// <summary>
    /// モーダルの柔軟な動きをつける
    /// </summary>
    /// <param name="obj">対象のオブジェクト</param>
    /// <param name="onVec">アクティブTrue時の動き</param>
    /// <param name="offVec">アクティブFalse時の動き</param>
    /// <param name="time">アニメーション時間</param>
    public void FlexMove(GameObject obj, Vector2 onVec, Vector2 offVec, float time)
    {
        // If the panel is inactive, it is activated first so the slide to onVec is visible. If it
        // is active, it slides to offVec and is deactivated only once the move finishes. Both
        // paths inherit Move's 0.2s delay.
        if (!obj.activeSelf)
        {
            obj.SetActive(true);

            this.Move(obj, onVec, time, () =>
            {

            });
        }
        else
        {
            this.Move(obj, offVec, time, () =>
            {
                obj.SetActive(false);
            });
        }
    }

    /// <summary>
    /// ゲージ増減時の動き
    /// </summary>
    /// <param name="obj">対象オブジェクト</param>
    /// <param name="value">値</param>
    /// <param name="time">時間</param>
    /// <param name="ac">アクション</param>
    public void FillAmout(GameObject obj, float value, float time, System.Action ac)
    {
        // Tweens the Image's fillAmount, which a filled Image reads as 0 to 1, toward value, then
        // calls ac.
        DOTween.To(() => obj.GetComponent<Image>().fillAmount, x => obj.GetComponent<Image>().fillAmount = x, value, time)
            .OnComplete(() => {
                ac();
            });
    }

    /// <summary>
    /// ゲージがレベルアップする動きをつける
    /// </summary>
    /// <param name="obj">対象オブジェクト</param>
    /// <param name="lvUp">レベル上昇回数</param>
    /// <param name="endValue">終わりの値</param>
    /// <param name="time">時間</param>
    /// <param name="lvUpAc">Lv変わる時のアクション(1回上がる時のアクション)</param>
    /// <param name="endAc">終わりの時のアクション</param>
    /// <returns></returns>
    public Sequence LvUpGage(GameObject obj, int lvUp, float endValue, float time, System.Action lvUpAc, System.Action endAc)
    {
        // Builds a gauge that wraps once per level gained. For lvUp=2, endValue=0.3, time=1: it
        // fills to 1 in 0.5s, resets to 0 and calls lvUpAc, does this a second time, then fills to
        // 0.3 over 1s and calls endAc, 2s in total. With lvUp of 0 or less, only the final tween
        // runs.
        Sequence seq = DOTween.Sequence();

        for (int i = 0; i < lvUp; i++)
        {
            seq.Append(DOTween.To(() => obj.GetComponent<Image>().fillAmount, x => obj.GetComponent<Image>().fillAmount = x, 1, 0.5f)
            .OnComplete(() => {
                // Setting fillAmount to 0 before lvUpAc shows the gauge emptied at each level
                // boundary.
                obj.GetComponent<Image>().fillAmount = 0;
                lvUpAc();
            }));
        }

        seq.Append(DOTween.To(() => obj.GetComponent<Image>().fillAmount, x => obj.GetComponent<Image>().fillAmount = x, endValue, time)
            .OnComplete(() => {
                endAc();
            }));

        return seq;
    }

    /// <summary>
    /// アニメーションを全てキャンセルする(現在の値に設定される)
    /// </summary>
    public void Cancel()
    {
        // Select is lazy, so ToList is what forces Complete to run on each stored sequence.
        // Complete jumps each one to its end values and fires its callbacks. Seq must be assigned
        // first, because a null list makes this throw.
        this.sequences.Select(data => {
            data.Complete();
            return data;
        }).ToList();
    }

    /// <summary>
    /// テキストの数字をカウントアップする
    /// </summary>
    /// <param name="obj">対象オブジェクト</param>
    /// <param name="endValue">終わりの値</param>
    /// <param name="time">時間</param>
    /// <returns></returns>
    public Sequence Number(GameObject obj, long endValue, float time)
    {
        Sequence seq = DOTween.Sequence();
        // The start number comes from the current label text, so the label must hold a plain
        // integer. long.Parse throws on empty text or on formatted text such as "1,000".
        long startValue = long.Parse(obj.GetComponent<Text>().text);

        // The getter always returns the captured start value and the setter only writes text, so
        // the label counts from startValue to endValue and shows each intermediate long.
        seq.Append(DOTween.To(() => startValue, x => obj.GetComponent<Text>().text = x.ToString(), endValue, time));
        return seq;
    }

    /// <summary>
    /// テキストの数字をカウントアップする(コンマ付き)
    /// </summary>
    /// <param name="obj">対象オブジェクト</param>
    /// <param name="previousValue"></param>
    /// <param name="endValue">終わりの値</param>
    /// <param name="time">時間</param>
    public Sequence NumberWithComma(GameObject obj, long previousValue, long endValue, float time)
    {
        Sequence seq = DOTween.Sequence();

        // Starts from the caller's previousValue instead of parsing, so the label may already
        // contain separators. "N0" adds the culture's group separator and no decimals, so 1234567
        // becomes "1,234,567" under an English culture.
        seq.Append(DOTween.To(() => previousValue, x => obj.GetComponent<Text>().text = x.ToString("N0"), endValue, time));
        return seq;
    }

    /// <summary>
    /// スケールを動かす
    /// </summary>
    /// <param name="obj">対象オブジェクト</param>
    /// <param name="vec">動かすスケール</param>
    /// <param name="time">アニメーション時間</param>
    /// <param name="ac">アクション</param>
    public void Scale(GameObject obj, Vector3 vec, float time, System.Action ac)
    {
        // OutBack overshoots the target scale slightly before settling, which gives a springy pop.
        obj.transform.DOScale(vec, time)
            .SetEase(Ease.OutBack)
            .OnComplete(() => {
                ac();
            });
    }

    /// <summary>
    /// 座標を変える
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="vec"></param>
    /// <param name="time"></param>
    /// <param name="ac"></param>
    public void Position(GameObject obj, Vector3 vec, float time, System.Action ac)
    {
        // Moves in local space relative to the parent, unlike Move, which uses anchoredPosition,
        // and uses the same overshooting ease.
        obj.transform.DOLocalMove(vec, time)
            .SetEase(Ease.OutBack)
            .OnComplete(() => {
                ac();
            });
    }

    /// <summary>
    /// フェードイン
    /// </summary>
    /// <param name="obj">対象のオブジェクト</param>
    /// <param name="onComplete">完了時のアクション</param>
    public void FadeIn(GameObject obj, System.Action onComplete)
    {
        // Sets the RGB to white and the alpha to 0 before the 0.25s fade in, so any earlier tint
        // on the Image is lost.
        obj.GetComponent<Image>().color = new Color(1, 1, 1, 0);

        DOTween.ToAlpha(() => obj.GetComponent<Image>().color, color => obj.GetComponent<Image>().color = color, 1, 0.25f)
            .OnComplete(() => {
                onComplete();
            });
    }

    /// <summary>
    /// フェードアウト
    /// </summary>
    /// <param name="obj">対象のオブジェクト</param>
    /// <param name="onComplete">完了時のアクション</param>
    public void FadeOut(GameObject obj, System.Action onComplete)
    {
        // Sets the Image to fully opaque white first, so the 0.25s fade always starts from alpha 1
        // whatever the previous state.
        obj.GetComponent<Image>().color = new Color(1, 1, 1, 1);

        DOTween.ToAlpha(() => obj.GetComponent<Image>().color, color => obj.GetComponent<Image>().color = color, 0, 0.25f)
            .OnComplete(() => {
                onComplete();
            });
    }

    /// <summary>
    /// ポップしながら開く(ダイアログ、メッセージボックス用)
    /// </summary>
    /// <param name="tF"></param>
    public void PopOpen(Transform tF)
    {
        // GetComponentsInChildren includes the root's own Image and skips inactive children. Each
        // Image found is made transparent and faded to full alpha alongside the scale-up.
        foreach (Image image in tF.GetComponentsInChildren<Image>())
        {
            image.color = new Color(image.color.r, image.color.g, image.color.b, 0);
            Alpha(image.gameObject, 1, 0.25f, () => {
            });
        }

        // The scale starts at zero and grows to 1 over 0.25s with OutBack, so the dialog pops
        // slightly past full size before settling.
        tF.localScale = new Vector3(0, 0, 0);
        tF.DOScale(new Vector3(1, 1, 1), 0.25f).SetEase(Ease.OutBack).OnComplete(() => {
        });
    }

    /// <summary>
    /// ポップしながら閉める(ダイアログ、メッセージボックス用)
    /// </summary>
    /// <param name="tF"></param>
    /// <param name="onComplete"></param>
    public void PopClose(Transform tF, System.Action onComplete)
    {
        foreach (Image image in tF.GetComponentsInChildren<Image>())
        {
            // Does the reverse of PopOpen. The images are forced opaque and faded to 0 while the
            // transform shrinks from 1 to 0 with InBack, pulling back slightly before collapsing.
            // onComplete hangs on the scale tween, and both tweens last 0.25s.
            image.color = new Color(image.color.r, image.color.g, image.color.b, 1);
            Alpha(image.gameObject, 0, 0.25f, () => {
            });
        }

        tF.localScale = new Vector3(1, 1, 1);
        tF.DOScale(new Vector3(0, 0, 0), 0.25f).SetEase(Ease.InBack).OnComplete(() => {
            onComplete();
        });
    }

    /// <summary>
    /// ゆっくり回転する
    /// </summary>
    /// <param name="obj"></param>
    public void Rotate(GameObject obj)
    {
        // FastBeyond360 makes the full 360-degree turn around Y actually spin, instead of being
        // treated as no rotation.
        obj.GetComponent<RectTransform>().
            DORotate(new Vector3(0, 360, 0), 0.5f, RotateMode.FastBeyond360);
    }

    /// <summary>
    /// 何かを倒した時の表情演出
    /// </summary>
    /// <param name="obj"></param>
    public void EpisodeBtnExpression(GameObject obj)
    {
        // The first tween runs 1.5/0.75 = 2s to 1.1x and yoyo-loops without end after a 0.5s
        // delay. The OnComplete tween is set for 1.5/1.5 = 1s back to 1x.
        obj.GetComponent<RectTransform>().DOScale(new Vector3(1.1f, 1.1f, 1.1f), (1.5f) / 0.75f).SetEase(Ease.OutBounce).OnComplete(() => {
            obj.GetComponent<RectTransform>().DOScale(new Vector3(1.0f, 1.0f, 1.0f), (1.5f) / 1.5f).SetEase(Ease.InSine);
        }).SetLoops(-1, LoopType.Yoyo).SetDelay(0.5f);
    }

    /// <summary>
    /// 何かを倒した時の表情演出
    /// </summary>
    /// <param name="obj"></param>
    public void CharaExpression(GameObject obj)
    {
        // A gentler pulse: 1.5/0.375 = 4s to 1.03x, yoyo-looping without end after 0.5s. The
        // OnComplete tween is set for 1.5/0.5 = 3s back to 1x.
        obj.GetComponent<RectTransform>().DOScale(new Vector3(1.03f, 1.03f, 1.03f), (1.5f) / 0.375f).SetEase(Ease.OutSine).OnComplete(() => {
            obj.GetComponent<RectTransform>().DOScale(new Vector3(1.0f, 1.0f, 1.0f), (1.5f) / 0.5f).SetEase(Ease.OutSine);
        }).SetLoops(-1, LoopType.Yoyo).SetDelay(0.5f);
    }

    /// <summary>
    /// ポップしながら閉める(UniRx)
    /// </summary>
    /// <param name="tF"></param>
    public IObservable<Unit> PopClose(Transform tF)
    {
        // Observable.Create defers all work until subscription, so each subscriber starts its own
        // close animation. Disposable.Empty means unsubscribing does not stop the tweens.
        return Observable.Create<Unit>(_ => {

            var sequence = DOTween.Sequence();
            foreach (Image image in tF.GetComponentsInChildren<Image>())
            {
                image.color = new Color(image.color.r, image.color.g, image.color.b, 1);

                // Join places each fade at the same time position, so all fades and the scale run
                // in parallel and the sequence ends after 0.25s.
                sequence.Join(Alpha(image.gameObject, 0, 0.25f, () => {
                }));
            }

            tF.localScale = new Vector3(1, 1, 1);

            sequence.Join(tF.DOScale(new Vector3(0, 0, 0), 0.25f).SetEase(Ease.InBack));

            // Emits a single Unit and then completes, so callers can chain the next step once the
            // dialog has fully shrunk.
            sequence.OnComplete(() => {
                _.OnNext(Unit.Default);
                _.OnCompleted();
            });

            return Disposable.Empty;
        });


    }

}

/// <summary>
/// Holds one eagerly created AesManaged that the private constructor configures once. Encrypt and
/// Decrypt each create a fresh transform from it and process the whole array in one
/// TransformFinalBlock call.
/// </summary>
public class EncryptionManager
{
    private static EncryptionManager _instance = new EncryptionManager();

    private System.Security.Cryptography.AesManaged aesManager;

    public static EncryptionManager Instance
    {
        get
        {
            return _instance;
        }
    }

    private EncryptionManager()
    {
        aesManager = new System.Security.Cryptography.AesManaged();

        // Uses a 128-bit key and block with CBC and PKCS7 padding, so output is always a multiple
        // of 16 bytes. A 20-byte input encrypts to 32 bytes, and an input that is already a
        // multiple of 16 gains one full padding block. The key and IV are the UTF-8 bytes of fixed
        // strings, so each must encode to exactly 16 bytes.
        aesManager.KeySize = 128;
        aesManager.BlockSize = 128;
        aesManager.Mode = System.Security.Cryptography.CipherMode.CBC;
        aesManager.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
        aesManager.IV = System.Text.Encoding.UTF8.GetBytes("nekonekonyannyan");
        aesManager.Key = System.Text.Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
    }

    public byte[] Decrypt(byte[] encryptData)
    {
        // Throws a CryptographicException when the input length is not a multiple of the block
        // size or the padding does not check out, for example with data encrypted under another
        // key.
        return _instance.aesManager.CreateDecryptor().TransformFinalBlock(encryptData, 0, encryptData.Length);
    }

    public byte[] Encrypt(byte[] sourceData)
    {
        return _instance.aesManager.CreateEncryptor().TransformFinalBlock(sourceData, 0, sourceData.Length);
    }
}
