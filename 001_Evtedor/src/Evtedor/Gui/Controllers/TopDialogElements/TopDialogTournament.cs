/*
 * Shows the tournament section of the tops dialog. It picks one of three layouts from the
 * tournament state: a leagues overview, the live rating, or the finished-season result. The
 * leagues overview is also used, with no current league, for players below the minimum level. Init
 * passes the services and league icons to the rating and finished children, and it must run before
 * Show, which reads the stored data center. Show runs again when the season advances, because it
 * subscribes itself to the matching model event. Dispose removes all three subscriptions and
 * disposes the rating child.
 */
using RSG;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.TopDialogElements;
using Elravan.Locale;
using System;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Models;
using Evtedor.Utils;
using Evtedor.Fx.Chest;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Utils;
using Evtedor.Social;

namespace Evtedor.Gui.Controllers.TopDialogElements
{
	public class TopDialogTournament : MonoBehaviour, IDisposable 
	{
		[SerializeField] private Text _minLevelText;
		[SerializeField] private Text _minLevelText2;
		[SerializeField] private Text _topHit;
		[SerializeField] private Text _bottomHit;
		[SerializeField] private GameObject _timer;
		[SerializeField] private GameObject _leaguesPrefab;
		[SerializeField] private GameObject _leaguesRoot;
		[SerializeField] private RectTransform _leaguesContainer;
		[SerializeField] private TopDialogTournamentRating _rating;
		[SerializeField] private TopDialogTournamentFinished _finished;
		[SerializeField] private Sprite[] _leagueIcons;

		private IDataCenter _dataCenter;
		private TopDialogTournamentLeagues _leagues;

		public void Init(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager, IPlayerInfoManager playerInfoManager)
		{
			_dataCenter = dataCenter;
			_rating.Init(dataCenter, logic, guiManager, playerInfoManager, _leagueIcons);
			_finished.Init(dataCenter, logic, guiManager, _leagueIcons);
		}

		public void Show()
		{
			// The timer is hidden for every state before the layout is chosen.
			_timer.SetActive(false);
			switch (_dataCenter.Tournament.State) {
				case TournamentModel.TournamentState.MinLevel:
					ShowMinLevel();
				break;
				case TournamentModel.TournamentState.NotStarted:
					ShowNotStarted();
					// Removing then adding keeps a single subscription when Show runs again.
					// Subscriptions from earlier states stay in place here; only Dispose removes
					// them.
					_dataCenter.Tournament.SeasonStarted -= Show;
					_dataCenter.Tournament.SeasonStarted += Show;
				break;
				case TournamentModel.TournamentState.InProgress:
					
					ShowRating();
					_dataCenter.Tournament.SeasonEnded -= Show;
					_dataCenter.Tournament.SeasonEnded += Show;
				break;
				case TournamentModel.TournamentState.Ended:
				ShowEnded();
				_dataCenter.Tournament.SeasonCleared -= Show;
				_dataCenter.Tournament.SeasonCleared += Show;
				break;
				default:
				// A state outside the four handled ones is treated as an error rather than leaving
				// the section blank.
				throw new Exception("Invalid tournament state " + _dataCenter.Tournament.State);
			}
		}

		private void ShowEnded()
		{
			_leaguesRoot.SetActive(false);
			_rating.gameObject.SetActive(false);
			_finished.gameObject.SetActive(true);
			_finished.Show();
		}

		private void ShowRating()
		{
			_leaguesRoot.SetActive(false);
			_finished.gameObject.SetActive(false);
			_rating.gameObject.SetActive(true);
			_rating.ShowRating();
		}

		private void ShowMinLevel()
		{
			// Reuses the not-started layout with no highlighted league (-1), then swaps the hit
			// texts for the two minimum-level texts.
			ShowNotStarted(false);
			_topHit.gameObject.SetActive(false);
			_bottomHit.gameObject.SetActive(false);
			_minLevelText.gameObject.SetActive(true);
			_minLevelText2.gameObject.SetActive(true);
			// The level shown is minPlayerLevel + 1; for example, a stored 4 is shown as 5.
			_minLevelText.text = Locale.TryGet("tournament_min_level_text", (_dataCenter.Defs.tournament.minPlayerLevel + 1).ToString());
			_minLevelText2.text = Locale.TryGet("tournament_min_level_title", (_dataCenter.Defs.tournament.minPlayerLevel + 1).ToString());
		}

		private void ShowNotStarted(bool currentLeague = true)
		{
			_topHit.gameObject.SetActive(true);
			_bottomHit.gameObject.SetActive(true);
			_minLevelText.gameObject.SetActive(false);
			_minLevelText2.gameObject.SetActive(false);

			_rating.gameObject.SetActive(false);
			_finished.gameObject.SetActive(false);
			_leaguesRoot.SetActive(true);
			// The leagues view is instantiated from the prefab the first time it is needed and
			// reused afterwards.
			if (_leagues == null) {
				_leagues = _leaguesPrefab.InstantiateInParent<TopDialogTournamentLeagues>(_leaguesContainer);
			}
			_leagues.gameObject.SetActive(true);
			if (currentLeague) {
				_leagues.SetCurrentLeague(_dataCenter.Tournament.League);
			} else {
				_leagues.SetCurrentLeague(-1);
			}
		}

		public void Dispose ()
		{
			_dataCenter.Tournament.SeasonStarted -= Show;
			_dataCenter.Tournament.SeasonCleared -= Show;
			_dataCenter.Tournament.SeasonEnded -= Show;
			_rating.Dispose();
		}
	}
}
