/*
 * Draws one first-day war base tile. Its background, and the glow image inherited from
 * ImageColorAnimator, take the sprite for the tile's difficulty. InitDone shows a completion
 * marker. InitPending shows the next base level and rebuilds a row of progress pips, one per base.
 * ProxyCallbacks attaches pointer callbacks to the button, and after that SetInteractable can
 * switch them on and off.
 */
using Evtedor.Fx;
using System;
using System.Collections.Generic;
using Evtedor.Input;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class WarFirstDayBaseElement : ImageColorAnimator
	{
		public enum Difficulty
		{
			Easy,
			Medium,
			Hard
		}

		[SerializeField] private Image _bg;
		[SerializeField] private GameObject _levelObject;
		[SerializeField] private Text _levelText;
		[SerializeField] private GameObject _doneMarker;
		[SerializeField] private Sprite _bgEasy;
		[SerializeField] private Sprite _bgMedium;
		[SerializeField] private Sprite _bgHard;
		[SerializeField] private GameObject _progressElementPrefab;
		[SerializeField] private GameObject _progressObject;
		[SerializeField] private Transform _progressContainer;
		[SerializeField] private Button _button;

		private readonly List<WarFirstDayBaseProgressElement> _progressElements = new List<WarFirstDayBaseProgressElement>();
		private ExtendedEventTrigger _eventTrigger;

		public void InitDone(Difficulty difficulty)
		{
			SetDifficulty(difficulty);
			_progressObject.SetActive(false);
			_levelObject.SetActive(false);
			_doneMarker.SetActive(true);
		}

		public void InitPending(Difficulty difficulty, int basesTotal, int basesWon, int nextBaseLevel)
		{
			SetDifficulty(difficulty);
			_doneMarker.SetActive(false);
			_levelObject.SetActive(true);
			// The level is zero-based, so 0 displays as 1.
			_levelText.text = (nextBaseLevel + 1).ToString();
			_progressObject.SetActive(true);

			foreach (var element in _progressElements)
			{
				// Unity destroys objects at the end of the frame, so each old pip is unparented
				// first; this leaves the container holding only the new pips straight away.
				element.transform.SetParent(null);
				Destroy(element.gameObject);
			}

			_progressElements.Clear();

			// With 5 bases and 2 won, pips 0 and 1 show as done and pips 2 to 4 as pending; a
			// total of 0 leaves the row empty.
			for (var i = 0; i < basesTotal; i++)
			{
				var element = _progressElementPrefab.InstantiateInParent<WarFirstDayBaseProgressElement>(_progressContainer);
				element.SetDone(i < basesWon);
				_progressElements.Add(element);
			}
		}

		public void SetInteractable(bool value)
		{
			// Before ProxyCallbacks has run there is no trigger, and the call does nothing.
			if (_eventTrigger != null)
			{
				_eventTrigger.enabled = value;
			}
		}

		private void SetDifficulty(Difficulty difficulty)
		{
			switch (difficulty)
			{
				case Difficulty.Easy:
					_bg.sprite = _bgGlow.sprite = _bgEasy;
					break;

				case Difficulty.Medium:
					_bg.sprite = _bgGlow.sprite = _bgMedium;
					break;

				case Difficulty.Hard:
					_bg.sprite = _bgGlow.sprite = _bgHard;
					break;

				default:
					// Reached only by a value cast to Difficulty that lies outside its three
					// members.
					throw new ArgumentOutOfRangeException("difficulty", difficulty, null);
			}
		}

		public static Difficulty ParseDifficulty(string difficulty)
		{
			// Matching is exact and case-sensitive: "Easy" or any unknown string throws
			// ArgumentException.
			switch (difficulty)
			{
				case "easy": return Difficulty.Easy;
				case "medium": return Difficulty.Medium;
				case "hard": return Difficulty.Hard;
			}

			throw new ArgumentException();
		}

		public void ProxyCallbacks(Dictionary<EventTriggerType, UnityEngine.Events.UnityAction<BaseEventData>> callbacks)
		{
			_eventTrigger = GuiEventProxy.InitEventTrigger(_button.gameObject, callbacks);
		}
	}
}
