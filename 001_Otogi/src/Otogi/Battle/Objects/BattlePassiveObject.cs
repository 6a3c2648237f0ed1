/*
 * Shows a passive skill's name in a balloon that opens at once and closes after a set time.
 */
using System;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi.Battle.Objects
{
    /// <summary>
    /// バトル開始時に出るパッシブ（リーダースキル・精霊スキル・食事・魂スキル）の吹き出し
    /// </summary>
    public class BattlePassiveObject : MonoBehaviour
    {
        [SerializeField] private Text skillName;

        /// <summary>
        /// 名前を seconds 秒出して閉じる、閉じたら流れる
        /// </summary>
        public IObservable<Unit> Show(string name, float seconds)
        {
            skillName.text = name;
            gameObject.SetActive(true);
            // The timer starts on subscribe, so the balloon stays open until the returned stream
            // is subscribed and the seconds have passed.
            return Observable.Timer(TimeSpan.FromSeconds(seconds))
                .Do(_ => gameObject.SetActive(false))
                .AsUnitObservable();
        }
    }
}
