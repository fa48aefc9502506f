/*
 * Shows one member row of the clan bank top list: place number and icon, placement change, name,
 * and the value with its icon and tooltip. Init stores the data before filling the views, because
 * the name and id getters used by the tooltip buttons read it. The data object itself fills the
 * value texts and chooses the icon and tooltip.
 */
using Elravan.Network;
using Evtedor.Clans.Data;
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Social;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Log;

namespace Evtedor.Gui.Controllers.ClanBankDialog
{
	public class ClanBankTopElement : ClanTooltipElement, ICarouselItem<ClanBankTopMemberData>
    {
        public ClanBankTopMemberData Data { get; private set; }

        [SerializeField]
        private Image _back;

        [SerializeField]
        private Text _placeText;

        [SerializeField]
        private Image _placeImage;

        [SerializeField]
        private PlacementChangeItem _placeChange;

        [SerializeField]
        private Text _nameText;

        [SerializeField]
        private Text _donateText;

        [SerializeField]
        private Image _valueIcon;

        [SerializeField]
        private Text _valueText;

        [SerializeField]
        private Sprite _selectedSprite;

        [SerializeField]
        private ButtonHelpTooltip _itemButtonHelpTooltip;

        [SerializeField]
        private Sprite[] _placeIcons;

        public RectTransform Rect { get { return transform as RectTransform; } }

        public override string GetMapId() { return Data.MapId; }

        public override string GetUserId() { return Data.UserId; }

        public override string GetName() { return Data.Name; }


        public void Init(ClanBankTopMemberData data)
        {
            // The colour scheme is chosen from the user id before Data is replaced.
            SetColorScheme(data.UserId);

            Data = data;

            // Place is counted from 0, so place 0 is shown as "1".
            _placeText.text = (Data.Place + 1).ToString();
            _placeChange.Init(Data.TopPlacementChange, false, Data.NewInTop);

            // Every place past the last icon uses the last icon. For example, with 3 icons, place
            // 5 uses index 2.
            _placeImage.sprite = _placeIcons[Mathf.Clamp(Data.Place, 0, _placeIcons.Length - 1)];
            _placeImage.SetNativeSize();

            _nameText.text = Data.Name;
            string sprite = null;
            string toolTip = null;
            // The data fills both texts and returns the sprite key and the tooltip text through
            // out parameters.
            data.SetValues(_donateText, _valueText, out sprite, out toolTip);
            _valueIcon.sprite = _spritesMap.GetSprite(sprite);
            _valueIcon.SetNativeSize();
            _itemButtonHelpTooltip.Text = toolTip;
            // The buttons are created last, once Data and the tooltip text are set.
            CreateButtons();
        }

        public void Clear()
        {
        }
    }
}
