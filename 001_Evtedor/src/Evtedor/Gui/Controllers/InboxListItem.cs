/*
 * One row of the inbox list. It shows an icon, the upper-cased localized title and the message
 * date, and styles itself by selection and by viewed state. Init picks an icon definition id from
 * the message type. An event with an active mission loads its icon asynchronously with a throbber,
 * while every other type takes a sprite from the local map. Setting Selected restyles the row and
 * raises Select only on becoming selected, and OnTap sets it. The map from type to body view tells
 * the window which body to open.
 */
using System;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.Inbox;
using Evtedor.Gui.Controllers.Inbox.ButtonSlot;
using Evtedor.Services.ModelServices;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class InboxListItem : MonoBehaviour, ISelectable
    {
        [SerializeField] private Image _icon;
        [SerializeField] private GameObject _throbber;
        [SerializeField] private Text _title;
        [SerializeField] private Text _date;
        [SerializeField] private Image _back;
        [SerializeField] private Image _timeBack;
        [SerializeField] private Material _unviewedMaterial;
        [SerializeField] private ColorsMap _colorsMap;
        [SerializeField] private SpritesMap _spritesMap;
        private bool _selected;
        private IResource<Sprite> _iconLoader;
        private IDataCenter _dataCenter;

        public event Action<ISelectable> Select;

        /// <summary>
        /// Offer and chest messages share the same body view.
        /// </summary>
        private readonly Dictionary<string, Type> Views = new Dictionary<string, Type>
        {
            { "offer", typeof(InboxCollectSlotView) },
            { "chest", typeof(InboxCollectSlotView) },
            { "message", typeof(InboxMessageView) },
            { "event", typeof(InboxEventView) },
            { "npcChain", typeof(InboxNpcChainView) },
            { "headhunting", typeof(InboxHeadhuntingView) },
        }; 
            
        public InboxMessage InboxItemData { get; private set; }
        /// <summary>
        /// A type missing from the map falls back to the plain message view.
        /// </summary>
        public Type ViewType { get { return Views.ContainsKey(InboxItemData.type) ? Views[InboxItemData.type] : typeof(InboxMessageView); } }

        public void Init(IDataCenter dataCenter, InboxMessage inboxItemData)
        {
            InboxItemData = inboxItemData;
            _dataCenter = dataCenter;
            var hasEventMission = false;
            // Types not handled below keep this default, and so does an event with no active
            // mission.
            var defId = "inboxMessage";
            switch (InboxItemData.type)
            {
                case "offer":
                    defId = "globalOffer";
                    break;
                case "chest":
                    defId = "limitedChest";
                    break;
                case "event":
                    var mission = dataCenter.Missions.GetActiveEventMission();
                    if (mission != null)
                    {
                        hasEventMission = true;
                        defId = mission.defId;
                    }
                    break;
            }
            if (hasEventMission)
            {
                // Any earlier loader is released before a new one replaces it.
                DisposeLoader();
                _icon.gameObject.SetActive(false);
                // The throbber stays visible until SetIcon receives the loaded sprite.
                _throbber.SetActive(true);
                _iconLoader = ResourceStorage.Instance.Get<Sprite>(defId);
                _iconLoader.GetAsset(SetIcon);

            }
            else
                SetIcon(_spritesMap.GetSprite(defId));
            _title.text = Elravan.Locale.Locale.TryGet(InboxItemData.title).ToUpperInvariant();
            var t = Evtedor.Utils.Converter.GetDateTimeFromUnixTime((long)InboxItemData.time);
            // The date is printed as day/month/year, with no zero padding.
            _date.text = string.Format("{0}/{1}/{2}", t.Day, t.Month, t.Year);
            UpdateView();
        }

        private void SetIcon(Sprite sprite)
        {
            _throbber.SetActive(false);
            _icon.gameObject.SetActive(true);
            _icon.sprite = sprite;

        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                // Assigning the current value returns early, with no restyle and no event.
                if (_selected == value) return;
                _selected = value;
                UpdateView();
                // Only the change to selected raises Select, and deselection raises nothing.
                if (_selected && Select != null)
                    Select(this);
            }
        }

        private void UpdateView()
        {
            _back.sprite = _spritesMap[_selected ? "back_selected" : "back_unselected"];
            _timeBack.sprite = _spritesMap[_selected ? "time_selected" : "time_unselected"];
            _title.color = _colorsMap[_selected ? "selected" : "unselected"];
            // This reads _dataCenter, so Init must run before Selected is changed.
            var viewed = _dataCenter.InboxModel.IsMessageViewed(InboxItemData);
            // Unviewed messages get the highlight material, and viewed ones get none.
            _back.material = viewed ? null : _unviewedMaterial;
        }

        public void OnTap()
        {
            Selected = true;
        }
	    private void DisposeLoader()
	    {
	        if (_iconLoader != null)
	            _iconLoader.Dispose();
	        _iconLoader = null;
        }
        private void OnDestroy()
        {
            DisposeLoader();
        }
    }
}
