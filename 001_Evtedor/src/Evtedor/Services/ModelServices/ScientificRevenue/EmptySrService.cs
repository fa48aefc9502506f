/*
 * Scientific Revenue service that stays inactive. It reports itself inactive with no purchase
 * available, returns an empty gold wall and a notifier that does nothing, and never raises
 * WallsChanged. Only the cheat that loads a payment wall from a file does work, by passing the
 * shared logic service to SrCheatProcessor.
 */
using System;
using Elravan.Common;

namespace Evtedor.Services.ModelServices.ScientificRevenue
{
    public class EmptySrService : ServiceBase, IScientificRevenueService, ISrCheats
    {
        public event Action WallsChanged;

        private ISrNotifier _notifier = new EmptySrNotifier();

        public void Reset()
        {
        }

        public void StartSession()
        {
        }

        public WallDisplayData GetGoldWall()
        {
            return new WallDisplayData();
        }

        public bool IsActive
        {
            get { return false; }
        }

        public bool PurchaseAvailable
        {
            get { return false; }
        }

        public ISrNotifier Notifier
        {
            get { return _notifier; }
        }

        public void LoadPaymentWallFromFile()
        {
            var cheatProcessor = new SrCheatProcessor();
            cheatProcessor.LoadPaymentWallFromFile(Use<Evtedor.SharedLogic.ISharedLogic>());
        }

        public void RefreshFromServer()
        {
            
        }
    }
}
