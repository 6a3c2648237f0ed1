/*
 * Keeps a rank header in sync with the global Atom stream, showing the level plus a gauge and
 * percentage of progress toward the next level for each non-null value.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Otogi;

namespace Albevio
{
    public class RankHeader : MonoBehaviour
    {
        [SerializeField]
        private Text rankLabel;

        [SerializeField]
        private Image extraGage;

        [SerializeField]
        private Text extraLabel;

        private void Start()
        {
            GlobalDataManager.Instance.Atom.Where(atom => atom != null).Subscribe(atom =>
            {
                // Skips the update while any serialized UI reference is unassigned or destroyed.
                if (rankLabel == null || extraGage == null || extraLabel == null)
                {
                    return;
                }
                rankLabel.text = atom.Level.ToString();
                // For example, 45 of 60 exp gives 0.75, so the gauge fills to 0.75 and the label
                // shows "75%"; the int cast truncates, so 0.759 also shows "75%".
                var rate = (double)atom.ViewLevelStatus.CurrentExp / atom.ViewLevelStatus.NextExp;
                extraGage.fillAmount = (float)rate;
                extraLabel.text = $"{(int)(rate * 100)}%";
            });
        }
    }
}
