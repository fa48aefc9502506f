/*
 * Serializable record of a consumable's id, icon, and available versus required counts.
 */
namespace Evtedor.Gui.Data
{
    using System;
    
    [Serializable]
    public class ConsumableEntry
    {
        public string DefId;
        public string IconId;
        public int AvailableCount;
        public int RequairedCount;
    }
}
