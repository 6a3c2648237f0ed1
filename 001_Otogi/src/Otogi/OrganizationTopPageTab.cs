/*
 * A clickable tab that reports the party category id it was last given whenever its button is
 * clicked, and exposes its image and label so callers can restyle it.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;
using Observable = UniRx.Observable;

namespace Otogi
{
    public class OrganizationTopPageTab : MonoBehaviour
    {
        [SerializeField]
        private Image buttonImage;
        
        [SerializeField]
        private Text text;

        [SerializeField]
        private Button button;

        private int uPartyCategoryId;

        public Image Image
        {
            get => buttonImage;
            set => buttonImage = value;
        }

        public string Text
        {
            get => text.text;
            set => text.text = value;
        }
        
        public IObservable<int> OnClickAsObservable()
        {
            // The id is read at each click rather than at subscription, so a later
            // SetPartyCategoryId call changes what subscribers receive; before any call it emits
            // 0.
            return button
                .OnClickAsObservableWithEffect()
                .Select(_ => uPartyCategoryId);
        }
        
        public void SetPartyCategoryId(int uPartyCategoryId)
        {
            this.uPartyCategoryId = uPartyCategoryId;
        }
    }
}
