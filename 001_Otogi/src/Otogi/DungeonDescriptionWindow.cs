/*
 * Shows a window whose image is chosen by map id and closes on the first click of its ok button.
 * Show rebuilds the id-to-sprite table before calling the base Show. Only map ids 5101, 5102 and
 * 5103 are mapped, all to the first serialized sprite, and the dictionary indexer throws for any
 * other id.
 */
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    public class DungeonDescriptionWindow : AnimationWindow
    {
        [SerializeField] private Button ok;
        [SerializeField] private Image display;
        [SerializeField] private Sprite[] displaySprits;

        private Dictionary<int, Sprite> displaySpritList;

        public class Arguments : Window.Arguments
        {
            public int MapId;

            public Arguments(int mapId)
            {
                MapId = mapId;
            }
        }

        public override void Show(Window.Arguments args = null)
        {
            InitializedDisplaySpriteList();
            
            base.Show(args);
            var arguments = args as Arguments;
            display.sprite = displaySpritList[arguments.MapId];
            
            // Take(1) lets only the first click close the window, and AddTo ties the
            // subscription's lifetime to autoDisposable.
            ok.OnClickAsObservableWithEffect().Take(1)
                .Subscribe(_ =>
                {
                    Close();
                }).AddTo(autoDisposable);
        }

        private void InitializedDisplaySpriteList()
        {
            displaySpritList = new Dictionary<int, Sprite>
            {
                { 5101, displaySprits[0] },
                { 5102, displaySprits[0] },
                { 5103, displaySprits[0] },
            };
        }
    }
}
