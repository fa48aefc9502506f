/*
 * Fills the popup for a temporary buff cell. The base popup gets the name, the reward with its
 * bonus, the button callbacks and a timer. The consumable widget gets the icon and count, and the
 * selected-hero view is bound to a view model created through a factory.
 */
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.gameData;
using System.Linq.Expressions;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Resources;
using Elravan.Common.Resources;

namespace Evtedor.GlobalMap
{
    public class TemporaryBuffCellPopup : GlobalItemPopup
    {
        [SerializeField]
        private TemporaryBuffCellPopupSelectedHero _selectedHero;

        [SerializeField]
        private TemporaryBuffCellPopupRewardConsumable _rewardConsumable;

        public void Init(TemporaryBuffGlobalMapItem cell, IDataCenter dataCenter, IGuiManager guiManager, System.Collections.Generic.Dictionary<CanvasButtonType, UnityEngine.Events.UnityAction> callbacks)
        {
            var isOnCooldown = cell.IsOnCooldown;
            // The timer is the cell's AvailableAt while the cell is on cooldown and 0 otherwise.
            // During cooldown the count is passed as null, which the widget shows as "???".
            Init(cell.Name, cell.GetRewardWithBonus(), guiManager, callbacks, isOnCooldown ? cell.AvailableAt : 0);
            _rewardConsumable.Init(dataCenter.Defs.heroBoostConsumables[cell.RewardConsumable.id].icon,
                isOnCooldown ? null : cell.RewardConsumable.count);

            // The factory and the hero view are shared with the GUI manager's container before the
            // view model is created and assigned.
            var viewModelFactory = new ViewModelFactory();
            guiManager.ShareContainer(viewModelFactory);
            guiManager.ShareContainer(_selectedHero);

            var viewModel = viewModelFactory.CreateViewModel<TemporaryBuffCellPopupSelectedHeroViewModel>();
            viewModel.RewardData = cell.RewardConsumable;
            // A null HeroId makes the view model report an unknown hero, so during cooldown the
            // view shows the placeholder sprite and a percentage instead of an amount.
            viewModel.HeroId = isOnCooldown ? null : cell.SelectedHeroDefId;
            ((IView) _selectedHero).SetViewModel(viewModel);
        }

        public override void Destroy()
        {
            base.Destroy();
            // Releases the hero view's icon loaders after the base popup teardown.
            _selectedHero.Dispose();
        }
    }
}
