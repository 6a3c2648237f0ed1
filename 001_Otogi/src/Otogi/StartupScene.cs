/*
 * Plays the startup logos in order, then moves to the title scene. For each sprite, chosen from
 * the normal or adult set, a DOTween sequence swaps the logo at full opacity and fades it to
 * transparent after a delay.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class StartupScene : SceneBase
    {
        [SerializeField] Image titleLogo;
        [SerializeField] Sprite[] normalTitleSprites;
        [SerializeField] Sprite[] adultTitleSprites;

        [SerializeField, Range(0f, 2f)]
        float delayTime;

        [SerializeField, Range(0f, 2f)]
        float viewChangeTime;

        public override void SceneAwake(object context, object result, Transition transition)
        {
            Sequence seq = DOTween.Sequence();

            Sprite[] sprites = normalTitleSprites;
            if(EnvironmentManager.Instance.IsAdultApplication)
            {
                sprites = adultTitleSprites;
            }

            // Each sprite adds delayTime + viewChangeTime to the sequence: with delay 1 and change
            // 0.5, two sprites run 3 seconds.
            foreach(Sprite sprite in sprites)
            {
                seq
                .AppendCallback(() =>
                {
                    // Bounds are in world units; times 100 sizes the image in UI units, so a
                    // sprite 3.2 by 1.0 units becomes 320 by 100.
                    titleLogo.GetComponent<RectTransform>().sizeDelta = new Vector2(sprite.bounds.size.x * 100, sprite.bounds.size.y * 100);
                    // Opacity is reset because the previous step left the logo fully transparent.
                    titleLogo.color = new Color(1,1,1,1);
                    titleLogo.sprite = sprite;
                })
                .Append(
                    DOTween.ToAlpha(
                    () => titleLogo.color,
                    alpha => titleLogo.color = alpha,
                    0,viewChangeTime)
                    .SetDelay(delayTime));
            }


            seq.OnComplete(() =>
            {
                 SceneChanger.Instance.ToTitle();
            });
        }
    }
}
