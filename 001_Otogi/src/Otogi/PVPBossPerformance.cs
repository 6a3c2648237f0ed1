/*
 * Loads a tower's three boss-floor backgrounds and plays the boss-entry effect each time the
 * object is enabled. The top and bottom images slide in, shake, slide out and hide, and then a
 * coroutine flickers through the backgrounds and fades them in from dark grey. The flicker then
 * repeats at random intervals. LoadBossBg must finish before the object is enabled, because both
 * the sequence callback and the coroutine read backgroundSprites.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using UniRx.Async;

namespace Otogi {
    /// <summary>
    /// 老山ステージに突入時に表示する演出
    /// </summary>
    public class PVPBossPerformance : MonoBehaviour
    {
        [SerializeField] private Image bossTopImage = default;
        [SerializeField] private Image bossBottomImage = default;
        [SerializeField] private Image backgroundImage = default;

        // 連続する蝋燭を表現する為３枚のケビン背景を用意してます
        private Sprite[] backgroundSprites;

        /// <summary>
        /// WhenAll waits for all three downloads and emits them as one array in source order, so
        /// bg_bossfloor_1 lands at index 0. The sprites are stored only when the returned
        /// observable is subscribed and completes.
        /// </summary>
        public IObservable<Unit> LoadBossBg(int towerId)
        {
            return Observable.WhenAll(
                    SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage(string.Format("tower/{0}/bg_bossfloor_{1}.png", towerId, 1)),
                    SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage(string.Format("tower/{0}/bg_bossfloor_{1}.png", towerId, 2)),
                    SingletonMonoBehaviour<OtogiAssetBundleManager>.Instance.DownloadStaticImage(string.Format("tower/{0}/bg_bossfloor_{1}.png", towerId, 3)))
                .Do(sprites =>
                {
                    backgroundSprites = sprites;
                }).AsUnitObservable();
        }

        /// <summary>
        /// Both images reach local Y 0 in 0.25 seconds, and then background index 0 is shown before
        /// the shake.
        /// </summary>
        private void OnEnable()
        {
            // キャラクターの上下からスライドイン
            DOTween.Sequence()
                .Append(bossTopImage.transform.DOLocalMoveY(0, 0.25f))
                .Join(bossBottomImage.transform.DOLocalMoveY(0, 0.25f))
                .AppendCallback(() =>
                {
                    // 背景切り替え
                    backgroundImage.sprite = backgroundSprites[0];
                })
                // 少しだけ震えて
                .Append(bossTopImage.transform.DOShakePosition(0.5f, 20f, 10, 90, false, true))
                .Join(bossBottomImage.transform.DOShakePosition(0.5f, 20f, 10, 90, false, true))
                .Append(bossTopImage.transform.DOLocalMoveY(700, 0.25f))
                .Join(bossBottomImage.transform.DOLocalMoveY(-700, 0.25f))
                .AppendCallback(() =>
                {
                    // The images are left hidden at Y 700 and -700, so a later enable slides them
                    // back in from those positions.
                    bossTopImage.gameObject.SetActive(false);
                    bossBottomImage.gameObject.SetActive(false);
                })
                .OnComplete(() =>
                {
                    // 再生する
                    StartCoroutine(BossStagingBackground());
                });
        }

        private IEnumerator BossStagingBackground()
        {
            yield return new WaitForSeconds(0.5f);

            // Each later sprite stays on screen for exactly one frame; with three sprites, indices
            // 1 and 2 flash, and then index 0 is restored.
            for (var i = 1; i < backgroundSprites.Length; ++i)
            {
                backgroundImage.sprite = backgroundSprites[i];
                yield return null;
            }
            // Because of From, the tween jumps to grey 0.35 and animates back to the current color
            // over 3 seconds.
            backgroundImage.sprite = backgroundSprites[0];

            //背景が明るくなり始める
            DOTween.To(() => backgroundImage.color, color => backgroundImage.color = color, new Color(0.35f, 0.35f, 0.35f), 3f).From();

            // The loop has no exit, so it runs until the coroutine is stopped, for example when
            // the GameObject is deactivated.
            while (true)
            {
                // The integer Range excludes its maximum, so this is 1 to 9 and each wait lasts 11
                // to 19 seconds.
                var randomInterval = UnityEngine.Random.Range(1, 10);
                yield return new WaitForSeconds(10 + randomInterval);
                // 再生する
                for (var i = 1; i < backgroundSprites.Length; ++i)
                {
                    backgroundImage.sprite = backgroundSprites[i];
                    yield return null;
                }
                backgroundImage.sprite = backgroundSprites[0];
                // 背景が明るくなり始める
                DOTween.To(() => backgroundImage.color, color => backgroundImage.color = color, new Color(0.35f, 0.35f, 0.35f), 3f).From();
            }
        }
    }
}
