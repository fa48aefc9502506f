/*
 * Fills one squad row of a battle report with hero and unit details. When a hero is present, its
 * stars, level and icon are shown. Otherwise a placeholder sprite is used and the hero extras are
 * hidden. When a squad definition is present, the unit block shows counts and an icon. Otherwise
 * only the no-units block is visible. Icons are loaded through ResourceStorage callbacks, so each
 * sprite is set whenever its asset arrives, not during Init.
 */
using UnityEngine;
using UnityEngine.UI;

using Elravan.Common.Resources;
using Elravan.Locale;
using Elravan.Resources;

using Evtedor;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

using lanvetor.evtedor.defData;
using lanvetor.evtedor.battleReport;

using Evtedor.Services.ViewServices;
using Evtedor.Utils.GuiEffect;
using Evtedor.Gui.Controllers.Elements;

namespace Evtedor.Gui.Controllers.BattleReports
{
    public class SquadReportCell : MonoBehaviour
    {
        [SerializeField]
        private Sprite                  _noHeroSprite;
        [SerializeField]
        private Image                   _unitIcon;
        [SerializeField]
        private Text                    _unitCount;
        [SerializeField]
        private Text                    _deadCount;
        [SerializeField]
        private Image                   _heroIcon;
        [SerializeField]
        private Image                   _starsSlot;
        [SerializeField]
        private Image                   _rarity;
        [SerializeField]
        private Text                    _level;
        [SerializeField]
        private HeroStarsProgressBar    _heroStarsProgressBar;
        [SerializeField]
        private SpritesMap              _spritesMap;
        [SerializeField]
        private GameObject              _unitsBlock;
        [SerializeField]
        private GameObject              _noUnitsBlock;

        private SquadReport             _squadReport;
        private IDataCenter             _dataCenter;

        public void Init( SquadReport squadReport, IDataCenter dataCenter, ISharedLogic logic )
        {
            _squadReport = squadReport;
            _dataCenter  = dataCenter;

            if (_squadReport.hero != null)
            {
                HeroDef heroDef = _dataCenter.Defs.heroes [_squadReport.hero.defId];

                _heroStarsProgressBar.Init (_squadReport.hero.fusionCounter, TextAnchor.MiddleCenter, new Vector2 (13, 13));
                // The level is stored zero-based, so a stored level of 0 displays as 1 after the
                // localized label.
                _level.text = Locale.TryGet ("battle_report_info_level") + " " + (_squadReport.hero.level + 1);


                IResource<Sprite> heroSprite = ResourceStorage.Instance.Get<Sprite> (heroDef.smallIcon);
                heroSprite.GetAsset (delegate (Sprite sprite)
                    {
                        _heroIcon.sprite = sprite;
                    });

                // A hero with any non-null dead value is drawn desaturated.
                if (_squadReport.hero.dead != null)
                {
                    _heroIcon.gameObject.Desaturate (this, true);
                }
            }
            else
            {
                // With no hero, the placeholder sprite is shown and the stars bar, rarity, level
                // and star slot are hidden.
                _heroIcon.sprite = _noHeroSprite;

                // HERO STARS PROGRESS BAR
                _heroStarsProgressBar.gameObject.SetActive (false);
                // RARITY ICON
                _rarity.enabled = false;
                // LEVEL TEXT
                _level.enabled = false;
                // STARS SLOT
                _starsSlot.enabled = false;

            }


            if (_squadReport.squadDef != null)
            {
                _unitsBlock.SetActive (true);
                _noUnitsBlock.SetActive (false);

                // Counts of zero or less show "--", and positive counts show as "x" plus the
                // number, for example "x12".
                if (_squadReport.squadCount > 0)
                {
                    _unitCount.text = "x" + _squadReport.squadCount;
                }
                else
                {
                    _unitCount.text = "--";
                }
                if (_squadReport.squadDead > 0)
                {
                    _deadCount.text = "x" + _squadReport.squadDead;
                }
                else
                {
                    _deadCount.text = "--";
                }

                // The report's own replay icon takes priority. Only when it is null or empty does
                // the code fall back to the unit definition's small icon, built with 0 as the
                // second argument.
                string iconName = squadReport.replayIcon;
                if (string.IsNullOrEmpty (iconName))
                {
                    UnitDefInfoProvider defInfoProvider = new UnitDefInfoProvider(squadReport.squadDef, 0, logic );
                    iconName = defInfoProvider.SmallIcon;
                }

                IResource<Sprite> unitSprite = ResourceStorage.Instance.Get<Sprite> (iconName);
                unitSprite.GetAsset (delegate (Sprite sprite)
                    {
                        _unitIcon.sprite = sprite;
                    });
            }
            else
            {
                _unitsBlock.SetActive (false);
                _noUnitsBlock.SetActive (true);
            }
        }
    }
}
