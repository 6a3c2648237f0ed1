/*
 * Shows a monster item icon for the given id in a confirmation list cell.
 */
using Otogi;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class ReserveConfirmWindowCell : MonoBehaviour
{
    [SerializeField] ItemIcon icon;

    public void SetUp(int iconId)
    {
        icon.SetItem(ItemType.Monster, iconId);
    }
}
