/*
 * Shows the headhunting map preview and hides the prize field when the screen is created. Bound
 * view-model flags drive navigation: a non-null alert message shows an alert, ClosePreview shows
 * an error dialog that returns home when it closes, and ClanExit returns home at once.
 */
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Services.ViewServices;
using Evtedor.Utils.GuiEffect;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenClanHeadhantingPreview : ScreenPreview<ScreenClanHeadhantingViewModel>
    {
        [SerializeField]
        private GameObject _prizeField;

        public override void OnCreate()
        {
            base.OnCreate();
            _prizeField.SetActive(false);
        }

        private BackButtonType BackType
        {
            get { return ViewModel.BackType; }
            set { _homeButton.Init(value); }
        }

        private string AlertMessage{
            get { return ViewModel.AllertMessage; }
            set{
                // Null means no alert is pending, so nothing is shown.
                if(value != null){
                    this.Use<IGuiManager>().ShowAlert(value);
                }
            }
        }

        private bool ClosePreview{
            get { return ViewModel.ClosePreview; }
            set{
                if(value){
                    var dialog = this.Use<IGuiManager>().ShowDialog<SimpleDialog>(false, true);
                    dialog.InitOkDialog("error_title", "clan_hh_base_state_not_valid", "ok_button");
                    // Returning home waits until the dialog closes, so the error is shown first.
                    dialog.OnCloseCallback += () => { 
                        GameStateManager.ReturnHome();
                    };
                }
            }
        }

        private bool ClanExit{
            get { return ViewModel.ClanExit; }
            set{
                if(value){
                    // Unlike ClosePreview, this leaves the screen without showing a dialog.
                    GameStateManager.ReturnHome();
                }
            }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind(() => BackType, vm => vm.BackType);
            Bind(() => AlertMessage, vm => vm.AllertMessage);
            Bind(() => ClosePreview, vm => vm.ClosePreview);
            Bind(() => ClanExit, vm => vm.ClanExit);
        }
    }
}
