/*
 * Chooses warnings, a camera move to the dock and highlights after an event reward. It compares
 * each rewarded resource with the amount reported in overhead. Resources whose reward overhead
 * does not fully cover go into resToHighlight, and that set picks one of three branches. The dock
 * branches show their warnings and highlight docks for five seconds, but only after the camera
 * move completes. The main screen highlights resToHighlight in every case.
 */
using System.Collections.Generic;
using Elravan.Locale;
using Evtedor.Battle;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Views;

namespace Evtedor.Utils {
    public static class EventEndResourceRecievedEffectsAndTransitionsHandler {
        private static float _firstWarningDelay = 0.1f;
        private static float _secondWarningDelay = 1f;
        private static float _higlightTime = 5f;

        public static void Handle(IGuiManager guiManager, IDataCenter dataCenter, Dictionary<string, int> totalResReward,
            Dictionary<string, int> overhead) {
            Dictionary<string, int> resToHighlight = new Dictionary<string, int>();
            foreach (var pair in totalResReward) {
                // A resource is highlighted when overhead has no entry for it or holds less than
                // the rewarded amount. Example: reward gold 100 with overhead gold 40 is
                // highlighted, while overhead gold 100 is not.
                if (!overhead.ContainsKey(pair.Key) || overhead[pair.Key] < pair.Value) {
                    resToHighlight.Add(pair.Key, pair.Value);
                }
            }

            if (resToHighlight.Count > 0) {
                // Part of the reward is highlighted and overhead is not empty: after the camera
                // moves, two warnings are staggered by their delays and docks are highlighted.
                if (overhead.Count > 0) {
                    TransitHandler.MoveCameraToDock(dataCenter, delegate() {
                        guiManager.ShowWarning(Locale.TryGet("reward_recieved_warning"), _firstWarningDelay);
                        guiManager.ShowWarning(Locale.TryGet("reward_partly_stored_dock_warning"), _secondWarningDelay);
                        dataCenter.MapView.SetHighlightOfAllItemsWithCertainDef<DockView>("dock", _higlightTime);
                    });
                }
                else {
                    // Nothing is in overhead, so only the received warning is shown, with a delay
                    // of -1 and no camera move.
                    guiManager.ShowWarning(Locale.TryGet("reward_recieved_warning"), -1f);
                }
            }
            else {
                // Overhead covered every resource; this branch also runs when the reward is empty.
                TransitHandler.MoveCameraToDock(dataCenter, delegate() {
                    guiManager.ShowWarning(Locale.TryGet("reward_stored_dock_warning"), _firstWarningDelay);
                    dataCenter.MapView.SetHighlightOfAllItemsWithCertainDef<DockView>("dock", _higlightTime);
                });
            }

            guiManager.TryGet<Gui.Controllers.ScreenMain>(delegate(Gui.Controllers.ScreenMain z) {
                z.HiglightResources(resToHighlight);
            });
        }
    }
}
