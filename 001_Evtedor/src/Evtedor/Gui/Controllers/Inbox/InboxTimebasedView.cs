/*
 * Generic inbox body view for timer-based view models. It binds the action-button visibility, the
 * timer-versus-unavailable panels and the two description texts. The remaining-time label is not
 * pushed by the view model each second, so the view polls TimeLeftText every second. Subclasses
 * react to the timer button by overriding OnBtnClick.
 */
using Evtedor.Gui.Controllers.Inbox.ButtonSlot;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Inbox
{
    internal class InboxTimebasedView<T> : GuiView<T> where T : InboxTimebasedViewModel
	{
		[SerializeField]
		private Text _timerText;
		[SerializeField]
		private GameObject _timerObject;
		[SerializeField]
		private SpecialButton _timerButton;
		[SerializeField]
		private Text _timerDescText;
		[SerializeField]
		private Text _timerUnavailableDescText;

		private bool _hasTimerAction;
		private bool _timerActive;
		private string _timerDescription;
		private string _unavailableDescr;

		private bool HasTimerAction
		{
			get { return _hasTimerAction; }
			set
			{
				_hasTimerAction = value;
				// The action button is visible only while the view model reports a timer action.
				_timerButton.gameObject.SetActive(value);
			}
		}

		private bool TimerActive
		{
			get { return _timerActive; }
			set
			{
				_timerActive = value;
				_timerObject.gameObject.SetActive(value);
				// The timer panel and the unavailable text are shown in exclusion, one or the
				// other.
				_timerUnavailableDescText.gameObject.SetActive(!value);
			}
		}

		private string TimerDescription
		{
			get { return _timerDescription; }
			set
			{
				_timerDescription = value;
				_timerDescText.text = value;
			}
		}

		private string UnavailableDescr
		{
			get { return _unavailableDescr; }
			set
			{
				_unavailableDescr = value;
				_timerUnavailableDescText.text =  value;
			}
		}
     
		protected override void PrepareBindings()
		{
			base.PrepareBindings();
			Bind(() => HasTimerAction, (T vm) => vm.HasTimerAction);
			Bind(() => TimerActive, (T vm) => vm.TimerActive);
            Bind(() => TimerDescription, (T vm) => vm.Description);
			Bind(() => UnavailableDescr, (T vm) => vm.UnavailableDescr);
		}

		public override void OnCreate()
		{
			base.OnCreate();
			// The call is made by method name, starting immediately and then repeating every
			// second, so renaming UpdateTimer silently stops the label refresh.
			InvokeRepeating("UpdateTimer", 0, 1.0f);
			_timerButton.onClick.AddListener(OnBtnClick);
		}

		private void UpdateTimer()
		{
			_timerText.text = ViewModel.TimeLeftText;
		}

		/// <summary>
		/// The default does nothing, and subclasses override it to act on the timer button.
		/// </summary>
		protected virtual void OnBtnClick()
		{
		}
	}
}
