/*
 * Turns shared-logic reward notifications and offer callbacks into chest and hero statistics
 * events. Every reward reason is mapped to a reason type and subtype by GetRewardArgs. Reasons it
 * does not recognize produce no event. The offer callbacks also set a flag and queue a hero pack
 * animation task. StartQueue then hands those tasks to the open-chest queue, and its completion
 * callbacks show the purchase message and clear the shared task list. The constructor subscribes
 * to the logic events and Dispose unsubscribes from them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Elravan.Log;
using Elravan.Locale;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic.Events;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Evtedor.Statistic
{
    public class LogicListener : IOfferEventHandler, IDisposable
    {
        private readonly ISharedLogic _logic;
        private readonly IDataCenter _dataCenter;
        private readonly IGuiManager _guiManager;
        /// <summary>
        /// Snapshot of the open map cell keys, taken when game data is initialized. It is cleared
        /// and set to null on Dispose.
        /// </summary>
        private List<string> _openedCells = new List<string>();
        /// <summary>
        /// Set by every offer callback and cleared only after the purchase message has been shown.
        /// It decides which completion callback StartQueue passes to the queue.
        /// </summary>
        private bool _needToShowOfferPurchasedMessage = false;
        /// <summary>
        /// Tasks handed to the open-chest queue. OnOfferHeroAdded replaces the contents with a
        /// single task, and the queue callbacks clear the list.
        /// </summary>
        private List<OpenChestTask> _tasks = new List<OpenChestTask>();

        /// <summary>
        /// Subscribes to three logic events, so Dispose must be called to release them.
        /// </summary>
        public LogicListener(ISharedLogic logic, IDataCenter dataCenter, IGuiManager guiManager)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            _guiManager = guiManager;
            
            _logic.HeroRewardAdded += OnAddedHeroReward;
            _logic.ChestAdded += OnChestAdded;
            _logic.DataInited += LogicOnDataInited;
        }

        public void OnChestAdded(RewardArgs args)
        {
            SendChestEvent(args);
        }

        /// <summary>
        /// The reason is translated first. An unrecognized reason returns null and no event is
        /// sent. RewardArgs is a struct, so the chest id and count are written to a local copy.
        /// </summary>
        public void OnChestAdded(string chestId, int count, RewardReason reason)
        {
            RewardArgs? args = GetRewardArgs(reason);
            if (args == null)
            {
                return;
            }
            RewardArgs rewardArgs = args.Value;
            rewardArgs.ChestId = chestId;
            rewardArgs.Count = count;
            SendChestEvent(rewardArgs);
        }
        
        /// <summary>
        /// AddParam1 is reported as SourceId and AddParam2 as CohortGroup, matching the hero
        /// events.
        /// </summary>
        private void SendChestEvent(RewardArgs args)
        {
            ChestGainedEvent gainedEvent = StatisticSystem.CreateEvent<ChestGainedEvent>();
            gainedEvent.ChestId = args.ChestId;
            gainedEvent.Count = args.Count;
            gainedEvent.ReasonType = args.ReasonType;
            gainedEvent.ReasonSubType = args.ReasonSubType;
            gainedEvent.SourceId = args.AddParam1;
            gainedEvent.CohortGroup = args.AddParam2;
            StatisticSystem.SendEvent(gainedEvent);
        }

        private void OnAddedHeroReward([NotNull] RewardReason reason, [NotNull] OpenChestResult result)
        {
            RewardArgs? args = GetRewardArgs(reason);
            if (args == null)
            {
                return;
            }
            SendHeroEvents(result, args.Value);
        }

        /// <summary>
        /// A whole hero takes precedence over hero parts. A parts reward always sends a
        /// HeroPartRevealEvent. It sends an extra HeroRevealEvent marked fromParts only when the
        /// parts assembled a hero, that is when both addedHero and heroId are present.
        /// </summary>
        private void SendHeroEvents(OpenChestResult result, RewardArgs args)
        {
            if (result.hero != null)
            {
                SendHeroRevealEvent(result.hero.Value, false, args.ReasonType, args.ReasonSubType, args.AddParam1, args.AddParam2);
            }
            else if (result.heroPart != null)
            {
                AddHeroPartsClientResult heroPart = result.heroPart;
                HeroPartRevealEvent heroPartReveal = StatisticSystem.CreateEvent<HeroPartRevealEvent>();
                heroPartReveal.Count = heroPart.amount;
                heroPartReveal.HeroId = heroPart.defId;
                heroPartReveal.ReasonType = args.ReasonType;
                heroPartReveal.ReasonSubType = args.ReasonSubType;
                heroPartReveal.SourceId = args.AddParam1;
                heroPartReveal.CohortGroup = args.AddParam2;
                StatisticSystem.SendEvent(heroPartReveal);

                if (heroPart.result.addedHero != null && heroPart.heroId != null)
                {
                    SendHeroRevealEvent(heroPart.heroId.Value, true, args.ReasonType, args.ReasonSubType, args.AddParam1, args.AddParam2);
                }
            }
            else
            {
                Tracer.LogError("Unknown chest reward!");
            }
        }

        /// <summary>
        /// Looks up the hero in the player's heroes by instance id and reports a level one higher
        /// than the stored value. For example, a stored level of 0 is sent as 1.
        /// </summary>
        private void SendHeroRevealEvent(int heroId, bool fromParts, string reasonType, string reasonSubType, string addParam1, string addParam2)
        {
            HeroRevealEvent reveal = StatisticSystem.CreateEvent<HeroRevealEvent>();
            Hero hero = _logic.Data.self.heroes[heroId];
            reveal.FromParts = fromParts;
            reveal.HeroId = hero.defId;
            reveal.HeroRank = hero.fusionCounter;
            reveal.HeroLevel = hero.level + 1;
            reveal.ReasonType = reasonType;
            reveal.ReasonSubType = reasonSubType;
            reveal.SourceId = addParam1;
            reveal.CohortGroup = addParam2;
            StatisticSystem.SendEvent(reveal);
        }

        public void OnOfferPurchaseUnavailable()
        {
            _guiManager.ShowAlert(Locale.TryGet("purchasing_item_error"));
        }

        /// <summary>
        /// When there is no last offer type, no chest event is sent, but the purchase message flag
        /// is still set.
        /// </summary>
        public void OnOfferChestsAdded(string chestId, int count)
        {
            RewardReason reason = GetLastOfferReason();
            if (reason != null)
            {
                OnChestAdded(chestId, count, reason);
            }
            _needToShowOfferPurchasedMessage = true;
        }

        public void OnOfferHeroAdded(int heroId)
        {
            // The hero reveal is only staged while the main screen exists and no tutorial is
            // active. In every other case only the flag below is set.
            if (_guiManager.TryGet<ScreenMain>() != null && _dataCenter.Tutorial != null && !_dataCenter.Tutorial.IsTutorActive)
            {
                OpenChestTask task = new OpenChestTask(_logic, _guiManager, _dataCenter);
                // Builds a synthetic result from JSON; the doubled braces are literal braces, so
                // hero id 42 gives {"hero":"42"}.
                OpenChestResult result = new OpenChestResult(haxe.Json.parse(String.Format("{{\"hero\":\"{0}\"}}", heroId)));
                task.InitShowPackResult(string.Empty, new []{result});
                
                RewardReason reason = GetLastOfferReason();
                if (reason != null)
                {
                    OnAddedHeroReward(reason, result);
                }
                // Any earlier queued task is discarded, so at most one offer hero animation is
                // pending.
                _tasks.Clear();
                _tasks.Add(task);
            }
            _needToShowOfferPurchasedMessage = true;
        }

        public void OnOfferConsumablesAdded()
        {
            _needToShowOfferPurchasedMessage = true;
        }

        /// <summary>
        /// Creates a chest reason from the chest def id in the same JSON way. Only results holding
        /// a hero or hero parts are reported, and each is passed through the normal hero reward
        /// path.
        /// </summary>
        public void OnOpenChestResultsReceived(string chestDefId, OpenChestResult[] results)
        {
            RewardReason reason = new RewardReason(haxe.Json.parse(String.Format("{{\"chest\":\"{0}\"}}", chestDefId)));

            results.Where(result => result.hero != null || result.heroPart != null)
                .ForEach(result => OnAddedHeroReward(reason, result));
        }

        /// <summary>
        /// Runs the pending tasks. The first callback is either the message display or a plain
        /// clear, depending on the flag. The second callback always clears.
        /// </summary>
        public void StartQueue()
        {
            if (_needToShowOfferPurchasedMessage)
            {
                _dataCenter.OpenChestQueue.Start(_tasks, ShowOfferPurchasedMessage, ClearQueueTasks);
            }
            else
            {
                _dataCenter.OpenChestQueue.Start(_tasks, ClearQueueTasks, ClearQueueTasks);
            }
        }

        /// <summary>
        /// Empties the task list and removes this handler from the queue's Complete and Error
        /// events.
        /// </summary>
        private void ClearQueueTasks(IBattleEndRewardAnimationTask task)
        {
            _tasks.Clear();
            _dataCenter.OpenChestQueue.Complete -= ClearQueueTasks;
            _dataCenter.OpenChestQueue.Error -= ClearQueueTasks;
        }

        /// <summary>
        /// Returns null when the player has no offers data or no last offer type. Otherwise it
        /// builds an offer reason such as {"offer":"&lt;type&gt;"}.
        /// </summary>
        private RewardReason GetLastOfferReason()
        {
            if (_logic.Data.self.offers != null && _logic.Data.self.offers.lastOfferType != null)
            {
                return new RewardReason(haxe.Json.parse(String.Format("{{\"offer\":\"{0}\"}}", _logic.Data.self.offers.lastOfferType)));
            }
            return null;
        }

        /// <summary>
        /// Clears the tasks, removes itself from Complete and resets the flag before showing the
        /// warning. The heroes button is highlighted only if the local screen is currently open.
        /// </summary>
        private void ShowOfferPurchasedMessage(IBattleEndRewardAnimationTask task)
        {
            ClearQueueTasks(task);
            _dataCenter.OpenChestQueue.Complete -= ShowOfferPurchasedMessage;
            _needToShowOfferPurchasedMessage = false;
            _guiManager.ShowWarning(Locale.TryGet("offer_purchased_alert_desc"));
            ScreenLocal screenLocal = _guiManager.TryGet<ScreenLocal>();
            if (screenLocal != null)
            {
                screenLocal.HighlightHeroesButton(true);
            }
        }

        private void LogicOnDataInited(GameData gameData)
        {
            _openedCells = _logic.Data.self.globalMap.openCells.Keys.ToList();
        }

        /// <summary>
        /// Checks the reason fields in a fixed order and the first non-null one decides the result,
        /// so a reason carrying several fields reports only the earliest. The first argument is the
        /// reason type, and some cases also pass a subtype. npcChain additionally passes its event
        /// id and reward value as AddParam1 and AddParam2.
        /// </summary>
        private RewardArgs? GetRewardArgs(RewardReason reason)
        {
            if (reason.npcChain != null)
            {
                return new RewardArgs("NpcChain", reason.npcChain.rewardType, reason.npcChain.eventId, reason.npcChain.rewardValue);
            }

            if (reason.chest != null)
            {
                return new RewardArgs("Chest", reason.chest);
            }
            
            if (reason.contract != null)
            {
                return new RewardArgs("Contract", reason.contract);
            }
            
            if (reason.inbox != null)
            {
                return new RewardArgs("Inbox", reason.inbox);
            }
            
            if (reason.mission != null)
            {
                return new RewardArgs("Mission", reason.mission);
            }
            
            if (reason.offer != null)
            {
                return new RewardArgs("Offer", reason.offer);
            }
            
            if (reason.blackMarket != null)
            {
                return new RewardArgs("BlackMarket");
            }
            
            if (reason.videoOffer != null)
            {
                return new RewardArgs("VideoOffer");
            }

            if (reason.tutorial != null)
            {
                return new RewardArgs("Tutorial");
            }

            if (reason.buy != null)
            {
                return new RewardArgs("Buy");
            }

            if (reason.free != null)
            {
                return new RewardArgs("Free");
            }

            if (reason.clanDonate != null)
            {
                return new RewardArgs("ClanDonate");
            }

            if (reason.subscription != null)
            {
                return new RewardArgs("Subscription");
            }
            
            if (reason.tournament != null)
            {
                return new RewardArgs("Tournament");
            }

            if (reason.cheat != null)
            {
                return new RewardArgs("Cheat");
            }

            if (reason.rare != null)
            {
                return new RewardArgs("RareHero");
            }

            // Both clanChest and the generic case below use a "ClanChestReward" reason type, but
            // this one has no subtype.
            if (reason.clanChest != null)
            {
                return new RewardArgs("ClanChestReward");
            }

            if (reason.clanChestReward != null)
            {
                // The week and points come from the clan chest defs indexed by the reward value.
                // For example, week 3 and 500 points give the reason type "ClanChestReward_3_500".
                return new RewardArgs(string.Format("ClanChestReward_{0}_{1}", _logic.Defs.clanChest.chests[reason.clanChestReward.Value].week, _logic.Defs.clanChest.chests[reason.clanChestReward.Value].points));
            }

            if (reason.dailyReward != null)
            {
                return new RewardArgs("DailyReward");
            }
            
            if (reason.heroPartsCellBattle != null)
            {
                return new RewardArgs("HeroPartsCellBattle");
            }
            
            if (reason.returnReward != null)
            {
                return new RewardArgs("ReturnReward", reason.returnReward);
            }

            // Unknown reasons are logged and yield null, which makes the callers skip the event.
            Tracer.LogError("Unhandled type of reason: " + reason);
            return null;
        }

        /// <summary>
        /// Releases the cell snapshot and tasks, and unsubscribes the three handlers added in the
        /// constructor.
        /// </summary>
        public void Dispose()
        {
            _openedCells.Clear();
            _openedCells = null;
            _tasks.Clear();
            _logic.HeroRewardAdded -= OnAddedHeroReward;
            _logic.ChestAdded -= OnChestAdded;
            _logic.DataInited -= LogicOnDataInited;
        }

        /// <summary>
        /// A value type carrying the reason and chest data into events. Copies made from it are
        /// independent, so edits to a copy do not reach the original.
        /// </summary>
        public struct RewardArgs
        {
            public string ChestId;
            public int Count;
            public string ReasonType;
            public string ReasonSubType;
            public string AddParam1;
            public string AddParam2;

            public RewardArgs(string reasonType, string reasonSubType = null, string addParam1 = null, string addParam2 = null, string chestId = null, int count = 0)
            {
                ChestId = chestId;
                Count = count;
                ReasonType = reasonType;
                ReasonSubType = reasonSubType;
                AddParam1 = addParam1;
                AddParam2 = addParam2;
            }
        }
    }
}
