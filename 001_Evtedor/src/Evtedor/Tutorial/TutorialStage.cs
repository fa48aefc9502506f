/*
 * Runs one tutorial stage as an ordered list of substages loaded from JSON. Init subscribes to
 * every helper's SkipActionDone and applies the first substage. ApplySubStage sends start actions
 * to the helpers, closes and shows messages through the NpcDialogManager, and sets button locks
 * and highlights through ButtonsController. It then registers skip actions, whose completion
 * reaches SubStageDone. SubStageDone moves to the next substage or raises StageDone after the last
 * one. AdditionalParams turns a substage's string options into typed values, including the AND
 * mode in which every skip action must complete. Uninit detaches the stage from its helpers.
 */
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Gui.Controllers;
using Evtedor.Models;
using Evtedor.Statistic;
using Evtedor.Statistic.Events;
using Evtedor.Tutorial.Helpers;
using Evtedor.Tutorial.Utilites;
using System;
using JsonFx.Json;
using Elravan.Common;

namespace Evtedor.Tutorial
{
    /// <summary>
    /// Each option keeps its default when its key is missing or the whole dictionary is null.
    /// </summary>
    public class AdditionalParams
    {
        public AdditionalParams(Dictionary<string, string> AdditionalInfo)
        {
            inScene = false;
            scale = 1f;
            consumable = true;
            isSkipActionsModeAnd = false;
            buttonMatching = TutorialButtonNameMatching.Exact;
            buttonPriority = TutorialButtonOrderPriority.LastAdded;

            if (AdditionalInfo == null)
                return;

            if (AdditionalInfo.ContainsKey("inScene"))
            {
                // bool.Parse accepts true or false in any letter case and throws FormatException
                // for other text.
                inScene = bool.Parse(AdditionalInfo["inScene"]);
            }

            if (AdditionalInfo.ContainsKey("buttonScale"))
            {
                // The value is a percentage turned into a divisor: 50 gives a scale of 2, and 200
                // gives 0.5.
                scale = 100f / int.Parse(AdditionalInfo["buttonScale"]);
            }

            if (AdditionalInfo.ContainsKey("buttonConsumable"))
            {
                consumable = bool.Parse(AdditionalInfo["buttonConsumable"]);
            }

            if (AdditionalInfo.ContainsKey("buttonMatching"))
            {
                // The match is case-sensitive. Any value other than Exact or Contains leaves the
                // default Exact; the same holds for buttonPriority and LastAdded.
                var matching = AdditionalInfo["buttonMatching"];

                if (matching == "Exact")
                {
                    buttonMatching = TutorialButtonNameMatching.Exact;
                }
                if (matching == "Contains")
                {
                    buttonMatching = TutorialButtonNameMatching.Contains;
                }
            }

            if (AdditionalInfo.ContainsKey("buttonPriority"))
            {
                var priority = AdditionalInfo["buttonPriority"];

                if (priority == "AlphabeticalLast")
                {
                    buttonPriority = TutorialButtonOrderPriority.AlphabeticalLast;
                }
                if (priority == "LastAdded")
                {
                    buttonPriority = TutorialButtonOrderPriority.LastAdded;
                }
            }

            // Only the key's presence counts, so any value, even false, turns AND mode on.
            if(AdditionalInfo.ContainsKey("SkipActionsModeAnd"))
                isSkipActionsModeAnd = true;
        }

        public bool inScene { get; private set; }
        public float scale { get; }
        public bool consumable { get; }
        public bool isSkipActionsModeAnd { get; }
        public TutorialButtonNameMatching buttonMatching { get; }
        public TutorialButtonOrderPriority buttonPriority { get; }

        /// <summary>
        /// Changes and returns this same instance, so every holder of the object sees the new
        /// inScene value.
        /// </summary>
        public AdditionalParams WithInScene(bool val)
        {
            inScene = val;
            return this;
        }
    }

    public class TutorialStage
    {
        [JsonName("subStages")]
        public List<TutorialSubStage> SubStages { get; private set; }

        [JsonName("name")]
        public string Name { get; private set; }

        [JsonName("skipOnReload")]
        public bool SkipOnReload { get; private set; }

        [JsonName("doNotWaitForClosingGui")]
        public bool doNotWaitForClosingGui { get; private set; }

        [JsonName("skipEventLog")]
        public bool SkipEventLog { get; private set; }

        public event Action StageDone;

        /// <summary>
        /// Index into SubStages. It equals SubStages.Count once the last substage has finished.
        /// </summary>
        private int _currentSubStage;
        private AdditionalParams additionalParams;

        private NpcDialogManager _dialogManager;
        private List<BaseHelper> _helpers;
        private ButtonNameProcessor _buttonNameProcessor;

        private string _stageId;

        /// <summary>
        /// Skip actions still pending in AND mode. CreateSkipActions sets it to the number of skip
        /// actions, and SubStageDone counts it down.
        /// </summary>
        private int _awaitingSkipActionsCount; 

        /// <summary>
        /// Returns empty, never null, when the index is past the end, the substage is null, or the
        /// substage has no name.
        /// </summary>
        public string SubStageName
        {
            get
            {
                if (_currentSubStage < SubStages.Count && SubStages[_currentSubStage] != null)
                {
                    return SubStages[_currentSubStage].Name ?? string.Empty;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// SubStages must hold at least one entry, because the first is applied without a check.
        /// </summary>
        public void Init(string tutorialStage, NpcDialogManager dialogManager, List<BaseHelper> helpers, TutorialSubStage commonStateSettings, ButtonNameProcessor buttonNameProcessor)
        {
            Tracer.Log("Start tutorial stage " + tutorialStage + ": " + Name, TagType.Tutorial);

            _stageId = tutorialStage;

            _helpers = helpers;
            _buttonNameProcessor = buttonNameProcessor;

            if (dialogManager == null)
                throw new ArgumentNullException("dialogManager");
            _dialogManager = dialogManager;

            _currentSubStage = 0;

            var subStageInfo = "Substage #" + _currentSubStage +" " + SubStageName;

            var startEvent = TutorialStageEvent.Create<TutorialStageStartEvent>(_stageId, tutorialStage, subStageInfo);
            StatisticSystem.SendEvent(startEvent);

            // The handlers are attached before the first substage is applied, so its skip actions
            // report back to this stage.
            foreach (var helper in helpers)
            {
                helper.SkipActionDone += SubStageDone;
            }

            ApplySubStage(SubStages[_currentSubStage]);

            // Common locks are applied after the first substage's own locks. For a button named in
            // both, the common setting wins at stage start.
            if (commonStateSettings != null)
            {
                var additionalPar = new AdditionalParams(commonStateSettings.AdditionalInfo);
                ApplyButtonLocks(commonStateSettings, additionalPar);
            }
        }

        /// <summary>
        /// Returns early when Init has not run, so it can be called at any time.
        /// </summary>
        public void ClearEvents()
        {
            if (_helpers == null)
            {
                return;
            }

            foreach (var helper in _helpers)
            {
                helper.ClearSkipEvents();
            }
        }

        void SubStageDone()
        {
            // Example in AND mode with two skip actions: the counter starts at 2, the first
            // completion leaves 1 and returns, and the second reaches 0 and goes on.
            if(additionalParams.isSkipActionsModeAnd)
            {
                _awaitingSkipActionsCount--;
                if (_awaitingSkipActionsCount > 0)
                    return;
            }

            // Helper skip events are cleared before the next substage registers its own.
            ClearEvents();

            // Substages without a name never send the done event, and neither does any substage
            // when the stage sets SkipEventLog.
            if (!string.IsNullOrEmpty(SubStageName) && !SkipEventLog)
            {
                var subStageDoneEvent = TutorialStageEvent.Create<TutorialStageDoneEvent>(_stageId, this.Name, SubStageName);
                StatisticSystem.SendEvent(subStageDoneEvent);
            }

            _currentSubStage++;

            // After the last substage, StageDone is raised. With no subscriber, the stage just
            // stays at Count.
            if (_currentSubStage < SubStages.Count)
            {
                ApplySubStage(SubStages[_currentSubStage]);
            }
            else if (StageDone != null)
            {
                StageDone();
            }
        }

        /// <summary>
        /// Also clears deferred helper events and unsubscribes SubStageDone. It returns early when
        /// Init never ran.
        /// </summary>
        public void Uninit()
        {
            if (_helpers == null)
            {
                return;
            }

            ClearEvents();

            foreach (var helper in _helpers)
            {
                helper.ClearDefferedEvents();
                helper.SkipActionDone -= SubStageDone;
            }
        }

        #region Substage

        /// <summary>
        /// Skip actions are created last, because a substage without any finishes at once and
        /// applies the next one. The next substage must start only after this one's buttons and
        /// messages are set.
        /// </summary>
        void ApplySubStage(TutorialSubStage subStage)
        {
            Tracer.Log("Apply substage " + _currentSubStage + " : " + Name + " " + subStage.Name, TagType.Tutorial);
            ApplyStartActions(subStage);

            if (subStage.CloseMessages != null)
            {
                foreach (var msg in subStage.CloseMessages)
                {
                    var tutorMessage = TutorMessageType.Create(msg);
                    tutorMessage.Close(_dialogManager);
                }
            }

            // Stored in a field because SubStageDone reads the AND mode of the current substage.
            additionalParams = new AdditionalParams(subStage.AdditionalInfo);

            ApplyButtonLocks(subStage, additionalParams);

            if (subStage.HighlightButtons != null)
            {
                foreach (var pair in subStage.HighlightButtons)
                {
                    var buttonName = _buttonNameProcessor.GetName(pair.Key);
                    // ArrowTarget.None skips the arrow, but the highlight material is still added.
                    if(pair.Value != ArrowTarget.None)
                        ButtonsController.Instance.AddButtonArrow(buttonName, pair.Value, additionalParams);
                    ButtonsController.Instance.AddButtonMaterial(buttonName, additionalParams);
                }
            }

            if (subStage.UnhighlightButtons != null)
            {
                foreach (var name in subStage.UnhighlightButtons)
                {
                    var buttonName = _buttonNameProcessor.GetName(name);
                    ButtonsController.Instance.RemoveButtonArrow(buttonName);
                    ButtonsController.Instance.RemoveButtonMaterial(buttonName);
                }
            }

            if (subStage.Messages != null)
            {
                foreach (var pair in subStage.Messages)
                {
                    var tutorMessage = TutorMessageType.Create(pair.Key);
                    tutorMessage.Show(pair.Value, _dialogManager, subStage);
                }
            }

            CreateSkipActions(subStage, additionalParams);
        }

        /// <summary>
        /// A true value locks the button, which is why it is negated into the enabled flag.
        /// </summary>
        void ApplyButtonLocks(TutorialSubStage subStage, AdditionalParams additionalParams)
        {
            if (subStage.LockButtons != null)
            {
                foreach (var pair in subStage.LockButtons)
                {
                    var buttonName = _buttonNameProcessor.GetName(pair.Key);
                    ButtonsController.Instance.SetButtonEnabled(buttonName, !pair.Value, additionalParams);
                }
            }
        }

        void ApplyStartActions(TutorialSubStage subStage)
        {
            if (subStage.StartAction == null)
                return;

            foreach (var pair in subStage.StartAction)
            {
                // The parse ignores case, and an unknown name throws ArgumentException. Every
                // helper receives every action, along with the raw AdditionalInfo rather than the
                // parsed AdditionalParams.
                var actionType = (TutorStartActionType) Enum.Parse(typeof (TutorStartActionType), pair.Key, true);
                foreach (var helper in _helpers)
                {
                    helper.ProcessAction(actionType, pair.Value, subStage.AdditionalInfo);
                }
            }
        }

        void CreateSkipActions(TutorialSubStage subStage, AdditionalParams additionalParams)
        {
            // No skip actions means the substage finishes immediately. This call applies the next
            // substage recursively, so a run of such substages is walked through in one call.
            if (subStage.SkipActions == null)
            {
                SubStageDone();
                return;
            }

            if(additionalParams.isSkipActionsModeAnd)
            {
                _awaitingSkipActionsCount = subStage.SkipActions.Count;
            }                
            
            //at the end of each skip action it calls SubStageDone
            foreach (var pair in subStage.SkipActions)
            {
                // Parsed the same way as start actions. Each helper gets every skip action, and in
                // AND mode each completion lowers the counter.
                var skipActionType = (TutorSkipActionType)Enum.Parse(typeof(TutorSkipActionType), pair.Key, true);
                foreach (var helper in _helpers)
                {
                    helper.ProcessSkipAction(skipActionType, pair.Value, subStage.AdditionalInfo);
                }
            }
        }

        #endregion
    }
}
