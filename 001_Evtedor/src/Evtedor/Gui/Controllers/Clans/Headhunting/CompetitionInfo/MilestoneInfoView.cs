/*
 * Shows one milestone chest's reward tooltip as a dialog. The dialog closes when the bound
 * NeedClose becomes true, when the view model reports a chest or clan change through the callback,
 * or when the close button is pressed. The tooltip is initialized once in OnCreate from parameters
 * bundled by the view model.
 */
using Elravan;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    [Resource("Gui/ClanHeadhunting/MilestoneInfoView")]
    public class MilestoneInfoView : GuiView<MilestoneInfoViewModel>
    {
        [SerializeField] private MilestoneRewardTooltip _tooltip;
        [SerializeField] private Button _close;

        protected override void PrepareBindings()
        {
            Bind(() => NeedClose, (MilestoneInfoViewModel vm) => vm.NeedClose);
            base.PrepareBindings();
        }

        public bool NeedClose
        {
            get{ return ViewModel.NeedClose; }
            set
            {
                if (value)
                    Close ();
            }
        }

        public override void OnCreate()
        {
            base.OnCreate();

            // Any chest list or clan change reported by the view model closes this dialog.
            ViewModel.SetDataChangedCallback(Close);

            var tooltipParams = ViewModel.TooltipParams;
            _tooltip.Init(tooltipParams.Logic, tooltipParams.ChestId, tooltipParams.DataCenter, Use<IGuiManager>());

            _close.onClick.AddListener(Close);
        }
    }
}
