using System.Collections.Generic;
using System.Linq.Expressions;
using Evtedor.Gui.Controllers.Elements;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Tutorial;
using Evtedor.Utils.GuiEffect;

namespace Evtedor.Gui.Controllers.PreviewScreens
{
    [Resource("Gui/Preview/ScreenPreview")]
    public class ScreenClanPreview : ScreenPreview<ScreenClanPreviewViewModel>
    {
        [SerializeField]
        private Button _addSquadButton;
        [SerializeField]
        private GameObject _attackPriceObject;
        [SerializeField]
        private GameObject _attackUnavailableText;
        [SerializeField]
        private Text _noAttacksLeftLabel;
        
        private List<GameObject> _emptyButtons = new List<GameObject>();

        protected override void Start()
        {
            base.Start();
            _unitsHeader.gameObject.SetActive(false);
            _attackPriceObject.SetActive(false);
            // This listener is added in addition to any handler set by the base class; it opens
            // unit selection only when the view model asks for that.
            _attackButton.onClick.AddListener(() =>
            {
                if (ViewModel.ChoseUnitsInsteadAttack)
                {
                    ShowClanWarUnitsDialog();
                }
            });
        }

        private BackButtonType BackType
        {
            set { _homeButton.Init(value); }
        }
        
        private bool UnitsAndAttackVisible
        {
            set
            {
                _unitsContainer.gameObject.SetActive(value);
                _attackButton.gameObject.SetActive(value);
            }
        }

        private bool AttackAvailable
        {
            set
            {
                if (value)
                {
                    // Removes the gray effect when attack is available; otherwise the button is
                    // grayed out.
                    GuiEffect.Reset(_attackButton.gameObject, this);
                }
                else
                {
                    GuiEffect.GrayEffect(_attackButton.gameObject, this);
                }
            }
        }

        private bool NoAttacksLeft
        {
            set { _noAttacksLeftLabel.gameObject.SetActive(value); }
        }

        private bool AttackUnavailableWarning
        {
            set { _attackUnavailableText.SetActive(value); }
        }

        protected override void PrepareBindings()
        {
            base.PrepareBindings();
            Bind<BackButtonType>(() => BackType, vm => vm.BackType);
            Bind<int>(() => EmptySquadSlots, vm => vm.EmptySquadSlots);
            Bind<bool>(() => UnitsAndAttackVisible, vm => vm.UnitsAndAttackVisible);
            Bind<bool>(() => AttackAvailable, vm => vm.AttackAvailable);
            Bind<bool>(() => NoAttacksLeft, vm => vm.NoAttacksLeft);
            Bind<bool>(() => AttackUnavailableWarning, vm => vm.AttackUnavailableWarning);
        }

        private int EmptySquadSlots
        {
            set
            {
                // Old placeholder buttons are destroyed before new ones are made, so the count
                // always equals the latest value; zero leaves none.
                _emptyButtons.ForEach(Destroy);
                _emptyButtons.Clear();
                for (var i = 0; i < value; i++)
                {
                    // Each placeholder is a clone of the template button placed in the units
                    // container, and it opens unit selection.
                    var button = _addSquadButton.gameObject.InstantiateInParent<SpecialButton>(_unitsContainer.transform, false);
                    
                    button.onClick.AddListener(ShowClanWarUnitsDialog);
                    _emptyButtons.Add(button.gameObject);
                }
            }
        }

        protected override void DrawUnits(List<SquadElementParams> parameters)
        {
            base.DrawUnits(parameters);
            var squads = _unitsContainer.GetComponentsInChildren<PreviewSquadElement>();
            foreach (var squad in squads)
            {
                var button = squad.GetComponent<Button>();
                if (button != null)
                {
                    // Squads are made clickable so any of them can open unit selection.
                    button.interactable = true;
                }
                // This handler is added on every redraw; squads that stay between redraws would
                // get it once more each time.
                squad.Clicked += ShowClanWarUnitsDialog;
            }
        }

        private void ShowClanWarUnitsDialog()
        {
            this.GuiManager.ShowDialog<ClanWarUnitsDialog>().Init(); 
        }
    }
}
