/*
 * Sets up the hero-parts cell popup for one map item. IsReadyToBeCreated holds only once the item
 * has a hero cell reward, and Init relies on that. Init anchors the popup, checks that the def is
 * a hero-parts def and gathers the reward data from the global map model. It then fills the view
 * with the cost and buttons and, for a cell taken over before, starts a cooldown countdown.
 */
using System.Collections.Generic;
using Elravan.Log;
using Evtedor.GlobalMap.HeroPartsCell;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    /// <summary>
    /// префаб окна-плашки.
    /// </summary>
    public class GlobalMapItemHeroCellPopupInitializer : IPopupInitializer
    {
        private readonly GlobalMapItem _item;
        private readonly ISharedLogic _logic;
        private readonly IDataCenter _dataCenter;

        public GlobalMapItemHeroCellPopupInitializer(GlobalMapItem item, ISharedLogic logic, IDataCenter dataCenter)
        {
            _item = item;
            _logic = logic;
            _dataCenter = dataCenter;
        }

        public virtual string PrefabId
        {
            get { return "Gui/GlobalMap/HeroCellPopup"; }
        }

        public bool IsReadyToBeCreated { get { return _item != null && _item.Reward != null && _item.Reward.heroCellReward != null; } }

        public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
        {
            var view = popupObject.GetComponent<HeroCellPopup>();

            view.Init(followPoint, topAnchor, bottomAnchor);
            // A wrong def type is logged and leaves the popup anchored but otherwise unfilled.
            var cellDef = _item.Def as GlobalMapCellHeroPartsDef;
            if (cellDef == null)
            {
                Tracer.LogError("Invalid CellDefType for heroCell", TagType.Battle);
                return;
            }

            KeyValuePair<string, int>? extraAngryCatParts;
            // Каждый вызов создает АБСОЛЮТНО новый список
            var halloweenRewardTuples = _dataCenter.GlobalMapModel.GetAvailableDataForHeroCellReward(cellDef.heroCellReward, out extraAngryCatParts, _item.CellId, _item.Reward.heroCellReward);

            // The cost comes from the cell def and is separate from the player model's AttackCost,
            // which is passed alongside it.
            var attackCost = PlayerResources.Create(cellDef.cost);

            // A reward with parts is shown as hero parts, one without as abilities.
            view.Init(_logic, _item.Reward.heroCellReward.parts != null ? HeroCellPopup.HeroCellRewardType.HeroParts : HeroCellPopup.HeroCellRewardType.Abilities, halloweenRewardTuples, extraAngryCatParts, attackCost, null, entries, HeroCellPopup.HeroCellPopUpType.Ready, _dataCenter.PlayerModel.AttackCost);

            if (_item.IsEverTakeover)
            {
                // If the cell def has no cooldown, expireDateTime is null and no timer is set.
                var expireDateTime = cellDef.cooldownTime.HasValue ? _item.TakeoverTime + cellDef.cooldownTime.GetValueOrDefault() : (double?)null;
                if (!expireDateTime.HasValue)
                    return;
                // The expiry is cut to long before the current time is subtracted. For example, a
                // takeover at 1000 with a 3600 cooldown expires at 4600, so at time 4000 the timer
                // starts from 600.
                var secondsToExpire = (long)expireDateTime.Value - this._logic.TimeProvider.GetTime();

                view.SetCooldownTimer(secondsToExpire, 0);
            }
        }
    }
}
