/*
 * On Awake, starts an endless linear yoyo tween for each listed sprite renderer, fading its alpha
 * toward 0.25 over one second and then back.
 */
using UnityEngine;
using DG.Tweening;

public class OrganizationTwelveBackgroundCanvas : MonoBehaviour
{
    // ルーレットのレイヤーを隠すためのもの
    [SerializeField] SpriteRenderer[] middleSpriteRenderers;

    void Awake()
    {
        foreach(var renderer in middleSpriteRenderers)
        {
            DOTween.ToAlpha(() => { return renderer.color; }, (Color alpha) => { renderer.color = alpha; }, 0.25f, 1.0f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }
    }
}
