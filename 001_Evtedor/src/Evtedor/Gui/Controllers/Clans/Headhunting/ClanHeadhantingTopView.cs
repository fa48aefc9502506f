/*
 * Shows the clan headhunting leaderboard as a scroll list of member elements, or a no-result
 * label. Show and Hide bracket the view model's OnShow/OnHide calls and the GuiManager.TopChanged
 * subscription. Both clear the scroll content, so each opening starts empty until the view model
 * delivers a sorted member list through the ShowMembers binding. The ShowMembers setter rebuilds
 * the elements, skipping members whose points are negative.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Elravan.Common;
using Evtedor.Clans.Data;
using Locale = Elravan.Locale.Locale;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using UnityEngine;
using Evtedor.Common;

namespace Evtedor.Gui.Controllers.Clans.Headhunting
{
	public class ClanHeadhantingTopView : GuiView<ClanHeadhantingTopViewModel>
	{
		private const int _forceScrollStep = 15;
		[SerializeField]
		private ScrollRect _scroller;
		[SerializeField]
		private Text _noResultText;

		/// <summary>
		/// When non-null, Update steps the content toward this anchored Y by 15 units per frame and
		/// snaps once it is within 15.
		/// </summary>
		private float? _targetScrollPosition;

		/// <summary>
		/// Member elements currently displayed. OnTopChanged uses it to close their dropdowns, and
		/// ShowMembers uses it to destroy them.
		/// </summary>
		private readonly List<ClanMemberElement> _members = new List<ClanMemberElement>();
		public void Show ()
		{
			// Content is cleared before OnShow so that rows from a previous opening never appear
			// with fresh data.
			ClearContent();
			ViewModel.OnShow();
			// Removing before adding keeps a single subscription even if Show is called twice
			// without Hide.
			GuiManager.TopChanged -= OnTopChanged;
			GuiManager.TopChanged += OnTopChanged;
			gameObject.SetActive(true);
		}

		public void Hide ()
		{
			gameObject.SetActive(false);
			ClearContent();
			GuiManager.TopChanged -= OnTopChanged;
			// OnHide runs after unsubscribing, which stops any pending member load in the view
			// model.
			ViewModel.OnHide();
		}

		[UsedImplicitly]
		private bool NoResultTextVisible
		{
			get { throw new NotSupportedException(); }
			set { _noResultText.gameObject.SetActive(value); }
		}

		[UsedImplicitly]
		public string NoResultText
		{
			get { throw new NotSupportedException(); }
			set { _noResultText.text = value; }
		}

		private void OnTopChanged(IGuiView guiView)
		{
			// When the top GUI view changes, every member's role dropdown is closed so none stays
			// open over another screen.
			foreach (var clanMemberElement in _members) {
				clanMemberElement.HideRoleDropdownList();
			}
		}

		private void ClearContent()
		{
			// Iterates backwards over child indices and destroys every child of the content,
			// including any that are not tracked in `_members`.
			for (var i = _scroller.content.childCount - 1; i >= 0; i--)
			{
				var child = _scroller.content.GetChild(i);
				if (child != null && child.gameObject != null)
				{
					Object.Destroy(child.gameObject);
				}
			}
			_members.Clear();
		}
		[UsedImplicitly]
		private List<ClanMemberData> ShowMembers
		{
			get { throw new UnityException(); }
			set {
				foreach (var member in _members) {
					if (member != null && member.gameObject != null) {
						Object.Destroy(member.gameObject);
					}
				}
				_members.Clear();

				// The loop index `i` counts over the whole list, skipped entries included, so
				// Place and the last-item flag use positions in the full sorted list.
				for (var i = 0; i < value.Count; i++)
				{
					var member = value[i];
					ClanMemberElement element;
					// Negative points mark members with no headhunting record in the view model,
					// so no element is created for them.
					if (member.ClanChestPoints < 0) {
						continue;
					}
					member.Place = i;
					element = GuiManager.ShowComponent<ClanMemberElement>(_scroller.content);
					GuiManager.ShareContainer(element);
					element.SetUserRole(member.Role);
					element.SetPlaceVisible(false);
					element.SetDonateLevelVisible(false);
					element.SetRatingVisible(false);
					element.SetClanChestPointsVisible(true);
					// The second argument is true only for the final index of the list.
					element.Init(member, i >= value.Count - 1);
					element.SetClanWarParticipationVisible(false);
					element.SetClanHeadhuntingParticipationVisible(false);
					_members.Add(element);
				}
			}
		}

		private void Update()
		{
			if (_targetScrollPosition != null) {
				var rt = (RectTransform)_scroller.content.transform;
				if (Mathf.Abs(rt.anchoredPosition.y - _targetScrollPosition.Value) < _forceScrollStep) {
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, _targetScrollPosition.Value);
					_targetScrollPosition = null;
					_scroller.movementType = ScrollRect.MovementType.Elastic;
				} else {
					rt.anchoredPosition = new Vector2(rt.anchoredPosition.x, rt.anchoredPosition.y + _forceScrollStep);
				}
			}
		}

		protected override void OnDispose ()
		{
			// Disposal goes through Hide, so the TopChanged handler is removed and the view
			// model's OnHide runs.
			Hide();
		}

		protected override void PrepareBindings ()
		{
			Bind(() =>NoResultTextVisible, vm => vm.NoResultTextVisible);
			Bind(() =>NoResultText, vm => vm.NoResultText);
			Bind(() =>ShowMembers, vm => vm.ShowMembers);
		}
	}
}
