/*
 * Holds the league views of the tournament section. TopDialogTournamentLeagues splits a flat
 * league index into a league and a division and lights the markers of the matching
 * TopDialogTournamentLeagueElement. TopDialogTournamentLeagueMovementElement shows one league
 * entry with an arrow relative to the user's league and its gold and chest rewards. Once
 * SetAsCurrent is called, that entry also gets a find-me click.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Resources;
using Elravan.Locale;
using Evtedor.SharedLogic;
using Evtedor.Models;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Tutorial;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournamentLeagueElement : MonoBehaviour
	{
		[SerializeField] private GameObject _currentLeagueMarker;
		[SerializeField] private GameObject[] _currentDivisionMarkers;

		public void SetCurrent(bool current, int division)
		{
			_currentLeagueMarker.SetActive(current);
			for (int i = 0; i < _currentDivisionMarkers.Length; i++) {
				// Only one division marker is lit, and only on the current league; a division
				// outside the marker array lights none.
				_currentDivisionMarkers[i].SetActive(current && division == i);
			}
		}
	}

	public class TopDialogTournamentLeagueMovementElement : MonoBehaviour
	{
		[SerializeField] private Image _titleBack;
		[SerializeField] private Text _titleText;
		[SerializeField] private TournamentLeagueElement _league;
		[SerializeField] private Image _arrowImage;
		[SerializeField] private GameObject _chestRewardObject;
		[SerializeField] private Image _chestRewardImage;
		[SerializeField] private GameObject _goldRewardObject;
		[SerializeField] private Text _goldRewardText;
		[SerializeField] private GameObject _youAreHereItem;
		[SerializeField] private SpritesMap _sprites;

		private Action _findMeCallback;	

		/// <summary>
		/// Resets the entry to its non-current look, with the "other" background, the button
		/// disabled and the you-are-here marker hidden. SetAsCurrent switches it to the current
		/// look afterwards.
		/// </summary>
		public void Init(ISharedLogic logic, int league, int userLeague)
		{
			gameObject.SetActive(true);
			_league.Init(league);
			SetArrow(league, userLeague);
			_titleBack.sprite = _sprites.GetSprite("other");
			GetComponent<SpecialButton>().enabled = false;
			_youAreHereItem.SetActive(false);
		}

		public void SetTitleText(string text)
		{
			_titleText.text = text;
		}

		public void SetAsCurrent(Action cb)
		{
			// The callback is stored and run by OnClicked. It is reachable only after the
			// SpecialButton is enabled below.
			_findMeCallback = cb;
			_titleBack.sprite = _sprites.GetSprite("current");
			_youAreHereItem.SetActive(true);
			GetComponent<SpecialButton>().enabled = true;
		}

		public void OnClicked()
		{
			if (_findMeCallback != null) {
				_findMeCallback();
			}
		}

		private void SetArrow(int league, int currentLeague)
		{
			// With no arrow image assigned, the arrow is left alone.
			if (_arrowImage == null) { return ;}
			_arrowImage.gameObject.SetActive(league != currentLeague);

			// A league above the user's league gets an up arrow and one below gets a down arrow;
			// the user's own league shows none.
			if (league > currentLeague) {
				_arrowImage.sprite = _sprites.GetSprite("up_arrow");
			} else if (league < currentLeague) {
				_arrowImage.sprite = _sprites.GetSprite("down_arrow");
			}
		}

		public void SetReward(lanvetor.evtedor.defData.DefData defs, lanvetor.evtedor.defData.TournamentPromoteReward leagueReward)
		{
			// Gold is shown only when the reward has a real amount. The chest icon is found by
			// looking up chestId in defs.chests and loading that def's icon through
			// ResourceStorage.
			var hasGold = leagueReward != null && leagueReward.real != null;
			_goldRewardObject.SetActive(hasGold);
			if (hasGold) {
				_goldRewardText.text = leagueReward.real.Value.ToString();
			}
			var hasChest = leagueReward != null && leagueReward.chestId != null;
			_chestRewardObject.SetActive(hasChest);
			if (hasChest) {
				var chestDef = defs.chests[leagueReward.chestId];
				_chestRewardImage.sprite = ResourceStorage.Instance.Get<Sprite>(chestDef.icon).Asset;
			}
		}
	}

	public class TopDialogTournamentLeagues : MonoBehaviour
	{
		[SerializeField] private TopDialogTournamentLeagueElement[] _leagueElements;

		public void SetCurrentLeague(int leagueIdx)
		{
            // The flat index packs three divisions per league; for example, index 7 gives league
            // 2, division 1.
            var leagueNumber = leagueIdx / 3;
            var divisionNumber = leagueIdx % 3;
            for (var i = 0; i < _leagueElements.Length; i++)
            {
                // -1 means no current league: -1 / 3 is 0 in C#, so the explicit check is what
                // keeps league 0 from being marked.
                _leagueElements[i].SetCurrent(leagueIdx != -1 && i == leagueNumber, divisionNumber);
            }
		}
	}
}
