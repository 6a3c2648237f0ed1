/*
 * Holds quest state in a lazily created singleton component whose first access builds a GameObject
 * to carry it; helper and Mode are plain settable properties with no logic.
 */
using Otogi.Partial;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;
using Otogi.ApiClients;
using Newtonsoft.Json;
using UniRx;
using Otogi;

namespace Otogi {
    public class QuestManager : MonoBehaviour
    {
        static QuestManager _instance;

        public static QuestManager Instance
        {
            get
            {
                // Unity's null check is also true for a destroyed instance, which is then rebuilt
                // on a new GameObject.
                if (_instance == null)
                {
                    GameObject _container = new GameObject("QuestManager");
                    _instance = _container.AddComponent<QuestManager>();
                }
                return _instance;
            }
        }

        public object helper { get; set; }
        public RaidParticipationModes? Mode { get; set; }
    }
}
