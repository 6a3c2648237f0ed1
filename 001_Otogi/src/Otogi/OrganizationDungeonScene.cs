/*
 * Dungeon variant of the organization scene that edits only party position 6 and manages named
 * saved presets. Presets are fetched from the server and sorted by Position, and the next button
 * cycles through them. Save or load opens a confirmation whose callbacks can replace the current
 * party category, reload the presets or rename the chosen preset locally. The save and load
 * buttons do nothing until presets have arrived, and load also needs the chosen preset to have an
 * Id.
 */
using System.Linq;
using Otogi.ApiClients;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// ダンジョンの編成画面 ダンジョン用の編成(位置6)を編成し、編成の保存に名前をつけて保存・呼び出しをする
    /// </summary>
    public class OrganizationDungeonScene : OrganizationScene
    {
        [SerializeField] private OrganizationDungeonBackgroundCanvas dungeonBackgroundCanvas;
        [SerializeField] private Button nextPresetButton;
        [SerializeField] private Text presetNameText;
        [SerializeField] private Button saveButton;
        [SerializeField] private Button loadButton;
        [SerializeField] private OrganizationDungeonConfirmation confirmation;

        private const int DungeonPartyPosition = 6;
        /// <summary>
        /// Starts empty so the click filters and ShowPresetName work before the first response
        /// arrives.
        /// </summary>
        private UPartyCategoryPresetSummaryViewModel[] presets = new UPartyCategoryPresetSummaryViewModel[0];
        private int presetIndex;

        protected override int[] PartyPositions => new[] { DungeonPartyPosition };

        private UPartyCategoriesClient Client => OtogiApiClientCreator.Instance.GetApiClient<UPartyCategoriesClient>();

        public override void SceneAwake(object context, object result, Transition transition)
        {
            base.SceneAwake(context, result, transition);
            backgroundCanvas.gameObject.SetActive(false);
            confirmation.gameObject.SetActive(false);
            LoadPresets();
            nextPresetButton.OnClickAsObservableWithEffect().Where(_ => presets.Length > 0).Subscribe(_ =>
            {
                // Wraps around: with 3 presets, index 2 goes back to 0.
                presetIndex = (presetIndex + 1) % presets.Length;
                ShowPresetName();
            }).AddTo(this);
            saveButton.OnClickAsObservableWithEffect().Where(_ => presets.Length > 0).Subscribe(_ => ShowConfirmation(true)).AddTo(this);
            // A preset without an Id has nothing stored, so load is ignored for it and only saving
            // is offered.
            loadButton.OnClickAsObservableWithEffect().Where(_ => presets.Length > 0 && presets[presetIndex].Id.HasValue)
                .Subscribe(_ => ShowConfirmation(false)).AddTo(this);
        }

        private void LoadPresets()
        {
            Client.GetPartyCategoryPresetsAsync().ToObservable().ObserveOnMainThread().Subscribe(response =>
            {
                presets = response.Result.OrderBy(p => p.Position).ToArray();
                // Keeps the index in range after a reload: 3 presets and index 5 give 2, and an
                // empty list gives 0.
                presetIndex = System.Math.Min(presetIndex, System.Math.Max(presets.Length - 1, 0));
                ShowPresetName();
            }).AddTo(this);
        }

        /// <summary>
        /// An unnamed preset shows a fixed word plus Position + 1, so position 0 is displayed as 1.
        /// </summary>
        private string PresetName(UPartyCategoryPresetSummaryViewModel preset) =>
            string.IsNullOrEmpty(preset.Name) ? $"保存{preset.Position + 1}" : preset.Name;

        private void ShowPresetName()
        {
            presetNameText.text = presets.Length > 0 ? PresetName(presets[presetIndex]) : string.Empty;
        }

        //! 保存か呼び出しの確認 保存先が空なら名前をつけるダイアログだけを出す
        private void ShowConfirmation(bool isSave)
        {
            var preset = presets[presetIndex];
            var uPartyCategory = UserData.UpartyCategories[CurrentUPartyCategoryId];
            // A preset with no Id skips the request and hands a null party to the confirmation.
            var presetParty = preset.Id.HasValue
                ? Client.GetPartyCategoryPresetAsync(preset.Id.Value).ToObservable().Select(r => r.Result)
                : Observable.Return<UPartyCategoryViewModel>(null);
            presetParty.ObserveOnMainThread().Subscribe(party =>
                confirmation.ShowConfirmationParty(uPartyCategory, party, preset.Position, preset.Name ?? string.Empty, isSave,
                    updated =>
                    {
                        // Stores the returned category under its Id and redraws the top page for
                        // it.
                        UserData.UpartyCategories[updated.Id] = updated;
                        ChangeTopPage(updated.Id);
                    },
                    LoadPresets,
                    (position, name) =>
                    {
                        // Only the local copy is renamed, so the label updates without fetching
                        // the presets again.
                        preset.Name = name;
                        ShowPresetName();
                    })).AddTo(this);
        }
    }
}
