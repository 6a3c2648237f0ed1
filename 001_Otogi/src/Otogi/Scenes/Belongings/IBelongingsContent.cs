/*
 * Contract for a belongings tab list that is set up each time its tab opens and carries a lock
 * flag written by the scene.
 */
using UnityEngine;

namespace Otogi.Scenes.Belongings
{
    /// <summary>
    /// 所持品画面のタブの中身 開かれるたびにSetupされ、toLockの間はセルを押すとお気に入りを切り替える
    /// </summary>
    public interface IBelongingsContent
    {
        bool toLock { get; set; }

        void Setup(GameObject content);

        void Initialized();
    }
}
