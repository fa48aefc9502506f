/*
 * Feeds the base perk entry factory a perk type, value and hint taken from one effect definition
 * passed to Initialize. Until Initialize runs these are null and zero, and the next-level value is
 * always zero.
 */
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers.Elements
{
    public class StatuePerkDetailsEntryFactory : PerkDetailsEntryFactory
    {
        private string _perkType;
        private float _perkValue;
        private string _hintText;

        public StatuePerkDetailsEntryFactory(ISharedLogic logic) : base(logic)
        {
        }

        protected override string PerkType
        {
            get { return _perkType; }
        }

        protected override float PerkValue
        {
            get { return _perkValue; }
        }

        protected override float NextLevelPerkValue
        {
            get { return 0f; }
        }

        protected override string HintText
        {
            get { return _hintText; }
        }

        public void Initialize(string perkType, PerkEffectDef _effectDef)
        {
            _perkType = perkType;
            // The definition's value is cast to float, and its description becomes the hint.
            _perkValue = (float)_effectDef.value;
            _hintText = _effectDef.description;
        }
    }
}
