/*
 * Holds what a battle needs from outside it: the start parameters, the exit scene changes, the
 * outer camera and icon loading. Initialize must run before any method that uses the battle API.
 */
using System;
using Otogi.Battle.Managements.Objects;
using UniRx;
using UnityEngine.UI;

namespace Otogi.Battle
{
    /// <summary>
    /// バトルの外とのやり取り：バトルを始めた時の引数、画面の移り先、外のカメラ、アイコン
    /// </summary>
    public class BattleClientInterface
    {
        private BattleClientApi api;

        /// <summary>このバトルを始めた時の引数</summary>
        public BattleClient.SceneStartParameters SceneStartParameters { get; set; }

        public void Initialize(BattleClientApi battleClientApi)
        {
            api = battleClientApi;
        }

        /// <summary>バトルの外の画面のカメラを点ける・消す（バトル中はバトルのカメラで映す）</summary>
        public void SetMainCamera(bool isActive)
        {
            Global.PopMng.mainCamera.gameObject.SetActive(isActive);
        }

        /// <summary>バトルを抜けて、バトルの前の画面へ戻る</summary>
        public void MoveFromBattleScene()
        {
            // Stops battle updates before the scene change starts; a null start parameter returns
            // with a null context.
            api.CurrentStatus.IsStopUpdate = true;
            SceneChanger.Instance.FromBattle(new FadeTransition(), SceneStartParameters == null ? null : SceneStartParameters.SceneContext);
        }

        /// <summary>勝ったバトルの結果画面へ</summary>
        public void MoveToResultScene()
        {
            api.CurrentStatus.IsStopUpdate = true;
            // The start parameters become the result scene's context, and BattleResultScene reads
            // them back to return to the screen that started the battle.
            SceneChanger.Instance.Next(UnityConstants.UnitySceneNames.BattleResult, SceneStartParameters, new FadeTransition(), false);
        }

        /// <summary>エフェクトを読み込んで戦場に出す（usePool なら使い回す）</summary>
        public IObservable<EffectData> GetEffect(string assetBundleName, string assetName, bool usePool)
        {
            return api.BattleEffectManager.GetEffect(assetBundleName, assetName, usePool);
        }

        /// <summary>報酬のアイテムのアイコンを image に読み込む</summary>
        public void SetItemIcon(ItemType itemType, int itemId, Image image)
        {
            // Tied to the battle's AutoDisposable, so a load still pending when that is cleared
            // does not set the image.
            OtogiAssetBundleManager.Instance.LoadIcon(itemType, itemId)
                .Subscribe(sprite => image.sprite = sprite)
                .AddTo(api.AutoDisposable);
        }
    }
}
