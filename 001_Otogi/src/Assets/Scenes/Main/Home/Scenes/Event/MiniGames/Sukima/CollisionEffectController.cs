/*
 * Spawns EffectPrefab once when another body starts touching this one, placing it at that body's
 * local position under that body's parent. Nothing is spawned while EffectPrefab is unset, and the
 * single flag is cleared on any collision exit, so overlapping contacts share one effect.
 */
using UniRx;
using UnityEngine;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    public class CollisionEffectController : MonoBehaviour
    {
        private bool isEffectInvoked;
        public GameObject EffectPrefab { get; set; }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (EffectPrefab != null && !isEffectInvoked)
            {
                isEffectInvoked = true;
                var effect = Instantiate(EffectPrefab, collision.transform.parent);
                effect.GetComponent<Transform>().localPosition = collision.gameObject.GetComponent<Transform>().localPosition;
                effect.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);
                effect.AddComponent<EffectAutoDestroyable>();
            }
        }

        private void OnCollisionExit2D(Collision2D collision)
        {
            isEffectInvoked = false;
        }
    }
}
