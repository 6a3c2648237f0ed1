/*
 * A cell in the stamp registration list. Setup stores the id and item type and shows the icon,
 * Select toggles the highlight image, and clicks are exposed as an observable.
 */
using System;
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スタンプ一覧(登録リスト)のセル
/// </summary>
public class StampListCell : MonoBehaviour
{
    [SerializeField] ItemIcon itemIcon;
    [SerializeField] Button itemButton;
    [SerializeField] Image selectImage;
    // スタンプID
    public int Id { get; private set; }
    // スタンプITEMType
    public ItemType ItemType { get; private set; }

    public bool IsSelected { get; set; }

    public IDisposable Subscription { get; set; }

    public void Setup(int id, ItemType itemType)
    {
        Id = id;
        ItemType = itemType;
        itemIcon.SetItem(itemType, id);
    }

    /// <summary>
    /// Only the image changes here; IsSelected is a separate property and is not updated.
    /// </summary>
    public void Select(bool active)
    {
        selectImage.gameObject.SetActive(active);
    }

    public IObservable<Unit> OnClickAsObservable()
    {
        return itemButton.OnClickAsObservableWithEffect();
    }
}
