/*
 * Fills a map item popup either with plain text or with a title, rewards, a price and action
 * buttons. Both modes first share the owner's service container. DataCenter and the other lookups
 * depend on that container, so the call must come first. In the full mode, the attack price is
 * kept current by listening to player level changes until Destroy unsubscribes.
 */
using System.Collections.Generic;
using Elravan.Common;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Evtedor.GlobalMap
{
	public class GlobalItemPopup : GlobalItemPopupBase
	{
		[SerializeField] private Text _title;
		[SerializeField] private GlobalItemPopupRewardsContainer _rewards;
		[SerializeField] private Text _text;
		[SerializeField] private Text _priceButtonText;
		[SerializeField] private GameObject _buttonsAndRewardContainer;
		[SerializeField] private CountdownLabel _timerBar;
		//-----------------------------------------------------------------------------------------
		private IDataCenter DataCenter
		{
			get { return container.Use<IDataCenter>(); }
		}

		//-----------------------------------------------------------------------------------------
		public void InitText(string text, IContainerDependent containerOwner)
		{
			containerOwner.ShareContainer(this);
			_buttonsAndRewardContainer.SetActive(false);
			_title.gameObject.SetActive(false);
			// In text mode, the rewards are reset with null services.
			_rewards.Init(null,null,null,false);
			foreach (var entry in _buttons)
			{
				entry.Button.gameObject.SetActive(false);
			}
			_text.gameObject.SetActive(true);
			_text.text = text;
		}
		
		//-----------------------------------------------------------------------------------------
		public void Init(string name, lanvetor.evtedor.gameData.BattleRewardAtStake reward, IContainerDependent containerOwner, Dictionary<CanvasButtonType, UnityAction> callbacks,
			double timer = 0, bool alwaysShowRewards = false)
		{
			containerOwner.ShareContainer(this);
			// The level argument is ignored, and the price is always reread from AttackCost.
			DataCenter.PlayerModel.LevelChanged += InitAttackPrice;
			InitAttackPrice(DataCenter.PlayerModel.Level);

			_title.gameObject.SetActive(true);
			_title.text = name;
			_buttonsAndRewardContainer.SetActive(true);
			_rewards.Init(container.Use<IGuiManager>(), DataCenter, reward, alwaysShowRewards);
			_callbacks = callbacks;
			foreach (var entry in _buttons)
			{
				// Only buttons with a callback are shown. Their listeners are cleared first, so
				// repeated Init calls do not stack handlers.
				var exist = _callbacks.ContainsKey(entry.ButtonType);
				entry.Button.gameObject.SetActive(exist);
				if (exist)
				{
					entry.Button.onClick.RemoveAllListeners();
					entry.Button.onClick.AddListener(_callbacks[entry.ButtonType]);
				}
			}
			_text.gameObject.SetActive(false);
			InitTimer(timer);
		}

		//-----------------------------------------------------------------------------------------
		private void InitTimer(double timeEnd)
		{
			if (_timerBar == null)
			{
				return;
			}
			// An end time of zero or less, which is the default, hides the countdown. The timer
			// bar itself is optional.
			var active = timeEnd > 0;
			_timerBar.gameObject.SetActive(active);
			if (!active)
			{
				return;
			}
			_timerBar.Init(container.Use<ISharedLogic>().TimeProvider);
			_timerBar.SetEndTime(timeEnd);
		}

		//-----------------------------------------------------------------------------------------
		public override void Destroy()
		{
			_callbacks = null;
			// Guards the unsubscribe in case the container yields no data center.
			if (DataCenter != null)
			{
				DataCenter.PlayerModel.LevelChanged -= InitAttackPrice;
			}
			base.Destroy();
		}

		//-----------------------------------------------------------------------------------------
		private void InitAttackPrice(int level)
		{
			_priceButtonText.text = Formatter.SplitNumber(DataCenter.PlayerModel.AttackCost);
		}
	}
}
