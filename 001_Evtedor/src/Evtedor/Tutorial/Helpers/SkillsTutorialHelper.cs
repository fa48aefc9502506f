/*
 * Runs the start actions of the skills tutorial. It asks the shared logic for tutorial heroes and
 * plays a chest opening that reveals the hero id it gets back. It opens the hero boost dialog on
 * its skill slots tab, with the hero stored as lastHeroId sorted first. It also scrolls that
 * dialog to the sacrifice button. FindHeroForSkills picks which hero the dialog shows, and the
 * nested comparer puts the trainer first in the list. The setup and the scroll both get the
 * BoostHeroDialog from the GUI manager through TryGet.
 */
using System;
using System.Collections.Generic;
using Evtedor.Fx.Chest;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Elravan.Log;
using Evtedor.Tutorial.Utilites;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;

namespace Evtedor.Tutorial.Helpers
{
    public class SkillsTutorialHelper : BaseHelper
    {
        ISharedLogic _sharedLogic;
        readonly IGuiManager _guiManager;
        private SkillTutorialButtonProcessor _skillTutorialButtonProcessor;

        public SkillsTutorialHelper(IGuiManager guiManager, IDataCenter dataCenter, ISharedLogic sharedLogic, SkillTutorialButtonProcessor skillTutorialButtonProcessor) : base(dataCenter)
        {
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _skillTutorialButtonProcessor = skillTutorialButtonProcessor;
        }

        #region start actions

        /// <summary>
        /// Does not build the reward itself. DrawChestOpening is passed as the callback, so the
        /// chest animation only runs when the shared command reports a hero id.
        /// </summary>
        [ActionHandler(TutorStartActionType.GiveHeroesForFuse)]
        protected void GiveHeroesForFuse(string value, Dictionary<string, string> additionalParams)
        {
            Tracer.Log("call GiveHeroesForFuse", TagType.Tutorial);
            
            _sharedLogic.Commands.GetHeroesForSkillsTutorial(DrawChestOpening);
        }
        
        /// <summary>
        /// Wraps the single hero id as the only chest result. A new OpenChestManager is built on
        /// every call, so nothing carries over between openings.
        /// </summary>
        private void DrawChestOpening(int heroId)
        {
            OpenChestManager openChestManager = new OpenChestManager(_sharedLogic, _guiManager, _dataCenter);
            
            OpenChestResult[] testResult = new OpenChestResult[] {new OpenChestResult(new HeroResult(heroId))};

            string silverChest = "silverChest";

            // Uses the silverChest overload only when the defs hold a chest with that key;
            // otherwise it falls back to the overload that takes just the results.
            if(_sharedLogic.Defs.chests.ContainsKey(silverChest))
                openChestManager.ShowChestResult(silverChest, testResult, false);
            else
                openChestManager.ShowChestResult(testResult);
        }
        
        [ActionHandler(TutorStartActionType.SetHeroForSkill)]
        protected void SetUpHeroForSkillsTutorial(string value, Dictionary<string, string> additionalParams)
        {
            BoostHeroDialog boostHeroDlg = _guiManager.TryGet<BoostHeroDialog>();
            
            HeroItemsComparer comparer = new HeroItemsComparer(_dataCenter);

            // Throws before touching the dialog when the state has no last hero, because the
            // comparer needs that id.
            if (!_sharedLogic.Data.self.lastHeroId.HasValue)
                throw new Exception("There is no last hero in state");
            
            int trainerHeroId = _sharedLogic.Data.self.lastHeroId.Value;
            comparer.AddChildAsFirst(new SkillsTutorialHeroesItemComparer(trainerHeroId));
            
            // The hero shown is picked separately by FindHeroForSkills, so it can differ from the
            // trainer hero that the comparer sorts first.
            boostHeroDlg.Init(FindHeroForSkills(), BoostHeroDialog.DialogTab.SkillSlots, comparer);
        }

        [ActionHandler(TutorStartActionType.HighlightSacrificeHero)]
        protected void HighlightSacrificeHero(string value, Dictionary<string, string> additionalParams)
        {
            string SkillSacrificeButtonName = _skillTutorialButtonProcessor.GetName("SacrifacedHero");
            
            _guiManager.TryGet<BoostHeroDialog>().ScrollToSacrificeButton(SkillSacrificeButtonName);
        }
        
        #endregion
        
        /// <summary>
        /// Carries one hero id in a property named hero, so it can be placed inside an
        /// OpenChestResult.
        /// </summary>
        private class HeroResult
        {
            public HeroResult(int id)
            {
                hero = id;
            }
            
            public int hero { get; set; }
        }
        
        /// <summary>
        /// Scans hero ids in ascending order and returns the first hero whose fusionCounter gives a
        /// slot count above zero. For example, owned ids 12, 3 and 7 are checked as 3, 7, 12.
        /// Throws when no hero has a slot.
        /// </summary>
        private int FindHeroForSkills()
        {
            var heroes = _sharedLogic.Data.self.heroes;
            List<int> heroIds = new List<int>(heroes.Keys);
            heroIds.Sort();
            foreach (int heroId in heroIds)
            {
                var hero = heroes[heroId];
                var slots = _sharedLogic.Queries.GetHeroSlotsCount(hero.fusionCounter);
                if (slots > 0)
                    return heroId;
            }

            throw new Exception("Cant find hero with skill slot");
        }

        /// <summary>
        /// Orders the trainer hero before every other id and returns 0 for all other pairs. With
        /// trainer 5, Compare(5, 2) gives -1 and Compare(2, 5) gives 1.
        /// </summary>
        public class SkillsTutorialHeroesItemComparer : IComparer<int>
        {
            private int _trainerHeroId;

            public SkillsTutorialHeroesItemComparer(int trainerHeroId)
            {
                _trainerHeroId = trainerHeroId;
            }
            
            public int Compare(int a, int b)
            {
                if (b == _trainerHeroId)
                    return 1;
                if (a == _trainerHeroId)
                    return -1;
                return 0;
            }
        }
    }
}
