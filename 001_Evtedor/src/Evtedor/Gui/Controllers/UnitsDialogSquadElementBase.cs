/*
 * Base view for one squad slot, showing either a hero card and unit icon with a count, or "add"
 * buttons for whichever part is missing. `SetEnvironment` must supply the logic and data center
 * before `Init`, which throws without them. `InitSquad` toggles each half independently and loads
 * the unit icon asynchronously, keeping the loader so `Dispose` can release it. The click methods
 * pass the element itself, so listeners can read its SquadId and Index. `Dispose` clears handlers,
 * releases the icon and destroys the object.
 */
using Elravan.Gui;
using Elravan.Resources;
using Evtedor;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using Evtedor.Services.ModelServices;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Common.Resources;

namespace Evtedor.Gui.Controllers
{
    public class UnitsDialogSquadElementBase :MonoBehaviour, IDisposable
    {
        [SerializeField]
        private HeroCardInfoMediator _heroCard;
        [SerializeField]
        protected GameObject _addHeroButton;
        [SerializeField]
        protected GameObject _addUnitButton;
        [SerializeField]
        protected GameObject _unitIcon;
        [SerializeField]
        protected Image _unitImage;
        [SerializeField]
        protected Text _unitCountText;
        [SerializeField]
        protected Text _title;
     
        public int SquadId
        {
            get;
            protected set;
        }
        public int Index
        {
            get;
            protected set;
        }

        public Action<UnitsDialogSquadElementBase> HeroChangeClicked;
        public Action<UnitsDialogSquadElementBase> UnitChangeClicked;

        protected ISharedLogic _logic;
        protected IDataCenter _dataCenter;
        protected IResource<Sprite> _unitIconLoader;
        public void SetEnvironment(ISharedLogic logic, IDataCenter dataCenter)
        {
            _logic = logic;
            _dataCenter = dataCenter;
        }
        /// <summary>
        /// Resets the slot to the empty state after recording its index and squad id.
        /// </summary>
        protected void Init(int index = 0, int squadId = 0)
        {
            if (_logic == null || _dataCenter == null)
            {
                throw new NullReferenceException("Logic or DataCenter is null. Set Environment before calling init.");
            }
            SquadId = squadId;
            Index = index;
            InitEmpty();
        }
        protected void InitEmpty()
        {
            _heroCard.gameObject.SetActive(false);
            _unitIcon.gameObject.SetActive(false);
            _addHeroButton.SetActive(true);
            _addUnitButton.SetActive(true);
        }
        protected void InitSquad(Squad squad)
        {
            // The hero half and the unit half are decided separately, so a squad can show a hero
            // card next to an add-unit button, or the reverse.
            bool haveHero = squad.heroId != null;
            _heroCard.gameObject.SetActive(haveHero);
            _addHeroButton.SetActive(!haveHero);
            if (haveHero)
            {
                _heroCard.InitOwnedHero(_logic, _dataCenter, squad.heroId.Value, false, false);
            }
            
            // A unit block with count 0 is treated the same as no units.
            bool haveUnits = squad.units != null && squad.units.count != 0;
            _unitIcon.gameObject.SetActive(haveUnits);
            _addUnitButton.SetActive(!haveUnits);
            if (haveUnits)
            {
                // Level 0 is passed because only the icon path is needed here.
                UnitDefInfoProvider udip = new UnitDefInfoProvider(squad.units.defId, 0, _logic);

                // The loader is kept in a field so Dispose can release the loaded asset. The
                // sprite is assigned whenever the load completes.
                _unitIconLoader = ResourceStorage.Instance.Get<Sprite>(udip.Icon);
                _unitIconLoader.GetAsset(sprite =>
                {
                    _unitImage.sprite = sprite;
                });
                _unitCountText.text = squad.units.count.ToString();
            }
        }
        public void DisableAdding()
        {
            _addHeroButton.gameObject.SetActive(false);
            _addUnitButton.gameObject.SetActive(false);
            // Blocks all input on the slot by adding a CanvasGroup with interactable off.
            CanvasGroup cg = gameObject.AddComponent<CanvasGroup>();
            cg.interactable = false;

        }
        public void HeroChangeClick()
        {
            if(HeroChangeClicked != null)
            {
                HeroChangeClicked(this);
            }
        }
        public void UnitChangeClick()
        {
            if (UnitChangeClicked != null)
            {
                UnitChangeClicked(this);
            }
        }
        public void Dispose()
        {
            HeroChangeClicked = null;
            UnitChangeClicked = null;
            if (_unitIconLoader != null)
            {
                _unitIconLoader.Dispose();
                _unitIconLoader = null;
            }
            // Detaches from the parent before destroying, so the parent's layout drops the element
            // right away instead of at the end of the frame.
            transform.SetParent(null);
            Destroy(gameObject);
        }
    }
}
