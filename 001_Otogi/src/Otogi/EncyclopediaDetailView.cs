/*
 * Fills a detail view for one entry. It asks the detail panel singleton to show the entry's
 * standing character, then activates each serialized data part and passes the entry to it.
 */
using UnityEngine;

namespace Otogi
{
    public class EncyclopediaDetailView : MonoBehaviour
    {
        [SerializeField] private EncyclopediaData[] encyclopediaData;

        public void Initialize(EncyclopediaViewBase.EncyclopediaViewObject encyclopediaViewObject)
        {
            SingletonMonoBehaviour<EncyclopediaDetailPanel>.Instance.ShowStandCharacter(encyclopediaViewObject.Id);
            foreach (var ed in encyclopediaData)
            {
                ed.gameObject.SetActive(true);
                ed.Setup(encyclopediaViewObject);
            }
        }
    }
}
