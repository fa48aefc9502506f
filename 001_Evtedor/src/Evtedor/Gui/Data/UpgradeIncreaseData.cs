/*
 * Increase data for upgrades that passes its value and a fixed number to the base class.
 */
using Elravan.Locale;

namespace Evtedor.Gui.Data
{
	public class UpgradeIncreaseData : InfoDetailsIncreaseData
	{
        public UpgradeIncreaseData(string value) : base(value, 6259200)
	    {
	    }
	}
}
