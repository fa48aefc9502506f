/*
 * Shows a global map cell preview; beyond the shared preview it only binds the back button type,
 * which the view model sets to the global map.
 */
using System.Linq.Expressions;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenCellPreview : ScreenPreview<ScreenCellPreviewViewModel>
    {
        private BackButtonType BackType
        {
            get { return ViewModel.BackType; }
            set { _homeButton.Init(value); }
        }
        
        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind<BackButtonType>(() => BackType, vm => vm.BackType);
        }
    }
}
