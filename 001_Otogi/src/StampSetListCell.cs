/*
 * A choice cell for a stamp set. Setup shows the icon and activates the cell, Clear swaps in a
 * placeholder sprite and nulls Id, and clicks are exposed as an observable.
 */
using System;
using System.Collections.Generic;
using Cute;
using DG.Tweening;
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スタンプセットの選択肢
/// </summary>
public class StampSetListCell : MonoBehaviour
{
    [SerializeField] ItemIcon itemIcon;
    [SerializeField] Button itemButton;

    public int? Id { get; private set; }
    public ItemType ItemType { get; private set; }


    public void Setup(int? id, ItemType itemType)
    {
        Id = id;
        ItemType = itemType;
        // A null id is passed to the icon as 0.
        itemIcon.SetItem(itemType, id.GetValueOrDefault());

        gameObject.SetActive(true);
    }

    public IObservable<Unit> OnClickAsObservable()
    {
        // Every onClick listener is removed first, including those from earlier calls, before a
        // new click stream is returned.
        itemButton.onClick.RemoveAllListeners();

        return itemButton.OnClickAsObservableWithEffect();
    }


    public void Clear(Sprite noneImage)
    {
        // 初期化
        Id = null;

        itemIcon.gameObject.GetComponent<Image>().sprite = noneImage;
    }
}
