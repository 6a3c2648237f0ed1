/*
 * Shows a paged set of help images in a window. Each Show can replace the sprite list from its
 * arguments, resets to the first page, and wires the buttons: next and prev step through pages and
 * are hidden when there is only one page, and back closes the window.
 */
using UnityEngine;
using UnityEngine.UI;
using UniRx;
using Otogi;

namespace Albevio
{
	public class SkillHelpPanelWindow : AnimationWindow
	{
		[SerializeField]
		private Image panel = null;

		[SerializeField]
		private Button next = null;

		[SerializeField]
		private Button prev = null;

		[SerializeField]
		private Button back = null;

		[SerializeField]
		private Sprite[] Sprites = null;
		private int spriteIndex = 0;

		public override void Show(Window.Arguments args = null)
		{
			base.Show(args);
			var arguments = args as Arguments;
			if(arguments != null && arguments.Sprites != null)
			{
				// The passed list overwrites the field, so a later Show without arguments reuses
				// it.
				Sprites = arguments.Sprites;
			}
			spriteIndex = 0;
			// Sprites must hold at least one sprite, or this indexing throws.
			panel.sprite = Sprites[spriteIndex];


			if(Sprites.Length > 1)
			{
				next.gameObject.SetActive(true);
				prev.gameObject.SetActive(true);
				next.OnClickAsObservableWithEffect().Subscribe(_ =>
				{
					// Clamping stops at the ends: with 3 sprites at index 2, next stays on index
					// 2.
					spriteIndex = Mathf.Clamp(spriteIndex + 1, 0, Sprites.Length - 1);
					panel.sprite = Sprites[spriteIndex];
				}).AddTo(autoDisposable);

				prev.OnClickAsObservableWithEffect().Subscribe(_ =>
				{
					spriteIndex = Mathf.Clamp(spriteIndex - 1, 0, Sprites.Length - 1);
					panel.sprite = Sprites[spriteIndex];
				}).AddTo(autoDisposable);
			}
			else
            {
				next.gameObject.SetActive(false);
				prev.gameObject.SetActive(false);
			}

			back.OnClickAsObservableWithEffect().Subscribe(_ =>
			{
				Close();
			}).AddTo(autoDisposable);
		}

		public class Arguments : Window.Arguments
		{
			public Sprite[] Sprites;

			public Arguments(Sprite[] sprites)
			{
				Sprites = sprites;
			}
		}
	}
}
