/*
 * Market sections in plain, clan and guerilla groups; None is zero, the default value.
 */
namespace Evtedor.Gui.Controllers
{
    [System.Serializable]
    public enum MarketType
    {
        None,
        Premium,
        Economy,
        Defense,
        Support,
        ClanDefense,
        ClanSupport,
        ClanEconomy,
        GuerillaSupport,
        GuerillaDefense,
        GuerillaTemporaryBuff 
    }
}
