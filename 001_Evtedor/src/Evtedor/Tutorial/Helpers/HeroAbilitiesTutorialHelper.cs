using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Elravan.SharedLogic;
using Elravan.Utils;
using Evtedor.Services;
using Evtedor.SharedLogic;
using Evtedor.Views;
using Evtedor.Views.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Gui.Data;
using Evtedor.Gui.Controllers.Heroes.Select;
using Evtedor.Models;
using Evtedor.Tutorial.Utilites;
using lanvetor;
using lanvetor.evtedor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using Evtedor.Fx.Chest;

namespace Evtedor.Tutorial.Helpers
{
    /// <summary>
    /// Tutorial steps for hero abilities and expertise cards. The chosen hero is kept in
    /// _selectedHero between steps, so the select or set-up actions must run before the scroll,
    /// unhighlight and skip handlers that read it.
    /// </summary>
    public class HeroAbilitiesTutorialHelper : BaseHelper
    {
        private readonly ISharedLogic _sharedLogic;
        private readonly IGuiManager _guiManager;
        private KeyValuePair<int, Hero> _selectedHero;
        private SlotAbilityItem _selectedSlotAbilityItem;
        private string _slotConsumableId;
        private bool _carouselScrollEnded = false;
        private AbilityTutorialButtonProcessor _abilityTutorialButtonProcessor;
        private readonly MapHelper _mapHelper;
        private readonly CameraHelper _cameraHelper;
        private readonly InputHelper _inputHelper;
        private int _heroExpertiseLevelAtStart = 0;

        public HeroAbilitiesTutorialHelper(IGuiManager guiManager, IDataCenter dataCenter, ISharedLogic sharedLogic,
            AbilityTutorialButtonProcessor abilityTutorialButtonProcessor, MapHelper mapHelper,
            CameraHelper cameraHelper, InputHelper inputHelper) :
            base(dataCenter)
        {
            _cameraHelper = cameraHelper;
            _inputHelper = inputHelper;
            _mapHelper = mapHelper;
            _guiManager = guiManager;
            _sharedLogic = sharedLogic;
            _abilityTutorialButtonProcessor = abilityTutorialButtonProcessor;
        }

        [ActionHandler(TutorStartActionType.CheckAbilitiesTutorRequisition)]
        private void CheckAbilitiesTutorRequisition(string value, Dictionary<string, string> additionalParams)
        {
            // Skips the stage when no hero has an ability slot in state "Empty", since
            // SetUpHeroForAbilitiesTutorial would then find no hero to use.
            if (!_sharedLogic.Data.self.heroes.Any(z => z.Value.abilitySlots != null && z.Value.abilitySlots.Values.Any(n => n.state == "Empty")))
            {
                SkipTutorial();
            }
        }

        [ActionHandler(TutorStartActionType.CheckExpertiseAddRequisition)]
        private void CheckExpertiseAddRequisition(string value, Dictionary<string, string> additionalParams)
        {
            // Reads _selectedHero, so a select step must run first; the fusion counter is used as
            // the index into the fuse definitions.
            HeroFuseLevelDef heroFuseLevelDef = _sharedLogic.Defs.heroFuses[_selectedHero.Value.fusionCounter];

            int maxExpertiseLevel = heroFuseLevelDef.maxExpertiseLevel;
            // A hero with no expertise level counts as -1, so its next level is 0.
            int currentExexpertiseLevel = _selectedHero.Value.expertiseLevel.HasValue ? _selectedHero.Value.expertiseLevel.Value : -1;
            // Capped at the fuse maximum: with current 3 and max 3, next is 3, which is not above
            // current, so the stage is skipped.
            int nextExpertiseLevel = Mathf.Min(currentExexpertiseLevel + 1, maxExpertiseLevel);

            if (currentExexpertiseLevel >= nextExpertiseLevel)
            {
                SkipTutorial();
            }
        }

        [ActionHandler(TutorStartActionType.SelectHeroForExpertiseCardTutorial)]
        private void SelectHeroForExpertiseCardTutorial(string value, Dictionary<string, string> additionalParams)
        {
            // A negative id means no hero suits the expertise card tutorial.
            int expertiseHero = _sharedLogic.Queries.Heroes.GetHeroForExpertiseCardTutorial();
            if (expertiseHero < 0)
            {
                SkipTutorial();
                return;
            }

            HeroModel heroModel = _dataCenter.HeroesModel.Heroes[expertiseHero];
            _selectedHero = new KeyValuePair<int, Hero>(expertiseHero, heroModel.Data);

            int? mapItemId = heroModel.Data.mapItemId;
            // A hero is highlighted either as a map item or as a hero on a training ground; the
            // map item wins when it has both.
            int squadMapId = GetSquadMapId(expertiseHero);
            if (mapItemId != null)
            {
                // Map item ids go to the helpers as strings, and they parse them back to ints.
                _mapHelper.HiglightMapItemOn(string.Empty + mapItemId.Value, additionalParams);
                _inputHelper.UnlockObject("heroPlace-" + mapItemId.Value, additionalParams);
                _cameraHelper.MoveCameraToObject(string.Empty + mapItemId.Value, additionalParams);
            }
            else if (squadMapId > -1)
            {
                _cameraHelper.MoveCameraToObject(string.Empty + squadMapId, additionalParams);
                string objId = "SquadHero-" + squadMapId;
                // The object name must match "SquadHero-" plus the training ground item id, or
                // Find returns null and the next call fails.
                GameObject squadHero = GameObject.Find(objId);
                _inputHelper.UnlockObject(objId, additionalParams);
                TrainingGroundHeroView trainingGroundHeroView = squadHero.GetComponent<TrainingGroundHeroView>();
                // The arrow is hidden again in UnhighlightHeroForExpertiseCardTutorial through the
                // same lookup.
                trainingGroundHeroView.CreateArrow(-90);
            }
            else
            {
                Elravan.Log.Tracer.LogWarning("Cant find hero " + expertiseHero + " to highlight.", Elravan.Log.TagType.TUTORIAL);
                SkipTutorial();
            }
        }

        [ActionHandler(TutorStartActionType.UnhighlightHeroForExpertiseCardTutorial)]
        private void UnhighlightHeroForExpertiseCardTutorial(string value, Dictionary<string, string> additionalParams)
        {
            // Uses the same order as the select step, so the highlight that was turned on is the
            // one turned off.
            int? mapItemId = _selectedHero.Value.mapItemId;
            int squadMapId = GetSquadMapId(_selectedHero.Key);
            if (mapItemId != null)
            {
                _mapHelper.HiglightMapItemOff(string.Empty + mapItemId.Value, additionalParams);
            }
            else if (squadMapId > -1)
            {
                GameObject squadHero = GameObject.Find("SquadHero-" + squadMapId);
                TrainingGroundHeroView trainingGroundHeroView = squadHero.GetComponent<TrainingGroundHeroView>();
                trainingGroundHeroView.HideArrow();
            }
        }

        /// <summary>
        /// Returns the item id of the training ground holding the hero, or -1 when none does. The
        /// first match wins.
        /// </summary>
        private int GetSquadMapId(int heroId)
        {   
            List<TrainingGroundModel> squadHeroModel = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>().ToList();

            foreach (var item in squadHeroModel)
            {
                if (item.HeroId != null)
                {
                    if (item.HeroId.Value == heroId)
                    {
                        return item.ItemId;
                    }
                }
            }
            return -1;
        }

        [ActionHandler(TutorStartActionType.DrawAbilityCardEffect)]
        private void DrawAbilityCardEffect(string value, Dictionary<string, string> additionalParams)
        {
            GuiManagerTools.ShowGui(_guiManager, _dataCenter);

            // Shows one ability card result with the id received from
            // SetUpHeroForAbilitiesTutorial. If that callback has not run yet, the id is still
            // null.
            OpenChestManager openChestManager = new OpenChestManager(_sharedLogic, _guiManager, _dataCenter);
            OpenChestResult cardResult = new OpenChestResult(new CollectHeroAbilityCardResult(_slotConsumableId, 0));
            openChestManager.ShowChestResult(new OpenChestResult[] { cardResult });
        }

        [ActionHandler(TutorStartActionType.SetUpHeroForAbilitiesTutorial)]
        protected void SetUpHeroForAbilitiesTutorial(string value, Dictionary<string, string> additionalParams)
        {
            // First throws when no hero has an empty slot, so CheckAbilitiesTutorRequisition has
            // to skip the stage before this runs.
            _selectedHero = _sharedLogic.Data.self.heroes.First(z => z.Value.abilitySlots != null && z.Value.abilitySlots.Values.Any(n => n.state == "Empty"));
            _selectedSlotAbilityItem = _selectedHero.Value.abilitySlots.Values.First(z => z.state == "Empty");
            // The card id arrives through the callback, and both DrawAbilityCardEffect and the
            // button processor depend on it.
            _sharedLogic.Commands.AddAbilitiesCardsForTutorial(_selectedSlotAbilityItem.type, id =>
            {
                _slotConsumableId = id;
                _abilityTutorialButtonProcessor.SetDefId(id);
            });
        }

        private void SkipTutorial()
        {
            _sharedLogic.Commands.SkipTutorStage();
        }

        [ActionHandler(TutorStartActionType.ScrollToHeroForAbilitiesTutorial)]
        protected void ScrollToHeroForAbilitiesTutorial(string value, Dictionary<string, string> additionalParams)
        {
            var view = _guiManager.TryGet<ScreenHeroSelect>();
            // The callback sets the flag that WaitUntillHeroCardIsReady polls. Scrolling is locked
            // so the player cannot move away from the hero.
            view.ShowHeroItemById(_selectedHero.Key, true, () => { _carouselScrollEnded = true;});
            view.LockScroll(true);
        }

        [ActionHandler(TutorStartActionType.ScrollToAbilitiesInfo)]
        protected void ScrollToAbilitiesInfo(string value, Dictionary<string, string> additionalParams)
        {
            var view = _guiManager.TryGet<InfoHeroDialog>();
            view.ScrollToAbilities(false);
            view.LockScroll(true);
        }

        [ActionHandler(TutorStartActionType.ScrollToAbilitiesInfoAndPrepareSlot)]
        protected void ScrollToAbilitiesInfoAndPrepareSlot(string value, Dictionary<string, string> additionalParams)
        {
            var view = _guiManager.TryGet<InfoHeroDialog>();
            view.ScrollToAbilities(false);
            view.LockScroll(true);
            // Tags the slot whose type matches the chosen empty slot, so later steps can find it
            // by its tutorial name.
            view.TrySetTutorialNameForSlot("TutorialHeroInfoAbilitySlot", _selectedSlotAbilityItem.type);
        }

        [SkipHandler(TutorSkipActionType.HeroAbilitiesTutorialHeroFoundAndButtonReady)]
        protected void HeroAbilitiesTutorialHeroFoundAndButtonReady(string value, Dictionary<string, string> additionalParams)
        {
            var view = _guiManager.TryGet<ScreenHeroSelect>();
            // The coroutine runs on the screen, so it stops if the screen is destroyed before the
            // scroll ends.
            view.StartCoroutine(WaitUntillHeroCardIsReady());
        }

        [SkipHandler(TutorSkipActionType.ExpertiseLevelGained)]
        protected void ExpertiseLevelGained(string value, Dictionary<string, string> additionalParams)
        {
            // Keeps the level at start, or -1 when there is none, so only a gain above it fires
            // the skip.
            _heroExpertiseLevelAtStart = _selectedHero.Value.expertiseLevel.HasValue ? _selectedHero.Value.expertiseLevel.Value : -1;
            _selectedHero.Value.expertiseLevelChanged += OnExpertiseLevelChanged;
        }

        private void OnExpertiseLevelChanged(int? newLevel)
        {
            // Unsubscribes before firing, so one gain fires the skip only once.
            if (newLevel != null && newLevel > _heroExpertiseLevelAtStart)
            {
                _selectedHero.Value.expertiseLevelChanged -= OnExpertiseLevelChanged;
                FireSkipAction();
            }
        }

        [SkipHandler(TutorSkipActionType.ExpCardSquadHeroTap)]
        protected void ExpCardSquadHeroTap(string a, Dictionary<string, string> additionalParams)
        {
            // No hero has been chosen yet, so there is nothing to wait for.
            if (_selectedHero.Value == null) return;

            int squadMapId = GetSquadMapId(_selectedHero.Key);

            // The training ground hero is checked first here, while the select step checks the map
            // item first.
            if (squadMapId > -1)
            {
                GameObject squadHero = GameObject.Find("SquadHero-" + squadMapId);
                TrainingGroundHeroView trainingGroundHeroView = squadHero.GetComponent<TrainingGroundHeroView>();
                trainingGroundHeroView.ObjectSelected += TrainingGroundHeroSelected;
            }
            else if ( _selectedHero.Value.mapItemId != null)
            {
                Evtedor.Views.Common.IMapItemView view = _dataCenter.MapView.GetMapItemView(_selectedHero.Value.mapItemId.Value);
                view.ObjectSelected += ViewOnObjectSelected;
            }
        }

        private void TrainingGroundHeroSelected(Evtedor.Views.TrainingGroundHeroView mapItemView)
        {
            // Each handler removes itself before firing, so one tap fires the skip only once.
            mapItemView.ObjectSelected -= TrainingGroundHeroSelected;
            FireSkipAction();
        }

        private void ViewOnObjectSelected(IMapItemView mapItemView)
        {
            mapItemView.ObjectSelected -= ViewOnObjectSelected;
            FireSkipAction();
        }

        private IEnumerator WaitUntillHeroCardIsReady()
        {
            // Waits for the carousel callback, because the info button is only renamed once the
            // hero card is in place.
            yield return new WaitUntil(() => { return _carouselScrollEnded;});
            // The source name must be "HeroInfoButton-" plus the def id and the hero key. The new
            // name is the one the tutorial steps target.
            ButtonsController.Instance.RenameButtons("HeroInfoButton-" + _selectedHero.Value.defId + "-" + _selectedHero.Key, "InfoButtonForAbilityTutorial");
            FireSkipAction();
        }
    }
}
