/*
 * Shows one battle squad in a replay. Init works out the hero and unit icons and the level from
 * the game definitions, then passes them to PreviewSquadElement.Init. After that, Update checks
 * the squad every frame and redraws the live unit count when the number of dead changes. When the
 * whole squad is dead it hides the count and greys out the element.
 */
using Elravan.Resources;
using Elravan.Locale;
using evtedor.battle;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;
using Squad = evtedor.battle.Squad;

namespace Evtedor.Gui.Controllers.Elements
{
    public class ReplaySquadElement : PreviewSquadElement
    {
        [SerializeField] private GameObject _levelBlock;
        [SerializeField] private Text _levelField;
        [SerializeField] private HeroStarsProgressBar _stars;
        [SerializeField] private Image _rarity;
        [SerializeField] private SpritesMap _spritesMap;

        private Squad _squad;
        private int _prevDeadCount;

        public void Init(ISharedLogic logic, Squad squad)
        {
            _squad = squad;
            _levelBlock.SetActive(squad.hero != null);
            string replayIconId = null;
            // The unit icon is looked up only when the squad's unit def exists in the definitions.
            // The replay icon id comes first, and the def's small icon is the fallback.
            if (squad.unitsDef != null && logic.Defs.units.ContainsKey(squad.unitsDef.defId))
            {
                replayIconId = squad.unitsDef.replayIconId ?? logic.Defs.units[squad.unitsDef.defId].smallIcon;
            }
            string heroIconId = null;
            if (squad.hero != null)
            {
                var starDimensionVector = new Vector2(18f, 18f);
                var heroDef = logic.Defs.heroes[squad.hero.def];
                heroIconId = heroDef.smallIcon;
                // The stored level is shown plus one, so level 0 displays as level 1.
                _levelField.text = Locale.TryGet("battle_report_info_level") + " " + (squad.hero.level + 1);
                _stars.Init(squad.hero.fusion, TextAnchor.MiddleRight, starDimensionVector);
            }
            // Passing false for cooldown and leaving the health at its default of -1 keeps the
            // cooldown marker and the health bar hidden.
            Init(heroIconId, replayIconId, squad.unitsCount, false);
        }

        void Update()
        {
            // _prevDeadCount starts at 0, so nothing is redrawn until the squad's deadCount
            // differs from the last value handled.
            if (_squad != null && _prevDeadCount != _squad.deadCount)
            {
                SetUnitsCount(_squad.unitsCount - _squad.deadUnitsCount);
                if (_squad.totalCount == _squad.deadCount)
                {
                    _coundField.gameObject.SetActive(false);
                    GuiEffect.Desaturate(gameObject, this);
                }
                _prevDeadCount = _squad.deadCount;
            }
        }

        /// <summary>
        /// Only the count field is updated, so the empty-units text keeps the state Init gave it.
        /// </summary>
        protected override void SetUnitsCount(int count)
        {
            SetCountField(count);
        }

        protected override void OnDestroy()
        {
            // The squad is cleared first, so Update stops reading it before the icons are
            // released.
            _squad = null;
            base.OnDestroy();
        }
    }
}
