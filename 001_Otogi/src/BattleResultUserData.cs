/*
 * Holds the gauge image and the experience, money and rank text fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleResultUserData : MonoBehaviour
{
    public Image gage;

    public Text exp;

    public Text money;

    public Text rank;
}
