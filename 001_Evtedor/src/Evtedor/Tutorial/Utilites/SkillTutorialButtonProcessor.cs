using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;

namespace Evtedor.Tutorial.Utilites
{
    /// <summary>
    /// In the skills tutorial the hero to sacrifice is the trainer hero, the player's last hero:
    /// the alias SacrifacedHero names its sacrifice button.
    /// </summary>
    public class SkillTutorialButtonProcessor : ButtonNameProcessor
    {
        private const string SacrificedHeroAlias = "SacrifacedHero";

        private readonly ISharedLogic _logic;

        public SkillTutorialButtonProcessor(ISharedLogic logic, IGuiManager guiManager)
        {
            _logic = logic;
        }

        public string GetName(string alias)
        {
            return HasOverride(alias) ? "hero-" + _logic.Data.self.lastHeroId.Value : alias;
        }

        public bool HasOverride(string alias)
        {
            return alias == SacrificedHeroAlias;
        }
    }
}
