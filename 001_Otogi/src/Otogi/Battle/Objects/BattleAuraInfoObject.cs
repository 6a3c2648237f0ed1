/*
 * Shows one balloon with an icon and a description at a given world position. Initialize sets the
 * balloon frame sprite from the sprite manager and starts it hidden. Open fills in and shows the
 * balloon, and Close hides it again.
 */
using Lanvinex.BattleEngine.Models;
using Otogi.Battle.Managements;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    public class BattleAuraInfoObject : MonoBehaviour
    {
        [SerializeField]
        private Image frame;
        [SerializeField]
        private Image icon;
        [SerializeField]
        private Text description;

        public void Initialize(BattleSpriteManager battleSpriteManager)
        {
            frame.sprite = battleSpriteManager.GetSprite( BattleSpriteFileNames.Etc,(int)EtcType.AuraBallon);
            // Starts hidden, so nothing appears until Open is called.
            this.Close();
        }
        
        public void Open(Sprite iconSprite, string descriptionText , Transform target, Vector3 position)
        {
            icon.sprite = iconSprite;
            description.text = descriptionText;
            frame.enabled = true;
            icon.enabled = true;
            this.transform.position = position;
        }

        public void Close()
        {
            // Only the two images are disabled, so the text is emptied to keep it from showing
            // while the balloon is closed.
            description.text = string.Empty;
            frame.enabled = false;
            icon.enabled = false;
        }
    }
}
