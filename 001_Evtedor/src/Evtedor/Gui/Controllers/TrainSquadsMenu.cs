/*
 * Drives a bottom menu with two buttons: one opens the squad-strengthening dialog, the other
 * speeds up every training ground at once. SetEnvironment must run before any other call, because
 * it stores the services, records whether the shown state has no owner, and creates the ad watcher
 * for the squads-speedup placement. TrySetUnitsMenuVisible is the usual entry point: it scans the
 * training ground models to decide each button, and each button setter toggles its button and then
 * re-evaluates the whole menu. Showing a button can also start one of two tutorial stages, and
 * both stages share one availability check.
 */
using Evtedor.Ads;
using Evtedor.Extension;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class TrainSquadsMenu : MonoBehaviour
    {
        [SerializeField]
        private GameObject[] _buttons;
        [SerializeField]
        private Text _speedupTrainingPrice;
        private IDataCenter _dataCenter;
        private ISharedLogic _logic;
        private IGuiManager _guiManager;
        /// <summary>
        /// Set in SetEnvironment from whether the logic data has a null owner; only while this is
        /// true can TrySetUnitsMenuVisible show any button.
        /// </summary>
        private bool _isOwnState;
        private AdWatcher _adWatcher;

        #region API

        public void SetEnvironment(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager)
        {
            _guiManager = guiManager;
            _dataCenter = dataCenter;
            _logic = logic;
            _isOwnState = _logic.Data.owner == null;
            _adWatcher = new AdWatcher(AdsManager.AdPlacements.SquadsSpeedup, null);
        }

        /// <summary>
        /// Returns null when no button has the given name, so both setters need buttons named
        /// exactly "StrengthenSquadsButton" and "SpeedupTrainingButton" in _buttons.
        /// </summary>
        private GameObject GetBottomMenuButton(string name)
        {
            return _buttons.FirstOrDefault(button => button.name == name);
        }

        private bool IsAllBottomMenuButtonsHidden()
        {
            return _buttons.All(button => !button.activeSelf);
        }

        public void SetVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        /// <summary>
        /// A button that became visible always shows the menu; a hidden one hides it only when
        /// every button is inactive. For example, hiding the speedup button while the strengthen
        /// button stays active leaves the menu shown.
        /// </summary>
        private void TestBottomMenuVisible(bool elementVisibleChanged)
        {
            if (elementVisibleChanged)
            {
                SetVisible(true);
            }
            else if (IsAllBottomMenuButtonsHidden())
            {
                SetVisible(false);
            }
        }

        public void SetStrengthenSquadsButtonVisible(bool visible)
        {
            GetBottomMenuButton("StrengthenSquadsButton").SetActive(visible);
            TestBottomMenuVisible(visible);
            if (visible)
            {
                StartStrengthenSquadsTutorial();
            }
        }

        public void SetSpeedupTrainingButtonVisible(bool visible)
        {
            GetBottomMenuButton("SpeedupTrainingButton").SetActive(visible);
            TestBottomMenuVisible(visible);
            if (visible)
            {
                UpdateSpeedUpAllCost();
                StartSpeedupTrainingTutorial();
            }
        }

        public void OnStrengthenSquads()
        {
            _guiManager.ShowDialog<StrengthenSquadsDialog>().Init();
        }

        public void OnSpeedupTraining()
        {
            PlayerResources speedupCost = _dataCenter.MapModel.GetSpeedupTrainingCost();
            var trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            var trainingSquatCount = 0;
            var revivingHeroCount = 0;
            // One ground can count twice: once as training and once for a dead hero that is being
            // revived.
            foreach (var trainingGround in trainingGrounds)
            {
                if (trainingGround.State.IsTraining())
                {
                    trainingSquatCount++;
                }
                if (trainingGround.Hero != null && trainingGround.Hero.Dead)
                {
                    revivingHeroCount++;
                }
            }
            var title = "speed_up_dialog_label";
            // Example: 2 training squads and 1 dead hero pick the training question and the mixed
            // group key; 0 squads and 3 dead heroes pick the reviving question and the hero key,
            // and 3 is passed to the plural form.
            var text = trainingSquatCount > 0 ? "training_speed_up_dialog_question" : "revivng_speed_up_dialog_question";
            string groupText;
            if (revivingHeroCount > 0 && trainingSquatCount > 0)
            {
                groupText = "speedup_all_training_dialog_text";
            }
            else
            {
                groupText = revivingHeroCount > 0 ? "hero_genitive" : "squad_genitive";
            }
            SpeedupDialog.Show(_guiManager, title, text, speedupCost, Elravan.Locale.Locale.GetPluralForm(groupText, string.Empty, revivingHeroCount + trainingSquatCount).ToLower(), () =>
                {
                    // Confirming applies the speedup and then refreshes the units menu on the
                    // global screen, if that screen exists.
                    _dataCenter.MapModel.SpeedupTraining();
                    _guiManager.TryGet((ScreenGlobal screen) => screen.UpdateUnitsMenu());
                }, null, null, _adWatcher);
        }

        public void TrySetUnitsMenuVisible(bool visible)
        {
            if (visible && _isOwnState)
            {
                // Strengthen runs first, so a hidden speedup button then hides the menu only if
                // the strengthen button is also hidden.
                SetStrengthenSquadsButtonVisible(HasEmptyUnitFreeSpace());
                SetSpeedupTrainingButtonVisible(HasTrainingSquads());
            }
            else 
            {
                SetVisible(false);
            }
        }

        public void UpdateSpeedUpAllCost()
        {
            PlayerResources speedupCost = _dataCenter.MapModel.GetSpeedupTrainingCost();
            // Only the "real" resource of the combined speedup cost is displayed.
            var realCost = speedupCost.GetResource("real");
            _speedupTrainingPrice.text = realCost.ToString();
        }

        #endregion

        /// <summary>
        /// True at the first ground that is idle and has free unit space; grounds that are training
        /// or upgrading never count.
        /// </summary>
        private bool HasEmptyUnitFreeSpace()
        {
            var trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var trainingGround in trainingGrounds)
            {
                if (trainingGround.State.stateId == "idle" && trainingGround.EmptyUnitFreeSpace() > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True at the first ground that is training or holds a dead hero, so a revival alone is
        /// enough to show the speedup button.
        /// </summary>
        private bool HasTrainingSquads()
        {
            var trainingGrounds = _dataCenter.MapModel.GetMapItems<TrainingGroundModel>();
            foreach (var trainingGround in trainingGrounds)
            {
                if (trainingGround.State.stateId == "training")
                {
                    return true;
                }
                if (trainingGround.Hero != null && trainingGround.Hero.Dead)
                {
                    return true;
                }
            }
            return false;
        }

        private void OnDestroy()
        {
            _adWatcher.Dispose();
        }

        private void StartStrengthenSquadsTutorial()
        {
            if (IsTutorialIsAvailable())
            {
                _logic.Commands.StartTutorialStage("speedupUnitsPurchaseByVideo", true, null);
            }
        }

        private void StartSpeedupTrainingTutorial()
        {
            // The training tutorial also needs a positive "real" cost, so it does not start when
            // the speedup would cost nothing.
            if (IsTutorialIsAvailable() && _dataCenter.MapModel.GetSpeedupTrainingCost().GetResource("real") > 0)
            {
                _logic.Commands.StartTutorialStage("speedupUnitsTrainingByVideo", true, null);
            }
        }

        /// <summary>
        /// Both tutorials need ads to be available and neither stage to be done, so completing
        /// either stage blocks both.
        /// </summary>
        private bool IsTutorialIsAvailable()
        {
            if (_adWatcher.IsAvailable()
                && !_logic.Queries.IsTutorDone("speedupUnitsPurchaseByVideo")
                && !_logic.Queries.IsTutorDone("speedupUnitsTrainingByVideo"))
            {
                return true;
            }
            return false;
        }
    }
}
