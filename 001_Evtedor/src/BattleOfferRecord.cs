/*
 * Serializable inspector entry that ties one offer id to its icon, locale keys and click action.
 */
using System;
using Evtedor.Views.Behaviours;
using UnityEngine.Events;

[Serializable]
public class BattleOfferRecord
{
    public string Name = "123";

    public SpriteName icon;

    public BattleOfferId offer;

    public string localeKey;

    public string titleLocaleKey = "battle_offer_title";

    public UnityEvent handler;
}
