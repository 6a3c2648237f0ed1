/*
 * Shows a confirmation window with a message and copies of the chosen material cells, then reports
 * which button the player pressed. Show clears earlier copies, clones each cell from the arguments
 * under the "MaterialIcons" child at 1.8x scale, and wires Cancel and OK to set isOk and close.
 * Close hands isOk to the caller's ResultAction before resetting it, so any close without OK
 * reports false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UniRx;

namespace Otogi
{
	/// <summary>
	/// 強化メニュー　確認ウィンドウ
	/// </summary>
	public class ConfirmContinueEnhancementWindow : AnimationWindow
	{
		[SerializeField]
		private Text message;	// メッセージ

		[SerializeField]
		private Button cancelButton;	// キャンセルボタン

		[SerializeField]
		private Button okButton;	// OKボタン

		private Arguments windowArgs;	// 引数

		// アイコン
		private List<GameObject> cellGOList = new List<GameObject>();

		// OKボタンが押されたか
		private bool isOk = false;

		/// <summary>
		/// 表示
		/// </summary>
		public override void Show(Window.Arguments args)
		{
			base.Show(args);
			// Clear runs before new clones are built, so icons from an earlier Show are removed
			// instead of piling up under MaterialIcons.
			Clear();

			windowArgs = args as Arguments;
			if (windowArgs != null)
			{
				// 文字設定
				message.text = windowArgs.Message;

				// 選択した強化素材
				var iconRootTransform = transform.Find("MaterialIcons");
				foreach (var cell in windowArgs.MaterialCellList)
				{
					// Passing false for worldPositionStays keeps the clone's local layout under
					// its new parent instead of its old world position.
					var obj = Instantiate(cell.gameObject, iconRootTransform, false);
					obj.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);	// 試験実装でスケール拡張にしている
					cellGOList.Add(obj);
				}
			}

			// 中止
			cancelButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					isOk = false;
					Close();
				})
				.AddTo(autoDisposable);

			// OK
			okButton.OnClickAsObservableWithEffect()
				.Subscribe(_ =>
				{
					isOk = true;
					Close();
				})
				.AddTo(autoDisposable);
		}

		/// <summary>
		/// 閉じる
		/// </summary>
		public override void Close()
		{
			// The callback runs before isOk is reset, so it receives the real choice; a null
			// ResultAction is skipped by the null-conditional call.
			windowArgs.ResultAction?.Invoke(isOk);
			isOk = false;
			base.Close();
		}

		/// <summary>
		/// 表示データクリア
		/// </summary>
		private void Clear()
		{
			// リストクリア
			foreach (var go in cellGOList)
			{
				Destroy(go);
			}
			// Destroy only takes effect at the end of the frame, so the list is emptied now to
			// keep the next Clear from touching these objects again.
			cellGOList.Clear();
		}

		/// <summary>
		/// ウィンドウ引数
		/// </summary>
		public class Arguments : Window.Arguments
		{
			/// <summary>メッセージ</summary>
			public string Message;

			/// <summary>選択した強化素材リスト</summary>
			public List<MaterialSelectCell> MaterialCellList;

			/// <summary>ボタン押下時の挙動を返すActionクラス</summary>
			public Action<bool> ResultAction;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			public Arguments(string message, List<MaterialSelectCell> materialCellList, Action<bool> resultAction)
			{
				Message = message;
				MaterialCellList = materialCellList;
				ResultAction = resultAction;
			}
		}
	}
}
