/*
 * Backs the milestone dialog with the chest index chosen by the caller and tooltip parameters
 * built from it. NeedClose is true when the user has no clan or the model has no chest data. Chest
 * list and clan changes are forwarded to a single callback registered by the view, and OnDispose
 * removes the subscriptions and clears the callback.
 */
using System;
using System.Linq;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Clans.Headhunting.CompetitionInfo
{
    public class MilestoneInfoViewModel : ViewModelBase
    {
        private Action _dataChangedCallback;

        public MilestoneInfoViewModel(IViewModelFactory factory) : base(factory)
        {
        }

        /// <summary>
        /// Read each time TooltipParams is built; it is not checked against the chest count here.
        /// </summary>
        public int ChestIndex { get; set; }

        public TooltipParameters TooltipParams
        {
            get
            {
                // A new parameter object is created on every access.
                return new TooltipParameters(ChestIndex, Use<ISharedLogic>(), Use<IDataCenter>());
            }
        }

        public bool NeedClose
        {
            get
            {
                return Use<ISharedLogic>().Clan == null || 
                       !Use<IDataCenter>().HeadhuntingModel.GetChestsData().Any();
            }
        }

        private void DoDataChanged()
        {
            // With no callback registered, chest and clan changes are ignored.
            if (_dataChangedCallback == null)
                return;

            _dataChangedCallback();
        }

        public void SetDataChangedCallback(Action callback)
        {
            _dataChangedCallback = callback;
        }

        public class TooltipParameters
        {
            public TooltipParameters(int chestId, ISharedLogic logic, IDataCenter dataCenter)
            {
                ChestId = chestId;
                Logic = logic;
                DataCenter = dataCenter;
            }

            public int ChestId { get; private set; }
            public ISharedLogic Logic { get; private set; }
            public IDataCenter DataCenter { get; private set; }
        }

        public override void OnContainerSet()
        {
            base.OnContainerSet();

            Use<IDataCenter>().HeadhuntingModel.ChestsChanged += ClanHeadhuntingOnChestsChanged;
            Use<ISharedLogic>().ClanChanged += OnClanChanged;
        }

        private void ClanHeadhuntingOnChestsChanged(ClanHeadhuntingChestDef[] chests)
        {
            DoDataChanged();
        }

        private void OnClanChanged(ClanData clanData)
        {
            DoDataChanged();
        }

        protected override void OnDispose()
        {
            base.OnDispose();
            // Clearing the callback stops later events from reaching a closed view.
            _dataChangedCallback = null;
            Use<IDataCenter>().HeadhuntingModel.ChestsChanged -= ClanHeadhuntingOnChestsChanged;
            Use<ISharedLogic>().ClanChanged -= OnClanChanged;
        }
    }
}
