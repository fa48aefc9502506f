/*
 * Runs the chest-opening presentation. OpenChest asks the server to open a chest, records
 * statistics from the reply, and shows the result through the inherited UiEffectManager with a
 * ChestController. Multi-part rewards and repeated chest openings become lists of OpenChestTask
 * objects, which are handed to the data center's OpenChestQueue to play one by one. The Show
 * methods store _result and _withDrum before calling Init, and OnControllerInited and OnComplete
 * later read them. OnComplete is subscribed in the constructor and may offer a rating dialog after
 * a hero has been gained.
 */
using Elravan.SharedLogic;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Data;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System.Collections.Generic;
using System.Linq;



namespace Evtedor.Fx.Chest
{
    class OpenChestManager : UiEffectManager<ChestController>
    {
        readonly ISharedLogic _logic;
        readonly IDataCenter _dataCenter;

        /// <summary>
        /// Holds the result currently on show. OnControllerInited, GetHero and GetHeroFromHeroPart
        /// all read element 0, so it must hold at least one entry.
        /// </summary>
        OpenChestResult[] _result;
        bool _withDrum;

        public OpenChestManager(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter)
            : base(guiManager)
        {
            _logic = logic;
            _dataCenter = dataCenter;
            Complete += OnComplete;
        }

        public void OpenChest(string chestDefId)
        {
            // Checked from the chest definition before the server call. If any reward in any
            // category can give a hero or a hero part, the result is shown with the drum intro.
            var hasHeroes = _logic.Defs.chests[chestDefId].rewardCategories.Values.Any(
                categories => categories.Any(
                                 r => r.reward.hero != null || r.reward.heroPart != null));

            // The callback logs statistics first and then shows the result, so analytics see every
            // opened chest even if showing it fails.
            _logic.ServerCommands.OpenChest(chestDefId, result =>
            {
                _dataCenter.StatisticsLogicListener.OnOpenChestResultsReceived(chestDefId, result);
                ShowChestResult(chestDefId, result, hasHeroes);
            });
        }

        /// <summary>
        /// Builds one task for each hero id, then one per chest copy, then one per ability card
        /// copy, and plays them in that order. For example, chests {"x":2} plus one ability with
        /// count 3 give five tasks after the heroes. A null reward returns at once, so neither
        /// callback runs.
        /// </summary>
        public void ShowCommonReward(CommonRewardDef reward, int[] heroRewards, System.Action<IBattleEndRewardAnimationTask> onComplete = null, System.Action<IBattleEndRewardAnimationTask> onError = null)
        {
            if (reward == null)
            {
                return;
            }

            var tasks = new List<OpenChestTask>();

            foreach (int reward_hero in heroRewards)
            {
                var task = new OpenChestTask(_logic, _guiManager, _dataCenter);

                // Builds the result from JSON text of the form {"hero":"<id>"}, so a hero reward
                // goes through the same parsing path as a server result.
                var heroResult = new OpenChestResult(haxe.Json.parse(string.Format("{{\"hero\":\"{0}\"}}", reward_hero)));

                // An empty pack id is passed because a lone hero card has no pack.
                task.InitShowPackResult(string.Empty, new OpenChestResult[] { heroResult });

                tasks.Add(task);
            }

            if (reward.chests != null)
            {
                foreach (var kv in reward.chests)
                {
                    for (int i = 0; i < kv.Value; i++)
                    {
                        var task = new OpenChestTask(_logic, _guiManager, _dataCenter);

                        task.InitOpenChest(kv.Key);

                        tasks.Add(task);
                    }
                }
            }

            if (reward.heroAbilities != null)
            {
                foreach (var ability in reward.heroAbilities)
                {
                    for (int i = 0; i < ability.count; i++)
                    {
                        var task = new OpenChestTask(_logic, _guiManager, _dataCenter);

                        var extraCard = new OpenChestResult(
                        new CollectHeroAbilityCardResult(ability.defId, ability.level));

                        // A null chest id is passed because the card is shown on its own, with no
                        // chest definition behind it.
                        task.InitShowChestResult(null, new OpenChestResult[] { extraCard });

                        tasks.Add(task);
                    }
                }
            }

            _dataCenter.OpenChestQueue.Start(tasks, onComplete, onError);
        }

        /// <summary>
        /// Queues one server-backed opening per chest. An amount of zero or less starts the queue
        /// with an empty list.
        /// </summary>
        public void OpenChests(string chestId, int amount)
        {
            var tasks = new List<OpenChestTask>();

            for (var i = 0; i < amount; i++)
            {
                var task = new OpenChestTask(_logic, _guiManager, _dataCenter);
                task.InitOpenChest(chestId);
                tasks.Add(task);
            }

            _dataCenter.OpenChestQueue.Start(tasks, null, null);
        }

        public void ShowPackResults(string packId, OpenChestResult[] result)
        {
            _withDrum = false;
            _result = result;
            // Packs reuse the goldChest prefab and play without the drum intro.
            Init(_logic.Defs.chests["goldChest"].prefabId);
        }

        public void ShowChestResult(string chestDefId, OpenChestResult[] result, bool withDrum)
        {
            _withDrum = withDrum;
            _result = result;

            // The chest prefab is set up first. The drum is added only after Init, and only when
            // the chest can give heroes.
            Init(_logic.Defs.chests[chestDefId].prefabId);

            if (_withDrum)
            {
                InitDrum(chestDefId, _result);
            }
        }

        public void ShowChestResult(OpenChestResult[] result)
        {
            _withDrum = false;
            _result = result;
            // Calls Init with no prefab id, leaving the choice of visual to the base class.
            Init();
        }

        protected override void OnControllerInited(ChestController controller)
        {
            // With the drum intro, the controller waits 1.5 seconds before revealing the cards, so
            // the intro can play first.
            var delay = _withDrum ? 1.5f : 0f;

            System.Action<string> textHandler = _modal.SetText;

            // The hero-parts label is used only when the first result is a hero boost consumable
            // and there are more than two results. For example, three results pick
            // SetHeroPartsLabel, while two keep SetText.
            if (_result[0].heroBoostConsumable != null && _result.Length > 2)
            {
                textHandler = _modal.SetHeroPartsLabel;
            }

            controller.Init(_logic, _dataCenter, delay, textHandler, _modal.SetHeroName, _modal.ShowShareButtons, SetModalClickClose, _withDrum, _result);
        }

        /// <summary>
        /// Takes a hero from a direct hero reward, or else from a hero part that completed a hero.
        /// The rating dialog is tried only when that hero's def is known and the player's hero
        /// count is a multiple of 4; for example, 8 heroes tries it and 9 does not.
        /// </summary>
        protected void OnComplete()
        {
            var hero = GetHero();
            if (hero == -1)
            {
                hero = GetHeroFromHeroPart();
            }

            if (hero != -1 && _logic.Defs.heroes.ContainsKey(_logic.Data.self.heroes[hero].defId) && _logic.Data.self.heroes.Count % 4 == 0)
            {
                if (RatingDialog.TryShow(_dataCenter, _guiManager))
                {
                    return;
                }
            }
        }

        int GetHero()
        {
            // -1 is the value meaning no hero, and OnComplete checks for it.
            return _result[0].hero.HasValue ? _result[0].hero.Value : -1;
        }

        /// <summary>
        /// Gives a hero id only when the hero part actually added a whole hero. A part that merely
        /// added shards returns -1.
        /// </summary>
        int GetHeroFromHeroPart()
        {
            if (_result[0].heroPart != null)
            {
                if (_result[0].heroPart.result.addedHero.HasValue)
                {
                    if (_result[0].heroPart.result.addedHero.Value)
                    {
                        return _result[0].heroPart.heroId.Value;
                    }
                }
            }

            return -1;
        }
    }
}
