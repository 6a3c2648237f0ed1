/*
 * Holds references to a popup's name and description text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleResultItemPopup : MonoBehaviour
{
    public Text Name;

    public Text Description;

}
