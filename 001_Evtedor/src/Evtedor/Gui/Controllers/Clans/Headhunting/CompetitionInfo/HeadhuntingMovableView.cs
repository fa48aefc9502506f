/*
 * Base view that slides a marker along its own width to follow a 0–1 progress value from the bound
 * view model. Each progress change starts a coroutine while the object is active, and Start
 * applies the view model's current value. The first move waits one frame so the layout sizes
 * exist.
 */
using System.Collections;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
	public abstract class HeadhuntingMovableView<T> : GuiView<T> where T : HeadhuntingMovableViewModel
	{
		[SerializeField] protected RectTransform _movingObject;
		private bool _firstMoveComplete;
		private RectTransform _rectTransform;
		private float _currentProgress;

		protected float PixelPerScreen
		{
			get { return _rectTransform.rect.width; }
		}

		private float Progress
		{
			get { return _currentProgress; }
			set
			{
				_currentProgress = value;
				if (gameObject.activeInHierarchy)
				{
					// The coroutine only starts while the object is active; Start makes up for
					// values missed while it was inactive.
					StartCoroutine(Move(value));
				}
			}
		}

		protected override void PrepareBindings()
		{
			base.PrepareBindings();
			Bind(() => Progress, vm => vm.Progress);
		}

		public override void OnCreate()
		{
			base.OnCreate();
			_rectTransform = GetComponent<RectTransform>();
		}

		protected override void Start()
		{
			base.Start();
			if (ContainsViewModel)
			{
				Progress = ViewModel.Progress;
			}
		}

		protected IEnumerator Move(float relativeProgress)
		{
			if (!_firstMoveComplete)
			{
				_firstMoveComplete = true;
				// Only the first move waits, so rect sizes are laid out before they are read.
				yield return new WaitForEndOfFrame();
			}
			Vector2 sizeDelta = _movingObject.rect.size;
			// Centres the marker on the progress point: with width 600, progress 0.5 and a marker
			// 40 wide, the left edge goes to 280 and the right edge to 320. Its vertical offset
			// stays as it was.
			var newPos = new Vector2(relativeProgress*PixelPerScreen - sizeDelta.x/2, _movingObject.offsetMin.y);
			_movingObject.offsetMin = newPos;
			_movingObject.offsetMax = newPos + sizeDelta;
			OnMove();
		}

		protected virtual void OnMove()
		{
		}
	}
}
