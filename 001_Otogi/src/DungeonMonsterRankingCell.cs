/*
 * Holds inspector-assigned references for one monster ranking row (container, rank text, item
 * icon, name and rate), which other code fills.
 */
using UnityEngine;
using UnityEngine.UI;
using Otogi;
using Otogi.ApiClients;
using UniRx;

public class DungeonMonsterRankingCell : MonoBehaviour
{
    [SerializeField]
    public GameObject cell;

    [SerializeField]
    public Text rank;

    [SerializeField]
    public ItemIcon icon;

    [SerializeField]
    public Text name;

    [SerializeField]
    public Text rate;
}
