/*
 * Extends the UI Button with what tutorial code needs: a name to be found by, registration with
 * ButtonsController while enabled, locks held by owner tokens, a hook that runs before the click
 * listeners, and a long-press event. The long press is timed in Update from the unscaled time
 * stored at pointer down, so game time scaling does not change its length.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Tutorial
{
	/// <summary>
	/// A button the tutorial can find by TutorialName, lock and decorate: it registers with the
	/// ButtonsController while enabled. Each Lock owner token keeps it non-interactable until that
	/// owner unlocks it. A press held for LongPressTime also fires onLongPress.
	/// </summary>
	public class SpecialButton : Button
	{
		private const float LongPressTime = 0.5f;

		[SerializeField]
		private string _tutorialName;
		[SerializeField]
		private bool _lockOnBatch = true;
		[SerializeField]
		private bool _desaturateTextOnLock = true;
		[SerializeField]
		private ButtonClickedEvent _onLongPress = new ButtonClickedEvent();

		private readonly HashSet<object> _lockTokens = new HashSet<object>();
		private event Action _beforeClick;
		/// <summary>
		/// -1 means no press is being timed; a non-negative value is the unscaled time the press
		/// began.
		/// </summary>
		private float _pressTime = -1;

		public string TutorialName
		{
			// An unset name reads as an empty string, never as null.
			get { return _tutorialName ?? string.Empty; }
			set { _tutorialName = value; }
		}

		public bool LockOnBatch
		{
			get { return _lockOnBatch; }
			set { _lockOnBatch = value; }
		}

		public bool DesaturateTextOnLock
		{
			get { return _desaturateTextOnLock; }
		}

		public ButtonClickedEvent onLongPress
		{
			get { return _onLongPress; }
		}

		public void SetButtonName(string buttonName)
		{
			TutorialName = buttonName;
		}

		/// <summary>
		/// Tokens are kept in a set, so locking twice with one token needs only one unlock. The
		/// button becomes interactable again only when every owner has unlocked, and this
		/// overwrites interactable as set elsewhere. Unlocking an unknown token just recomputes the
		/// flag.
		/// </summary>
		public void Lock(bool locked, object token)
		{
			if (locked)
				_lockTokens.Add(token);
			else
				_lockTokens.Remove(token);
			interactable = _lockTokens.Count == 0;
		}

		public void AddBeforeClickListner(Action listener)
		{
			_beforeClick += listener;
		}

		public void RemoveBeforeClickListner(Action listener)
		{
			_beforeClick -= listener;
		}

		protected virtual void OnEnable()
		{
			ButtonsController.Instance.RegisterButton(this);
		}

		protected virtual void OnDisable()
		{
			// Clears the press so a press held while the button is disabled cannot fire a long
			// press later.
			_pressTime = -1;
			ButtonsController.Instance.UnregisterButton(this);
		}

		public override void OnPointerDown(PointerEventData eventData)
		{
			base.OnPointerDown(eventData);
			_pressTime = Time.unscaledTime;
		}

		public override void OnPointerUp(PointerEventData eventData)
		{
			base.OnPointerUp(eventData);
			_pressTime = -1;
		}

		protected virtual void Update()
		{
			// Fires once per press. For example, pressed at 10.0, an Update at 10.3 returns, one
			// at 10.5 resets the time to -1 and invokes, and later frames return again.
			if (_pressTime < 0 || Time.unscaledTime - _pressTime < LongPressTime)
				return;
			_pressTime = -1;
			if (IsInteractable())
				_onLongPress.Invoke();
		}

		public override void OnPointerClick(PointerEventData eventData)
		{
			// Before-click listeners run ahead of the normal onClick, and only when the button is
			// active and interactable.
			if (isActiveAndEnabled && IsInteractable() && _beforeClick != null)
				_beforeClick();
			base.OnPointerClick(eventData);
		}
	}
}
