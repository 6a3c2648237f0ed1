/*
 * Holds inspector-assigned Image references for showing damage numbers and has no behavior of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleDamageNumberData : MonoBehaviour
{
	public Image[] numbers;
	public Image textImage;
	public Image doubleText;
	public Image chain;
	public Image ratio;
	public Image bonus;
}
