
namespace Evtedor.Gui.Controllers
{
    public interface HeroDisabler
    {
        /// <summary>
        /// heroId is nullable here but not in the locale-key methods below.
        /// </summary>
        bool IsDisabled(int? heroId);
        bool IsDisabled(string defId);
                
        // Same as HeroCardReasonLocaleKey, but without "?" sign at the end of locale key.
        string AdviseReasonLocaleKey(int heroId);
        string AdviseReasonLocaleKey(string defId);
        
        // Returns locale key for info about reason of hero disabling
        // For example: "Hero is in abilities worshop incubator"
        string HeroCardReasonLocaleKey(int heroId);
        string HeroCardReasonLocaleKey(string defId);
    }
}
