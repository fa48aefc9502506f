/*
 * Lets the player choose how many of one owned consumable or hero ability card to sell, shows the
 * total price, and sends the sale. Init checks the runtime type of the data and takes either the
 * ability-card path or the consumable path. Each path reads the owned count into _total, starts
 * the selection at that full amount and points _sellCallback at the matching sell routine. Every
 * write to Value clamps the selection and refreshes the buttons, labels and price. Holding +/-
 * repeats steps through coroutines, and OnSellClicked runs the chosen routine, then raises Sold
 * and closes the dialog.
 */
using System;
using System.Collections;
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Gui;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Evtedor.Resources;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.Extension;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Data.Heroes;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;
using Object = UnityEngine.Object;

namespace Evtedor.Gui.Controllers {
    [Resource("Gui/Heroes/SellConsumablesDialog")]
    public class SellConsumableDialog : GuiController {
        /// <summary>
        /// Seconds a +/- button must be held before repeating starts; after that OnPressing steps
        /// every 0.05 seconds.
        /// </summary>
        private const float _holdingButtonDelay = .4f;
        /// <summary>
        /// Amount label shown as selected/total, for example "3/10".
        /// </summary>
        private const string _amountFormat = "{0}/{1}";

        [SerializeField] private Text _title;
        [SerializeField] private Text _name;
        [SerializeField] private Image _icon;
        [SerializeField] private Text _cost;
        [SerializeField] private Text _buttonCost;
        [SerializeField] private Text _amount;
        [SerializeField] private Button _incButton;
        [SerializeField] private Button _decButton;
        [SerializeField] private Button _sellButton;

        [SerializeField] private AbilitiesSlot _abilitiesSlot;

        /// <summary>
        /// Selected count; the Value setter keeps it within 0.._total.
        /// </summary>
        private int _value;
        /// <summary>
        /// Owned count, the upper bound for the selection.
        /// </summary>
        private int _total;

        private IResource<Sprite> _resource;

        private string _id;
        private int _level;
        /// <summary>
        /// Price of one item, multiplied by Value for the sell button price.
        /// </summary>
        private int _costForOne;

        /// <summary>
        /// Sell routine chosen during init; it receives the continuation that raises Sold and
        /// closes the dialog.
        /// </summary>
        private Action<Action> _sellCallback;

        public event Action Sold;

        /// <summary>
        /// Must run before the dialog is used, and _id is set first because both init paths read
        /// it. Data that is not a HeroAbilityCardData is treated as a plain consumable.
        /// </summary>
        public void Init( HeroBoostConsumableData data ) {
            _id = data.DefId;

            var abilityCardData = data as HeroAbilityCardData;
            if ( abilityCardData != null ) {
                InitAbilityCard( abilityCardData.Level );
            } else {
                InitConsumable();
            }
        }

        private void InitConsumable() {
            var def = _logic.Defs.heroBoostConsumables[_id];

            InitCommon( def );

            _sellCallback = SellConsumable;

            // Order of checks: expertise cards take their count from free expertise points and
            // sell through their own command. Other non-clan items use the player's own stock.
            // Otherwise the clan member entry for the player's userId is used when in a clan, and
            // the count is zero in any other case.
            if ( def.IsExpertiseCard() ) {
                _total = _logic.Queries.GetExpertiseCards( _logic.Data.self.freeExpertisePoints ?? 0 );
                _sellCallback = SellExpertiseCard;
            } else if ( !def.IsClanMaterial()
                && _logic.Data.self.heroBoostConsumables.ContainsKey( _id ) ) {
                _total = _logic.Data.self.heroBoostConsumables[_id];
            } else if ( _logic.Clan != null
                && _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables.ContainsKey( _id ) ) {
                _total = _logic.Clan.members[_logic.Data.self.userId].clanHeroBoostConsumables[_id];
            } else {
                _total = 0;
            }

            // Starts with everything selected; the setter clamps and refreshes the UI.
            Value = _total;
        }

        private void InitAbilityCard( int level ) {
            _level = level;
            var def = _logic.Defs.heroAbilityCards[_id];

            InitCommon( def );

            // Stays zero unless both the card id and that exact level are present.
            _total = 0;
            if ( _logic.Data.self.heroAbilityCards.ContainsKey( _id )
                && _logic.Data.self.heroAbilityCards[_id].ContainsKey( level ) ) {
                _total = _logic.Data.self.heroAbilityCards[_id][level];
            }
            Value = _total;

            _sellCallback = SellAbilityCard;

            // Ability cards show the AbilitiesSlot in place of the plain icon, though InitCommon
            // still loads the icon sprite.
            _icon.gameObject.SetActive(false);
            _abilitiesSlot.gameObject.SetActive(true);
            _abilitiesSlot.Init(_logic, _id, level);
        }

        private void InitCommon( HeroBoostConsumableDef def ) {
            _name.text = Locale.TryGet( def.name ).ToUpper();
            // Takes the first entry of the def's sell cost; LINQ First throws on an empty
            // sequence, so the def needs at least one cost entry.
            _costForOne = def.sellCost.First().Value;
            _cost.text = _costForOne.ToString();
            // Kept in _resource so OnDispose can release it; the sprite is assigned and sized when
            // the asset is delivered to the callback.
            _resource = ResourceStorage.Instance.Get<Sprite>( def.icon );
            _resource.GetAsset( ( sprite ) => {
                _icon.sprite = sprite;
                _icon.SetNativeSize();
            } );
        }

        /// <summary>
        /// Does nothing with zero selected. The sell button is disabled before the request so
        /// repeated clicks send no second sale, and it is not re-enabled because the continuation
        /// closes the dialog.
        /// </summary>
        public void OnSellClicked() {
            if ( Value > 0 ) {

                _sellButton.interactable = false;
                if ( _sellCallback != null ) {
                    _sellCallback( () => {
                        if ( Sold != null ) {
                            Sold();
                        }
                        Close();
                    } );
                }
            }
        }

        private void SellConsumable( Action cb ) {
            ServerCommandTask task = _logic.ServerCommands.SellBoostConsumables( _id, Value );
            // The continuation runs on completion and also on error, so Sold is raised and the
            // dialog closes in both cases.
            task.Complete += _ => {
                if ( cb != null ) {
                    cb();
                }
            };
            task.Error += _ => {
                if ( cb != null ) {
                    cb();
                }
            };
        }

        private void SellExpertiseCard( Action cb ) {
            _logic.Commands.SellExpertiseCard( Value, () => {
                if ( cb != null ) {
                    cb();
                }
            } );
        }

        private void SellAbilityCard( Action cb ) {
            _logic.Commands.SellHeroAbilityCard( _id, _level, Value, () => {
                if ( cb != null ) {
                    cb();
                }
            } );
        }

        /// <summary>
        /// Stops any hold-repeat started by pointer-down, then applies this click's single step.
        /// </summary>
        public void OnChangeValueClicked( int delta ) {
            StopAllCoroutines();
            Value += delta;
        }

        /// <summary>
        /// Pointer leaving the button ends repetition without taking a step.
        /// </summary>
        public void OnChangeValueExit() {
            StopAllCoroutines();
        }
        
        private int Value {
            get {
                return _value;
            }
            set {
                // With _total 5, setting 7 stores 5 and disables increment; setting -1 stores 0,
                // disables decrement and desaturates the sell button.
                _value = Mathf.Clamp( value, 0, _total );
                _decButton.interactable = ( _value > 0 );
                _incButton.interactable = ( _value < _total );

                // The amount label is optional in the prefab; the other labels are not
                // null-checked.
                if( _amount != null ) {
                    _amount.text = string.Format( _amountFormat, _value, _total );
                }
                // For example, 3 selected at a unit cost of 20 shows 60.
                _buttonCost.text = ( _value * _costForOne ).ToString();
                
                if ( _value > 0 ) {
                    GuiEffect.Reset(_sellButton.gameObject, this);
                } else {
                    GuiEffect.Desaturate(_sellButton.gameObject, this);
                }
            }
        }

        public void OnChangeValuePointerDown( int delta ) {
            StartCoroutine( OnPressing( delta, _holdingButtonDelay ) );
        }

        /// <summary>
        /// Self-restarting coroutine: it waits, steps once, then stops at a bound or schedules the
        /// next step 0.05 s later. Holding +1 from 8 of 10 gives 9 after 0.4 s, then 10 after 0.05
        /// s, then it stops.
        /// </summary>
        private IEnumerator OnPressing( int delta, float delay ) {
            yield return new WaitForSeconds( delay );

            Value += delta;
            if( Value <= 0 || Value >= _total ) {
                StopAllCoroutines();
            } else {
                StartCoroutine( OnPressing( delta, .05f ) );
            }
        }

        /// <summary>
        /// Releases the sprite resource, stops any hold-repeat and drops Sold subscribers.
        /// </summary>
        protected override void OnDispose() {
            base.OnDispose();

            if( _resource != null ) {
                _resource.Dispose();
                _resource = null;
            }

            StopAllCoroutines();
            Sold = null;
        }

    }
}
