/*
 * Plays the game over effect: the enemy's first down image steps through scales 2, 5, 10 and 18,
 * 0.2 seconds apart. At the last step the game over sound plays and the blood fade appears. The
 * returned observable completes once that chain and the alpha tween on the enemy image have both
 * finished.
 */
using UniRx;
using Assets.Scripts;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Otogi;
using System;

public class GameOver : MonoBehaviour
{
    [SerializeField]
    private Image enemyImage;
    [SerializeField]
    private Image bloodFade;

    public IObservable<Unit> Play(UnitTextureData enemyData, SoundManager soundManager)
    {
        gameObject.SetActive(true);
        enemyImage.sprite = enemyData.DownImages[0];
        var begin = enemyImage.transform.DOScaleObservable(new Vector3(2, 2, 2), 0f).Delay(TimeSpan.FromSeconds(0.2));
        for (var i = 5; i < 15; i += 5)
        {
            var j = i;
            begin = begin.SelectMany(_ => enemyImage.transform.DOScaleObservable(new Vector3(j, j, j), 0f).Delay(TimeSpan.FromSeconds(0.2)));
        }
        begin = begin.SelectMany(_ => enemyImage.transform.DOScaleObservable(new Vector3(18, 18, 18), 0f).Delay(TimeSpan.FromSeconds(0.2))
        .Do(__ =>
        {
            soundManager.PlayGameOverSound();
            bloodFade.gameObject.SetActive(true);
        })
        );
        return Observable.WhenAll(begin, DOTweenExtensions.FromAlphaObservable(() => enemyImage.color, co => enemyImage.color = co, 0, 1.5f)).Do(_ => { });
    }
}
