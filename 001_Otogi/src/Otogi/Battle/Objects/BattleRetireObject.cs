/*
 * Runs the retire confirmation dialog. Initialize loads its frame from the Pop sheet and hides it,
 * and each Open rebinds both buttons before showing it.
 */
using System;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// 「リタイアしますか」の確認
    /// </summary>
    public class BattleRetireObject : MonoBehaviour
    {
        [SerializeField] private Image frame;
        [SerializeField] private Button yes;
        [SerializeField] private Button no;

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            frame.sprite = battleSpriteManager.GetSprite(BattleSpriteFileNames.Pop, (int)PopBasic.BasicPop);
            gameObject.SetActive(false);
        }

        /// <summary>確認を出す。「はい」なら onRetire を呼んで閉じ、「いいえ」なら閉じる。</summary>
        public void Open(Action onRetire)
        {
            // Clearing first stops earlier callbacks from running again when the dialog is opened
            // more than once.
            yes.onClick.RemoveAllListeners();
            no.onClick.RemoveAllListeners();
            yes.onClick.AddListener(() =>
            {
                // The dialog is hidden before onRetire runs, so it is closed even if that callback
                // throws.
                gameObject.SetActive(false);
                onRetire();
            });
            no.onClick.AddListener(() => gameObject.SetActive(false));
            gameObject.SetActive(true);
        }
    }
}
