using Evtedor.Gui.Controllers;

namespace Evtedor.Tutorial.Utilites
{
    /// <summary>
    /// In the abilities tutorial the card to use is the one the tutorial just gave: once its def
    /// is set, the alias AbilityCard names that card's button.
    /// </summary>
    public class AbilityTutorialButtonProcessor : ButtonNameProcessor
    {
        private const string AbilityCardAlias = "AbilityCard";

        private string _defId;

        public void SetDefId(string defId)
        {
            _defId = defId;
        }

        public string GetName(string alias)
        {
            return HasOverride(alias) ? WorkshopAbilitiesCardElement.GetGameObjectName(_defId, 0) : alias;
        }

        public bool HasOverride(string alias)
        {
            return alias == AbilityCardAlias && _defId != null;
        }
    }
}
