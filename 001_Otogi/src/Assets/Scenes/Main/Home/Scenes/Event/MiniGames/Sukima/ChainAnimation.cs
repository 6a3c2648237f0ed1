/*
 * Drives a chain-count display. Initialize loads the orange digit texture and the chain label,
 * sets the number to zero and records the starting local position. Each Animation call then snaps
 * back to that position, scales up, pauses briefly, and flies to the target while shrinking away.
 */
using System;
using Otogi;
using Otogi.Battle;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class ChainAnimation : MonoBehaviour
    {
        [SerializeField]
        private RawImage label;
        [SerializeField]
        private TexturedNumber count;

        private Vector3 initialPosition;

        public TexturedNumber Count { get { return count; } }

        public void Initialize()
        {
            //Init texture numbers
            count.Initialize(Resources.Load<Texture>("MiniGames/Sukima/GameAssets/OrangeNumbers"), null, 0, 0);
            count.Value = 0;

            label.texture = Resources.Load<Texture>("MiniGames/Sukima/GameAssets/Chain");

            // Animation resets to this value, so Initialize must run first; otherwise the position
            // is the default zero vector.
            initialPosition = gameObject.GetComponent<RectTransform>().localPosition;
        }

        public IObservable<UniRx.Unit> Animation(Vector3 position)
        {
            gameObject.GetComponent<RectTransform>().localPosition = initialPosition;

            return transform.DOScaleObservable(1f, 0.3f)
                .Delay(TimeSpan.FromSeconds(0.1))
                .SelectMany(_ => Observable.WhenAll(
                    transform.DOLocalMoveObservable(position, 0.3f),
                    transform.DOScaleObservable(0f, 0.2f)
                    ));
        }
    }
}
