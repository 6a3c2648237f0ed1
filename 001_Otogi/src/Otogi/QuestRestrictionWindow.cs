/*
 * Checks a party category's monsters against optional minimum and maximum rarity limits and, on
 * the first violation, shows this window listing the offending monsters with a caution text.
 * CheckRestriction looks up each party member in master data, tests the minimum bound before the
 * maximum, and returns true only when it has shown the window. Show hides every icon, fills as
 * many as there are icons, and wires two one-shot buttons: one opens the Organization scene for
 * the stored category, the other closes.
 */
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class QuestRestrictionWindow : AnimationWindow
    {
        [SerializeField] private Button organizationButton;
        [SerializeField] private Button canselButton;
        [SerializeField] private ItemIcon[] icons;
        [SerializeField] private Text caution;

        /// <summary>
        /// Set by CheckRestriction before any check, then handed to the Organization scene when the
        /// organization button is clicked.
        /// </summary>
        private int position;

        public override void Show(Window.Arguments args = null)
        {
            base.Show(args);
            var arguments = args as Arguments;

            foreach (var t in icons)
            {
                t.gameObject.SetActive(false);
            }

            // Targets beyond the icon count are not displayed; with 5 targets and 4 icons, only
            // the first 4 appear.
            for (var i = 0; i < arguments.ErrorStatus.TargetsId.Length; i++)
            {
                if (icons.Length > i)
                {
                    icons[i].gameObject.SetActive(true);
                    icons[i].SetItem(ItemType.Monster, arguments.ErrorStatus.TargetsId[i]);
                }
            }

            caution.text = arguments.ErrorStatus.ContentText;

            // Take(1) lets each subscription react to one click only, and AddTo ties it to
            // autoDisposable.
            organizationButton.OnClickAsObservableWithEffect().Take(1)
                .Subscribe(_ =>
                {
                    OrganizationScene.SavePartyCategoriesCount = position;
                    SceneChanger.Instance.Next(
                        UnityConstants.UnitySceneNames.Organization,
                        transition: new FadeTransition(FadeTransition.Control.Auto));
                }).AddTo(autoDisposable);

            canselButton.OnClickAsObservableWithEffect().Take(1)
                .Subscribe(_ =>
                {
                    Close();
                }).AddTo(autoDisposable);
        }

        public bool CheckRestriction(ApiClients.UPartyCategoryViewModel uPartyCategoryViewModel, int? minRarity, int? maxRarity)
        {
            position = uPartyCategoryViewModel.Position;
            var mMonsters = uPartyCategoryViewModel.UParties
                .Select(up => MasterDataManager.Instance.MMonsters[up.UMonster.MMonsterId]).ToList();
            // If both bounds are broken, only the minimum error is shown because the method
            // returns here.
            var minErrorStatus = CreateErrorStatus(mMonsters, minRarity, true);
            if (minErrorStatus != null)
            {
                Show(new Arguments(minErrorStatus));
                return true;
            }

            var maxErrorStatus = CreateErrorStatus(mMonsters, maxRarity, false);
            if (maxErrorStatus != null)
            {
                Show(new Arguments(maxErrorStatus));
                return true;
            }

            return false;
        }

        private ErrorStatus CreateErrorStatus(System.Collections.Generic.List<Models.MMonster> models,
            int? rarity, bool under)
        {
            ErrorStatus errorStatus = null;
            // A null bound means no limit, so no error is produced.
            if (rarity == null)
                return errorStatus;

            // Comparisons are strict: with a bound of 3, a rarity-3 monster passes both checks.
            var outOfRangeMonsters = models.Where(mm => (int) mm.Rarity > rarity);
            if (under)
            {
                outOfRangeMonsters = models.Where(mm => (int) mm.Rarity < rarity);
            }

            // No offending monsters yields null, which CheckRestriction reads as no violation.
            if (outOfRangeMonsters.Count() <= 0)
                return errorStatus;

            var rarityString = $"（<COLOR=RED>限定稀有度{rarity}以下</COLOR>）";
            errorStatus = new ErrorStatus
            {
                TargetsId = outOfRangeMonsters.Select(mm => mm.Id).ToArray(),
                ContentText = $"已下角色未滿編組條件{rarityString}，\n故無法出擊。"
            };

            return errorStatus;
        }

        public class ErrorStatus
        {
            public string ContentText;
            public int[] TargetsId;
        }

        public class Arguments : Window.Arguments
        {
            public ErrorStatus ErrorStatus;

            public Arguments(ErrorStatus errorStatus)
            {
                ErrorStatus = errorStatus;
            }
        }
    }
}
