/*
 * Drives a market tile for chests in three modes picked by the element type: the recurring free
 * chest, a one-off free chest, and a purchasable chest that may be time-limited or on sale. Every
 * mode runs InitChestItem first. It cancels both pending tick events and then fills the title,
 * description and icon, so repeated initialisation never leaves an older timer alive. The
 * free-chest countdown re-runs its own initialiser when the free time arrives. A limited chest
 * schedules marking the element expired at its end time, and Dispose cancels whatever ticks
 * remain.
 */
using System;
using UnityEngine.UI;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PremiumElementChest : PremiumElementBase
	{
		private readonly Evtedor.Gui.Controllers.Elements.Market.PremiumElement _premiumElement;
        private readonly MarketManager _marketManager;
        private PremiumItemPriceElement _smallTimerElem;
        private Text _smallBottomText;
        private Button _infoButton;

	    /// <summary>
	    /// Pending global tick that refreshes the free chest when it becomes available; null when
	    /// none is scheduled.
	    /// </summary>
	    private ITickEvent _freeChestTick;
	    /// <summary>
	    /// Pending global tick that expires a limited chest at its end time; null when none is
	    /// scheduled.
	    /// </summary>
	    private ITickEvent _limitedChestTick;
	    private readonly ISharedLogic _logic;
	    private readonly IDataCenter _dataCenter;

	    internal PremiumElementChest(Evtedor.Gui.Controllers.Elements.Market.PremiumElement premiumElement, int fontSize, Image itemIcon, Text bottomText, UnityEngine.Font bottomFont, int bottomFontSize, Text topText, PremiumItemPriceElement priceElement, Action updateStatusIcon, Text smallBottomText, MarketManager marketManager, Button infoButton, PremiumItemPriceElement smallTimerElem, ref ITickEvent freeChestTick, ref ITickEvent limitedChestTick, ISharedLogic logic, IDataCenter dataCenter, Text saleText)
	        : base(itemIcon, bottomText, topText, priceElement, updateStatusIcon, fontSize, bottomFont, bottomFontSize, saleText)
		{
			_premiumElement = premiumElement;
            PremiumElementData = _premiumElement.Data;
            _freeChestTick = freeChestTick;
            _limitedChestTick = limitedChestTick;
		    _smallBottomText = smallBottomText;
            _marketManager = marketManager;
		    _infoButton = infoButton;
            _smallTimerElem = smallTimerElem;
            _logic = logic;
            _dataCenter = dataCenter;
		}

	    public override void Init()
	    {
            var data = PremiumElementData as MarketChestData;
            // Types other than the three chest kinds fall to default and leave the tile
            // uninitialised.
            switch (data.Type)
            {
                case PremiumMarketContent.PremiumElementType.FreeChestItem: 
                    InitFreeChestItem();
                    break;
                case PremiumMarketContent.PremiumElementType.UniqueFreeChestItem: 
                    InitUniqueFreeChestItem();
                    break;
                case PremiumMarketContent.PremiumElementType.CommonChestItem: 
                    InitCommonChestItem(data.DefId);
                    break;
                default: break;
	        }
	    }

        public string InitFreeChestItem()
		{
		    _premiumElement.MainButton.TutorialName = "DailyFreeChect";
		    var id = _logic.Queries.GetFreeChestId();
            // Without free-chest or regular-chest state, the reward index falls back to 0.
            var index = _logic.Data.self.freeChest != null && _logic.Data.self.freeChest.regular != null ? _logic.Data.self.freeChest.regular.idx : 0;
		    var chest = _logic.Defs.chests[id];
            
            InitChestItem(id);

		    var t = _logic.TimeProvider.GetTime();
            var nextFreeChestTime = _logic.Queries.GetFreeChestTime();
			// Example: with now at 1000 and the next free time at 1600, the price shows a
			// countdown of 600. Once now reaches 1600, it reads free instead.
			if (t >= nextFreeChestTime)
			{
				_priceElement.InitCommon("Free", Locale.TryGet("free"));
			}
			else
			{
				_priceElement.InitTime("Time", (long)nextFreeChestTime - t, Locale.TryGet("chest_next_free"));
			    // When the tick fires, the whole initialiser runs again. InitChestItem cancels the
			    // old handle first, and because the time has now passed, the price switches to
			    // free without scheduling another tick.
			    _freeChestTick = _logic.GlobalTicks.AddAt(nextFreeChestTime, () =>
			    {
			        InitFreeChestItem();
			    });
			}

		    var rewardInfo = _logic.Queries.GetRegularChestReward(index);
		    // Claim count defaults to 0 when no regular free-chest state exists.
		    var claimCount = _logic.Data.self.freeChest != null && _logic.Data.self.freeChest.regular != null ? _logic.Data.self.freeChest.regular.claimCount : 0;
		    // The claimed/limit counter is shown only when the reward allows more than one daily
		    // claim. Otherwise the small bottom text is not touched here.
		    if(rewardInfo.timeoutType.daily != null && rewardInfo.timeoutType.daily.count > 1)
            {
                _smallBottomText.gameObject.SetActive(true);
                _smallBottomText.text = Locale.TryGet("free_chest_item_counter", claimCount, rewardInfo.timeoutType.daily.count);
            }

            // Returns the free chest id looked up from shared logic, not the element's own DefId.
            return id;
		}

        public void InitUniqueFreeChestItem()
        {
            var data = PremiumElementData as MarketChestData;
            InitChestItem(data.DefId);
            _priceElement.InitCommon("Free", Locale.TryGet("free"));
        }

        public void InitCommonChestItem(string chestId)
        {
            var data = PremiumElementData as MarketChestData;
            // Forces the stored type to CommonChestItem so the element data matches the mode used
            // here.
            data.SetType(PremiumMarketContent.PremiumElementType.CommonChestItem);
            var chest = _logic.Defs.chests[chestId];
            
            InitChestItem(chestId);

            string limitedLabel = null;

            // init price
            var limit = chest.limited;
            var t = _logic.TimeProvider.GetTime();

            var limitedSale = _dataCenter.SalesModel.GetActiveChestSale(chestId);
            // The sale counts only if its chest table contains this chest. Otherwise sale stays
            // null and the regular price is shown.
            var sale = limitedSale != null && limitedSale.type.chests.values.ContainsKey(chestId)
                ? limitedSale.type.chests.values[chestId]
                : null;
            
            if (limit != null)
            {
                limitedLabel = Locale.TryGet("chest_limited");

                string convColor = "TimeBlue";
                // The timer colour key switches from TimeBlue to TimeRed when the market manager
                // reports the item as limited-time.
                if (_marketManager.IsItemLimitedTime(MarketType.Premium, chestId))
                {
                    convColor = "TimeRed";
                }

                // With a sale active, the small countdown is not shown here and only the price
                // reflects the sale.
                if (sale == null)
                {
                    _smallTimerElem.gameObject.SetActive(true);
                    // Remaining time is end minus now: start 100, duration 50 and now 120 give 30.
                    _smallTimerElem.InitTime(convColor, (long)(limit.startTime + limit.duration - t));
                }
                
                // At the end time the owning PremiumElement marks itself expired.
                _limitedChestTick = _logic.GlobalTicks.AddAt(limit.startTime + limit.duration, () =>
                {
                    _premiumElement.SetAsExpiredItem();
                });
            }

            var price = chest.buyCost["real"];
            // The sale price is shown only when it differs from the base price. An equal sale
            // price falls through to the plain display, which still carries the limited label when
            // the chest is limited.
            if (sale != null && sale.buyCost["real"] != price)
            {
                _priceElement.InitSale("Price", sale.buyCost["real"].ToString(), price.ToString(), limitedLabel);
            }
            else
            {
                _priceElement.InitCommon("Price", price.ToString(), limitedLabel);
            }
        }

	    private void InitChestItem(string chestId)
        {
            var chest = _logic.Defs.chests[chestId];
            // Cancelling both ticks here is what lets the initialisers be called repeatedly,
            // including from the free-chest tick callback, without stacking timers.
            CancelTick(ref _freeChestTick);
            CancelTick(ref _limitedChestTick);

            _infoButton.gameObject.SetActive(true);

            var leagueInfo = string.Empty;
            // The league name is appended on a new line in parentheses only when the chest's
            // reward logic has a league and the player has tournament data.
            if (chest.rewardLogic.league != null && _logic.Data.self.tournament != null)
            {
                leagueInfo = "\n(" + Locale.TryGet(_logic.Defs.tournament.leagues[_logic.Data.self.tournament.league].name) +")";
            }

            // Top
            SetTopText((Locale.TryGet(chest.name) + leagueInfo).ToUpper());

            // desc
            var desc = Locale.TryGet(Locale.TryGet(chest.desc));
            SetBottomText(desc);

            // icon
            OnIconLoaded(ResourceStorage.Instance.Get<Sprite>(chest.icon).Asset);

            UpdateStatusIcon();
        }

	    public override void OnClick()
		{
            var data = PremiumElementData as MarketChestData;
			_premiumElement.ChestClicked(_premiumElement, data);
		}

	    public override void Dispose()
	    {
	        CancelTick(ref _freeChestTick);
            CancelTick(ref _limitedChestTick);
	    }

	    /// <summary>
	    /// Disposing a null handle is skipped. The field is cleared in either case, so a later
	    /// cancel does nothing.
	    /// </summary>
	    private void CancelTick(ref ITickEvent tick)
	    {
	        if (tick != null)
	        {
	            tick.Dispose();
	        }
	        tick = null;
	    }
	}
}
