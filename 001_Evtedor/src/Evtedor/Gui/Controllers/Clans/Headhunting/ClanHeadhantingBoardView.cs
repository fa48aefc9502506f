/*
 * Builds the clan headhunting board: status labels for the event, attempt counters and one item
 * view per active enemy base in a scroll list. Every UI property here is write-only, and its
 * getter throws. PrepareBindings links each property to the matching ClanHeadhantingBoardViewModel
 * value, and the setters push those values into Unity components. The Enemies setter rebuilds the
 * list from scratch on each assignment. It destroys the old item views first, so `_enemies` only
 * ever holds views created by the latest assignment.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;
using Locale = Elravan.Locale.Locale;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
	public class ClanHeadhantingBoardView : GuiView<ClanHeadhantingBoardViewModel>
	{
		/// <summary>
		/// Pixels the content moves per frame during a forced scroll, and also the distance at
		/// which it snaps to the target.
		/// </summary>
		private const int _forceScrollStep = 15;
		[SerializeField]
		private ScrollRect _scroller;
		[SerializeField]
		private Text _noResultText;
		[SerializeField]
		private GameObject _completedMileText;
		[SerializeField]
		private Text _attempts;
		[SerializeField]
		private Text _noBasesMessage;
		[SerializeField]
		private GameObject _buyableAttempts;
		[SerializeField]
		private Text _buyableAttemptsCount;
		/// <summary>
		/// Item views currently under the scroll content, kept so the next Enemies assignment can
		/// destroy them.
		/// </summary>
		private readonly List<ClanHhNpcItemView> _enemies = new List<ClanHhNpcItemView>();
 		/// <summary>
 		/// When non-null, Update drives the content toward this anchored Y. Null means no forced
 		/// scroll is in progress.
 		/// </summary>
 		private float? _targetScrollPosition;

		public void Show ()
		{
			gameObject.SetActive(true);
		}

		public void Hide ()
		{
			gameObject.SetActive(false);
		}

		/// <summary>
		/// Setter only: true shows the completed marker and false hides it. Reading throws.
		/// </summary>
		[UsedImplicitly]
		private bool MileIsCompleted
		{
			get { throw new NotSupportedException(); }
			set { _completedMileText.SetActive(value); }
		}

		[UsedImplicitly]
		private bool NoParticipateEventLabelVisible
		{
			get { throw new NotSupportedException(); }
			set { _noResultText.gameObject.SetActive(value); }
		}

		[UsedImplicitly]
		private bool AttemptsEventLabelVisible
		{
			get { throw new NotSupportedException(); }
			set { _attempts.gameObject.SetActive(value); }
		}

		[UsedImplicitly]
		private bool BuyableAttemptsLabelVisible
		{
			get { throw new NotSupportedException(); }
			set { _buyableAttempts.gameObject.SetActive(value); }
		}

		[UsedImplicitly]
		private int BuyableAttemptsCountText
		{
			get { throw new NotSupportedException(); }
			// The count is formatted with Formatter.SplitNumber instead of a plain ToString.
			set { _buyableAttemptsCount.text = Formatter.SplitNumber(value); }
		}

		[UsedImplicitly]
		private string NoParticipateEventLabelText
		{
			get { throw new NotSupportedException(); }
			set { _noResultText.text = value; }
		}

		[UsedImplicitly]
		private string AttemptsText
		{
			get { throw new NotSupportedException(); }
			set { _attempts.text = value; }
		}

		[UsedImplicitly]
		private bool NoBasesLabelVisible
		{
			get { throw new NotSupportedException(); }
			set { _noBasesMessage.gameObject.SetActive(value); }
		}

		[UsedImplicitly]
		private string NoBasesText
		{
			get { throw new NotSupportedException(); }
			set { _noBasesMessage.text = value; }
		}

		private void Update()
		{
			// Each frame the content moves 15 units up until it is within 15 of the target, then
			// snaps exactly. For example, from y=0 toward 40 it goes 15, then 30, and since
			// |30−40|=10 is below 15 it is set to 40.
			if (_targetScrollPosition != null) {
				var rt = (RectTransform)_scroller.content.transform;
				if (Mathf.Abs(rt.anchoredPosition.y - _targetScrollPosition.Value) < _forceScrollStep) {
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, _targetScrollPosition.Value);
					_targetScrollPosition = null;
					// The target is cleared so the next frames stop stepping, and elastic movement
					// is restored.
					_scroller.movementType = ScrollRect.MovementType.Elastic;
				} else {
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + _forceScrollStep);
				}
			}
		}

		protected override void OnDispose ()
		{
			// Disposal only deactivates the object. The enemy item views stay as children until
			// the next Enemies assignment or object destruction.
			Hide();
		}

		protected override void PrepareBindings ()
		{
			Bind(() => this.MileIsCompleted, vm => vm.MileIsCompleted);
			Bind(() => this.NoBasesLabelVisible, vm => vm.NoBasesLabelVisible);
			Bind(() => this.AttemptsText, vm => vm.AttemptsText);
			Bind(() => this.NoBasesText, vm => vm.NoBasesText);
			Bind(() => this.NoParticipateEventLabelVisible, vm => vm.NoParticipateEventLabelVisible);
			// This label's visibility follows EnoughAttmpts, so it is shown only while the event
			// is active and attacks remain.
			Bind(() => this.AttemptsEventLabelVisible, vm => vm.EnoughAttmpts);
			Bind(() => this.Enemies, vm => vm.Enemies);
			Bind(() => this.NoParticipateEventLabelText, vm => vm.NoParticipateEventLabelText);
			Bind(() => this.BuyableAttemptsLabelVisible, vm => vm.BuyableAttemptsLabelVisible);
			Bind(() => this.BuyableAttemptsCountText, vm => vm.BuyableAttemptsCountText);
		}

		[UsedImplicitly]
		public List<ClanHhNpcItemViewModel> Enemies
		{
			get { throw new NotSupportedException(); }
			set {
				// Old views are destroyed before new ones are created, so repeated property
				// changes never stack duplicate rows. `value` must be non-null because `.Count` is
				// read.
				foreach (var enemy in _enemies) {
					Destroy(enemy.gameObject);
				}
				_enemies.Clear();
				for (var i = 0; i < value.Count; i++)
				{
					// Each item view is parented under the scroll content and given its own view
					// model, in list order.
					var element = GuiManager.ShowComponent<ClanHhNpcItemView>(_scroller.content, value[i]);
					_enemies.Add(element);
				}
			}
		}
	}
}
