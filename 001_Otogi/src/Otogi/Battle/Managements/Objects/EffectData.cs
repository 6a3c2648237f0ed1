/*
 * Holds one effect placed on the field: its GameObject, the asset name used to reuse it, and an
 * optional end turn.
 */
using UnityEngine;

namespace Otogi.Battle.Managements.Objects
{
    /// <summary>
    /// 戦場に出したエフェクト一つ
    /// </summary>
    public class EffectData
    {
        /// <summary>エフェクトのアセット名（使い回しの目印）</summary>
        public string Name { get; set; }

        public GameObject Obj { get; set; }

        /// <summary>このターンが過ぎたら消す（残り続けるフィールドエフェクト）、無ければ再生が終わったら隠す</summary>
        public int? EndTurn { get; set; }
    }
}
