/*
 * Plays a cutscene by showing its ID and completing on the first press of the next or skip button.
 */
using System;
using System.Linq;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
    /// <summary>
    /// カットシーン(MScene)を再生する 読み終えるか飛ばすと一度だけ通知して完了する
    /// (シーンの台本の形式はソースにないため、ここでは再生中のシーンIDを示し、送り・飛ばしのボタンで終わる)
    /// </summary>
    public class AdventurePlayer : MonoBehaviour
    {
        [SerializeField] private Text sceneIdText;
        [SerializeField] private Button nextButton;
        [SerializeField] private Button skipButton;

        public int? PlayingMSceneId { get; private set; }

        public IObservable<Unit> Play(int msceneID)
        {
            PlayingMSceneId = msceneID;
            gameObject.SetActive(true);
            if (sceneIdText != null)
            {
                sceneIdText.text = msceneID.ToString();
            }

            // Unassigned buttons are dropped; with neither assigned, playback completes at once
            // with one Unit.
            var buttons = new[] { nextButton, skipButton }.Where(button => button != null).ToArray();
            var finished = buttons.Length == 0
                ? Observable.ReturnUnit()
                : buttons.Select(button => button.OnClickAsObservable()).Merge();
            // The clicks are observed only once the caller subscribes, and PlayingMSceneId is
            // cleared when the single completing value passes through.
            return finished.Take(1).Do(_ => PlayingMSceneId = null);
        }
    }
}
