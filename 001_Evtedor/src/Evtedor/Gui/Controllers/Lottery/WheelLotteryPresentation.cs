/*
 * Runs the wheel lottery screen. Init reads the first lottery definition, fills the cost, token
 * and jackpot labels, hides other GUI, spawns the wheel scene, and then either loads the stored
 * wheel sectors or requests them from the server. Play and reset both check availability, price
 * any token shortage in real currency, then call the server and animate the wheel. The buttons
 * stay locked from each request until the animation or reward display ends. Closing restores the
 * cameras and, unless the player leaves for the shop, the regular GUI.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Configuration;
using Elravan.Log;
using evtedor;
using Evtedor.Fx.Chest;
using Evtedor.Models;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Lottery
{
	[Resource("Gui/Lotteries/WheelLotteryPresentation")]
	public class WheelLotteryPresentation : GuiController
	{
		[SerializeField] 
		private GameObject _wheelPrefab;
		[SerializeField]
		private Image[] _starImages;
		[SerializeField]
		private Text[] _jackpotValues;
		[SerializeField]
		private Text _topJackpot;
		[SerializeField]
		private Text _title;
		[SerializeField]
		private Text _tokens;
		[SerializeField]
		private Text _playButtonValue;
		[SerializeField]
		private Text _resetButtonValue;
		[SerializeField]
		private SpecialButton _startButton;
		[SerializeField]
		private SpecialButton _resetButton;
		[SerializeField]
		private SpecialButton _closeButton;
		[SerializeField]
		private LotteryWheelJackpotEffect _jackpotEffect;

		private GameObject _scene;
		private LotteryWheelController _wheelController;
		private LotteryDef _lotteryDef;
		private string _lotteryDefId;
		private bool _inited;
		public event Action CloseCallback;
		private int _realTokenCost;

		public void Init()
		{
			
			// Later calls return at once, so the scene is spawned only once per instance.
			if (_inited)
			{
				return;
			}

			_inited = true;

			// Both lines take the first entry, so the id and the definition match only if Keys and
			// Values enumerate in the same order.
			_lotteryDefId = _logic.Defs.lotteries.Keys.First();
			_lotteryDef = _logic.Defs.lotteries.Values.First();
			_realTokenCost = _logic.Defs.heroBoostConsumables[ReservedDefId.LotteryToken].realCost;
			
			SetTokensValue(_logic.Queries.GetConsumableCount(ReservedDefId.LotteryToken));
			_playButtonValue.text = GetPlayCost().ToString();
			_resetButtonValue.text = GetResetCost().ToString();

			for (int i = 0; i < _jackpotValues.Length && i < _lotteryDef.jackpots.Length; i++)
			{
				_jackpotValues[i].text = Formatter.SplitNumber(_lotteryDef.jackpots[i]);
			}

			_title.text = Elravan.Locale.Locale.TryGet(_lotteryDef.name).ToUpperInvariant();
				
			// Every open screen except this one and ScreenMessage is closed before the wheel scene
			// is spawned.
			_guiManager.CloseAllExcept(new List<Type> { typeof(WheelLotteryPresentation), typeof(ScreenMessage) }, false);
			_scene = Instantiate(_wheelPrefab);
			_guiManager.SetPresentationMode(true);

			ChestRewardCategory[] results = GetLotteryRewardCategorys();

			// Results are null when the saved data has no wheel sectors; the buttons then stay
			// locked until the server reply reaches OnInitDataResive.
			if (results == null)
			{
				SetButtonsState(false);
				_logic.ServerCommands.ResetLotteryWheel(false, false, _lotteryDefId, _logic.TimeProvider.GetTime(),
					OnInitDataResive);
			}
			else
			{
				OnInitDataResive(results);
			}
		}

		void OnInitDataResive(ChestRewardCategory[] results)
		{
			SetStars();
			_wheelController = _scene.GetComponent<LotteryWheelController>();
			_wheelController.Init(_logic, results);
			SetButtonsState(true);
		}

		private void SetStars()
		{
			int starsCount = GetStarsCount();
			SetJackpotText(starsCount);
			SetJackpotStars(starsCount);
		}

		private void SetStarsWithEffect()
		{
			int starsCount = GetStarsCount();

			_jackpotEffect.Show(() =>
			{
				SetJackpotText(starsCount);

				// starsCount is one-based here, so 3 stars read jackpots[2].
				int jackpotValue = _lotteryDef.jackpots[starsCount - 1];

				// Wraps the jackpot as a real-currency base resource, so 5000 gives
				// {"baseResource": {"type":"real", "amount": 5000}}, and the jackpot then reuses
				// the chest reward display; the doubled braces are format escapes.
				object json = haxe.Json.parse(string.Format(@"{{""baseResource"": {{""type"":""real"", ""amount"": {0}}}}}",
					jackpotValue));
				
				ShowRewardAnimation(new OpenChestResult(json));
			}, () => SetJackpotStars(starsCount));
		}

		private void SetJackpotText(int starsCount)
		{
			// Zero stars show "0"; any other count shows the jackpot for that star count.
			_topJackpot.text = starsCount > 0 ? Formatter.SplitNumber(_lotteryDef.jackpots[starsCount - 1]) : "0";
		}

		private void SetJackpotStars(int starsCount)
		{
			for (int i = 0; i < _starImages.Length && i < _lotteryDef.jackpots.Length; i++)
			{
				// Stars below the count get their normal look back; the rest are desaturated.
				if (i < starsCount)
				{
					GuiEffect.Reset(_starImages[i].gameObject, this);
				}
				else
				{
					GuiEffect.Desaturate(_starImages[i].gameObject, this);
				}
			}
		}

		public void OnPlayButtonClick()
		{
			CheckAvailability(GetSpinResults, GetPlayCost());
		}
		
		public void OnResetButtonClick()
		{
			CheckAvailability(GetNewWheelSectorsData, GetResetCost());
		}

		void CheckAvailability(Action<bool, int> action, int cost)
		{
			// With no lottery running, only a dialog appears and OK closes the screen; no tokens
			// are spent.
			if (!_logic.Queries.IsAnyLotteryAvailable(_logic.TimeProvider.GetTime()))
			{
				var popup = _guiManager.ShowDialog<SimpleDialog>();
				popup.InitOkDialog("lottery_timeover_title", "lottery_timeover_text");
												
				popup.OnOkCallback += Close;
				return;
			}

			SpendTokens(action, cost);
		}


		
		public void SpendTokens(Action<bool, int> callback, int cost)
		{
			// A shortage is charged in real currency: 3 tokens, a cost of 5 and a token price of
			// 10 give -2, so realUsage is 20 and the shown count is 0; the action then runs only
			// after OK.
			int newTokensCount = _logic.Queries.GetConsumableCount(ReservedDefId.LotteryToken) - cost;
			if (newTokensCount < 0)
			{
				var realUsage = _realTokenCost * -newTokensCount;
				newTokensCount = 0;

				var popup = _guiManager.ShowDialog<SimpleDialog>(false);
				popup.InitOkDialogWithArgs(
					"real_usage_dialog_label",
					"res_required_dialog_question",
					realUsage.ToString(),
					realUsage);
				popup.InitCostCheck(PlayerResources.Create("real", realUsage));

				popup.OnOkCallback += () =>
				{
					callback(true, newTokensCount);
				};

				// Entering the shop closes this screen through CloseBase, which skips the GUI
				// restore that Close performs.
				popup.OnShopEntered += () =>
				{
					ResetCameras();
					CloseBase();
				};

				return;
			}

			callback(false, newTokensCount);
		}

		void GetSpinResults(bool spendReal, int newTokensCount)
		{
			// Shows the locally computed token count and locks the buttons before the server call.
			SetTokensValue(newTokensCount);
			SetButtonsState(false);
			_logic.ServerCommands.GetLotteryWin(spendReal, _lotteryDefId, _logic.TimeProvider.GetTime(), OnResultReceive);
		}

		private void OnResultReceive(WheelLotteryChestResult result)
		{
			// Both branches end in ShowRewardAnimation, which unlocks the buttons; the jackpot
			// branch gets there only after its effect ends.
			_wheelController.StartRotate(result.sectorId, () =>
			{
				if (result.reward.lotteryReward != null)
				{
					SetStarsWithEffect();
				}
				else
				{
					ShowRewardAnimation(result.reward);
				}
			});
		}

		private void ShowRewardAnimation(OpenChestResult reward)
		{
			var chestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
			chestManager.ShowChestResult(new[] { reward });
			SetButtonsState(true);
		}

		void GetNewWheelSectorsData(bool spendReal, int newTokensCount)
		{
			SetTokensValue(newTokensCount);
			SetButtonsState(false);
			// Passes true as the first argument where Init passes false, and forwards whether real
			// currency was spent.
			_logic.ServerCommands.ResetLotteryWheel(true, spendReal, _lotteryDefId,
				_logic.TimeProvider.GetTime(), OnWheelSectorsReceive);
		}

		private void OnWheelSectorsReceive(ChestRewardCategory[] results)
		{
			// The buttons unlock only after the staggered sector refresh finishes.
			_wheelController.ResetWheelSectors(results, () =>
			{
				SetButtonsState(true);
			});
		}

		void DisposeScene()
		{
			if (_scene == null)
			{
				return;
			}

			Destroy(_scene);
		}

		protected override void OnDispose()
		{
			DisposeScene();
			base.OnDispose();
		}

		public override void Close()
		{
			ResetCameras();
			GuiManagerTools.ShowGui(_guiManager, _dataCenter);
			CloseBase();
		}

		void CloseBase()
		{
			if (CloseCallback != null)
			{
				CloseCallback();
			}
			
			base.Close();
		}

		void ResetCameras()
		{
			_guiManager.SetPresentationMode(false);
		}

		/// <summary>
		/// enable true unlocks the button and restores its colour; the default false desaturates
		/// and locks it, and a null button is skipped.
		/// </summary>
		void DisableButton(SpecialButton button, bool enable = false)
		{
			if (button == null)
			{
				return;
			}

			GuiEffect.DesaturateEnable(!enable, button.gameObject, this);
			button.Lock(!enable, this);
		}

		void SetButtonsState(bool enabled)
		{
			DisableButton(_startButton, enabled);
			DisableButton(_resetButton, enabled);
			// The close button is only locked, never desaturated.
			_closeButton.Lock(!enabled, this);
		}

		void SetTokensValue(int newTokensCount)
		{
			_tokens.text = Formatter.SplitNumber(newTokensCount);
		}

		/// <summary>
		/// Play and reset costs both use the first value of their cost maps.
		/// </summary>
		int GetPlayCost()
		{
			return _lotteryDef.playCost.Values.First();
		}

		int GetResetCost()
		{
			return _lotteryDef.resetCost.Values.First();
		}

		public int GetStarsCount()
		{
			// Unlike GetLotteryRewardCategorys, this does not check lotteryData or wheelLottery
			// for null.
			return _logic.Data.self.lotteryData.wheelLottery.starsCount;
		}

		public ChestRewardCategory[] GetLotteryRewardCategorys()
		{
			ChestRewardCategory[] results = null;

			if (_logic.Data.self.lotteryData != null && _logic.Data.self.lotteryData.wheelLottery != null &&
			    _logic.Data.self.lotteryData.wheelLottery.rewardCategorys != null)
			{
				results = _logic.Data.self.lotteryData.wheelLottery.rewardCategorys;
			}

			return results;
		}

		public override bool InOwnCanvas()
		{
			return true;
		}
	}
}
