/*
 * Drives the replay overlay. Setup fills the fixed captions and records where the back button
 * starts. Init is then called for each replay with its duration, attacker name, squads and time
 * manager, and Update redraws the countdown every frame from the running battle state. When the
 * replay ends, ShowReplayFinishedMenu swaps the playback widgets for the end-of-replay group. Play
 * again swaps them back before raising ReplayAgain, and the back button raises ExitReplay. Setup
 * must run before HideReplayFinishedMenu, because that method restores the back button position
 * saved in Setup.
 */
namespace Evtedor.Gui.Controllers
{
	using System;
	using System.Collections.Generic;
	using Elravan.Locale;
	using Evtedor.Battle.Initialization;
	using Evtedor.Gui.Controllers.Elements;
	using UnityEngine;
	using UnityEngine.UI;
	using evtedor.battle;

	[Resource("Gui/Replay/ScreenReplay")]
	public class ScreenReplay : GuiController
	{
	    public event Action ReplayAgain;

	    public event Action ExitReplay;

	    [SerializeField]
	    private SpeedupTimeButton _speedUpButton;
	    [SerializeField]
		private GameObject _playAgainButton;
		[SerializeField]
		private RectTransform _backButton;
		[SerializeField]
		private Text _playAgainButtonLabel;
		[SerializeField]
		private Text _homeButtonLabel;
		[SerializeField]
		private GameObject _timerFrame;
		[SerializeField]
		private Text _timerLabel;
		[SerializeField]
		private Text _timerText;
		[SerializeField]
		private Text _agressorName;

		[SerializeField]
		private Modal _shelter;

		[SerializeField]
		private RectTransform _squadsContainer;
		[SerializeField]
		private GameObject _squadItemPrefab;
		[SerializeField]
		private RectTransform _backButtonsContainer;
		[SerializeField]
		private GameObject _endReplayHeader;
		[SerializeField]
		private Text _endReplayLabel;

		/// <summary>
		/// Captured in Setup so that HideReplayFinishedMenu can return the back button to this spot
		/// after ShowReplayFinishedMenu handed it to _backButtonsContainer.
		/// </summary>
		private Vector3 _backButtonInitPosition;
		/// <summary>
		/// Total replay length that Update counts down from. Init replaces a zero or negative
		/// duration with Defs.MAX_DURATION.
		/// </summary>
		private int _battleDuration;

		public void Setup(string backButtonCaption)
		{
			IsModal = true;
			_shelter.Init(_guiManager, this);
			_timerLabel.text = Locale.TryGet("replay_end_text");
			_playAgainButtonLabel.text = Locale.TryGet("replay_again");
			_homeButtonLabel.text = backButtonCaption;
			_backButtonInitPosition = _backButton.anchoredPosition;
			_endReplayLabel.text = Locale.TryGet("replay_ended");
		}

		public void Init(int duration, string agressorName, IEnumerable<Squad> squads, BattleTimeManager timeManager)
		{
			_battleDuration = duration > 0 ? duration : Defs.MAX_DURATION;
			InitSquads(squads);
			// After the text is set, the name label is placed at a y equal to the squad
			// container's height, keeping its current local x.
			_agressorName.text = Locale.TryGet("agressor_name", agressorName);

			(_agressorName.transform as RectTransform).anchoredPosition = new Vector3(_agressorName.transform.localPosition.x, _squadsContainer.sizeDelta.y);
			_speedUpButton.Init(timeManager);
		}

		private void InitSquads(IEnumerable<Squad> squads)
		{
			// Removes the squad elements left by any earlier Init, walking from the last child to
			// the first.
			for (int i = _squadsContainer.childCount - 1; i >= 0; i--)
			{
				var node = _squadsContainer.GetChild(i);
				if (node != null && node.gameObject != null)
				{
					GameObject.Destroy(node.gameObject);
				}
			}

			List<Squad> sortedSquads = new List<Squad>(squads);
			// Sorts ascending by extId, so ids 7, 2, 5 give elements in the order 2, 5, 7.
			sortedSquads.Sort((s1, s2) => s1.extId - s2.extId);

			foreach (var squad in sortedSquads)
			{
				var squadGO = _squadItemPrefab.InstantiateInParent<ReplaySquadElement>(_squadsContainer, false);
				squadGO.Init(_logic, squad);
			}
		}

		public void OnBackButtonClicked()
		{
			if (ExitReplay != null)
			{
				ExitReplay();
			}
		}

		public void OnPlayAgainClicked()
		{
			// The playback layout is restored before listeners run, so a restarted replay begins
			// with the squads, speed-up button, timer and name visible again.
			HideReplayFinishedMenu();
			if (ReplayAgain != null)
			{
				ReplayAgain();
			}
		}

		public void ShowReplayFinishedMenu()
		{
			_backButton.InitializeParent(_backButtonsContainer);
			EnablePlayAgainButton(true);
		}

		private void HideReplayFinishedMenu()
		{
			// Puts the back button back under this screen with both anchors at (1,1), the
			// top-right corner, then at the position saved in Setup.
			_backButton.InitializeParent(transform);
			var anchor = Vector2.one;
			_backButton.anchorMin = anchor;
			_backButton.anchorMax = anchor ;
			_backButton.anchoredPosition = _backButtonInitPosition;
			EnablePlayAgainButton(false);
		}

		/// <summary>
		/// Passing true shows play again, the shelter and the end header, and hides the squads,
		/// speed-up, timer and attacker name. Passing false does the reverse.
		/// </summary>
		private void EnablePlayAgainButton(bool enable)
		{
			_playAgainButton.SetActive(enable);
			_shelter.gameObject.SetActive(enable);
			_squadsContainer.gameObject.SetActive(!enable);
			_speedUpButton.gameObject.SetActive(!enable);
			_timerFrame.SetActive(!enable);
			_agressorName.gameObject.SetActive(!enable);
			_endReplayHeader.SetActive(enable);
		}

		private void Update()
		{
			if (evtedor.battle.State.instance != null)
			{
				// Remaining time is the duration minus the battle clock. For example, 180000 -
				// 45000 gives 135000 to the formatter. The text is left unchanged while no battle
				// state exists.
				_timerText.text = Evtedor.Utils.Converter.MsToFormatedString(_battleDuration - evtedor.battle.State.instance.time, true, false, false);
			}
		}
	}
}
