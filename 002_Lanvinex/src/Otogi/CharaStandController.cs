using System;
using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Otogi
{
    /// <summary>
    /// A character's stand image: a tap runs the action set; the animators of the stand prefab play its facial states.
    /// </summary>
    public class CharaStandController : MonoBehaviour, IPointerClickHandler
    {
        private const string IdleFacial = "idle";
        private static readonly string[] Facials = { "sad", "surprise", "angry", "shy", "joy", "scornful", "violent" };
        private const float FacialSeconds = 3f;

        private Action tapAction;

        public void SetTapAction(Action action)
        {
            tapAction = action;
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            tapAction?.Invoke();
        }

        /// <summary>
        /// Plays a random facial state; isInit: back to idle after it; isLoop: again and again.
        /// </summary>
        public void RamdomFacial(bool isLoop = false, bool isInit = false)
        {
            StopAllCoroutines();
            StartCoroutine(PlayFacials(isLoop, isInit));
        }

        private IEnumerator PlayFacials(bool isLoop, bool isInit)
        {
            do
            {
                PlayFacial(Facials[UnityEngine.Random.Range(0, Facials.Length)]);
                yield return new WaitForSeconds(FacialSeconds);
                if (isInit)
                {
                    PlayFacial(IdleFacial);
                    if (isLoop)
                    {
                        yield return new WaitForSeconds(FacialSeconds);
                    }
                }
            } while (isLoop);
        }

        private void PlayFacial(string facial)
        {
            foreach (var animator in GetComponentsInChildren<Animator>())
            {
                animator.Play(facial);
            }
        }
    }
}
