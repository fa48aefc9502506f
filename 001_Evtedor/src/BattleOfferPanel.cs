/*
 * Shows one post-battle offer inside a parent dialog and runs that offer's action when its button
 * is clicked. Init looks the offer up in the serialized offers array, stores the dialog and
 * services, fills the title, text and icon, and hands the services to the shared click-handler
 * asset. ButtonClickHandler closes the dialog and holds the tutorial offer lock while the record's
 * UnityEvent runs, delaying that run until the game is back at the home location. OnValidate
 * checks the array in the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor;
using Evtedor.Gui;
using Evtedor.Gui.Controllers.BattleOffers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Tutorial;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.UI;

public class BattleOfferPanel : MonoBehaviour
{
    public void Init(BattleOfferId offer, GuiController parentDialog, IGuiManager guiManager, IDataCenter dataCenter)
    {
        // The lookup is rebuilt on every call. An offer with no record throws
        // KeyNotFoundException, and duplicate offer values make ToDictionary throw.
        this._record = GetMap()[offer];
        this._battleEndDialog = parentDialog;
        this._guiManager = guiManager;
        this._dataCenter = dataCenter;
        // Gives the shared click-handler asset the services its methods read.
        this.battleOfferClickHandlers.Init(guiManager, dataCenter);
        this.title.text = Elravan.Locale.Locale.TryGet(this._record.titleLocaleKey, new object[0]);
        this.text.text = Elravan.Locale.Locale.TryGet(this._record.localeKey, new object[0]);
        this.icon.sprite = Elravan.Resources.ResourceStorage.Instance.Get<Sprite>(this._record.icon.Name).Asset;
    }

    public void ButtonClickHandler()
    {
        BattleOfferRecord rec = this._record;
        this._guiManager.Close(this._battleEndDialog);
        // The lock is set before the action starts and is cleared only after the record's handler
        // has run, even when that run has to wait for the return home.
        this._dataCenter.Tutorial.OfferLock = true;
        Action handler = delegate()
        {
            rec.handler.Invoke();
            this._dataCenter.Tutorial.OfferLock = false;
        };
        if (GameStateManager.GameState == GameState.Location)
        {
            handler();
        }
        else
        {
            GameStateManager.ReturnHome(handler);
        }
    }

    private void OnValidate()
    {
        if (this.offers != null)
        {
            foreach (BattleOfferRecord battleOfferRecord in this.offers)
            {
                // Names each entry after its enum value so the inspector list shows readable
                // labels.
                battleOfferRecord.Name = battleOfferRecord.offer.ToString();
            }
            Dictionary<BattleOfferId, BattleOfferRecord> map = this.GetMap();
            // Every enum value is checked. A value added without a record only raises a warning
            // here, and Init then fails for that offer.
            BattleOfferId[] battleOfferIds = (BattleOfferId[])Enum.GetValues(typeof(BattleOfferId));
            foreach (BattleOfferId battleOfferId in battleOfferIds)
            {
                if (!map.ContainsKey(battleOfferId))
                {
                    Tracer.LogWarning("Battle offer " + battleOfferId + " has no setup", TagType.Gui);
                }
                else
                {
                    BattleOfferRecord offerRecord = map[battleOfferId];
                    if (string.IsNullOrEmpty(offerRecord.icon.Name))
                    {
                        Tracer.LogWarning("Sprite for battle offer " + battleOfferId + " isn't set", TagType.Gui);
                    }
                    if (string.IsNullOrEmpty(offerRecord.localeKey))
                    {
                        Tracer.LogWarning("LocaleKey for battle offer " + battleOfferId + " isn't set", TagType.Gui);
                    }
                }
            }
        }
    }

    private Dictionary<BattleOfferId, BattleOfferRecord> GetMap()
    {
        return this.offers.ToDictionary((BattleOfferRecord offer) => offer.offer, (BattleOfferRecord offer) => offer);
    }

    [SerializeField]
    private Image icon;

    [SerializeField]
    private Text title;

    [SerializeField]
    private Text text;

    [SerializeField]
    private SpecialButton button;

    [SerializeField]
    private BattleOfferRecord[] offers;

    [SerializeField]
    private BattleOfferClickHandlers battleOfferClickHandlers;

    private BattleOfferRecord _record;

    private GuiController _battleEndDialog;

    private IGuiManager _guiManager;

    private IDataCenter _dataCenter;
}
