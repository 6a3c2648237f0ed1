/*
 * Shows one status-condition icon with a count text. Set fills and shows it, and Close hides it
 * and removes its pointer event entries. IsActive records which of the two ran last.
 */
using Lanvinex.BattleEngine.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    public class BattleConditionIconObject : MonoBehaviour
	{
		[SerializeField] private EventTrigger eventTrigger;

		[SerializeField] private Image   conditionIcon;
		[SerializeField] private Text    conditionCount;
		[SerializeField] private Image   focus;
		#region プロパティ
		#region Public

		public bool IsActive { get; private set; }

		public AuraState AuraState { get; set; }
		#endregion
		#endregion

		#region Unityイベント

		/// <summary>
		/// When an active icon is disabled, a pointer-exit is sent through the trigger with null
		/// event data. This gives any hover handlers their exit call even though the pointer never
		/// left.
		/// </summary>
		public void OnDisable()
		{
			if (IsActive)
			{
				eventTrigger.OnPointerExit(null);
			}
		}

		#endregion

		#region public関数

		public void Set(Sprite icon, string count, bool isNewLogic, AuraState auraState)
		{
			IsActive              = true;
			conditionIcon.enabled = true;

			conditionIcon.sprite = icon;
			conditionCount.text  = count;

			AuraState = auraState;
		}

		public void Close()
		{
			IsActive              = false;
			conditionIcon.enabled = false;
			conditionCount.text   = string.Empty;
			// Removing the trigger entries means a later Set does not inherit handlers that were
			// added for the previous condition.
			eventTrigger.triggers.Clear();
			focus.enabled = false;
		}

		public Vector3 GetIconPosition()
		{
			return conditionIcon.transform.localPosition;
		}

		public Image GetFocus()
		{
			return focus;
		}

		#endregion
	}
}
