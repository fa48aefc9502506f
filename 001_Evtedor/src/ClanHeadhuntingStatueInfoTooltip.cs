/*
 * Fills a statue tooltip from game definitions: the caller first gives it a service container
 * through SetContainer, then calls Initialize with a map item id. Initialize finds the statue map
 * item and its statue definition and writes the localized name and expiry days. It then adds one
 * row per perk effect by copying a template row, filling each row from the two static helpers.
 */
using System;
using Elravan.Common;
using Elravan.Log;
using Elravan.Locale;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;
using lanvetor.evtedor.defData;

public class ClanHeadhuntingStatueInfoTooltip: MonoBehaviour, IContainerDependent
{
	/// <summary>
	/// Set only by SetContainer, and Defs reads through it, so SetContainer must run before
	/// Initialize.
	/// </summary>
	private IServiceContainer _container;
	private bool _initialized;

	[SerializeField]
	private Text _nameText;

	[SerializeField]
	private Text _durationText;

	[SerializeField]
	private GameObject _effectDescriptionBlank;

	void IContainerDependent.SetContainer(IServiceContainer container)
	{
		_container = container;
	}

	void IContainerDependent.OnContainerSet()
	{
	}

	void IContainerDependent.ShareContainer(IContainerDependent to)
	{
	}

	private lanvetor.evtedor.defData.DefData Defs { get { return _container.Use<ISharedLogic>().Defs; } }

    private static string GetEffectDescription(PerkEffectDef perkEffect)
    {
        if (perkEffect.description == null)
        {
            Tracer.LogError("Description for statue effect not found!");
            return string.Empty;
        }

        return Locale.TryGet(perkEffect.description);
    }

    /// <summary>
    /// Formats the bonus with no decimals: a percent value of 0.15 gives "+15%", and a unit value
    /// of 20 gives "+20". Any other valueType throws, which also stops the row loop in Initialize.
    /// </summary>
    private static string GetEffectValue(PerkEffectDef perkEffect)
    {
        switch (perkEffect.valueType)
        {
            case "percent":
                return string.Format("+{0:F0}%", perkEffect.value * 100);

            case "unit":
                return string.Format("+{0:F0}", perkEffect.value);
        }

        throw new Exception(string.Format("Value type {0} is undefined.", perkEffect.valueType));
    }

	public void Initialize(string statueId)
	{
		if (_initialized)
		{
			return;
		}
		// The flag is set before the lookups, so any later call returns at once, even when this
		// call logged an error and stopped.
		_initialized = true;
		// The cast yields null both for a missing id and for a map item that is not a
		// StatueMapItemDef, and both cases end in the same error.
		StatueMapItemDef mapItem = Defs.mapItems.ContainsKey(statueId) ? Defs.mapItems[statueId] as StatueMapItemDef : null;
		if (mapItem == null)
		{
			Tracer.LogError("Statue info tooltip initialization error! Invalid statue map item!");
			return;
		}
		StatueDef statue;
		if (!Defs.statues.TryGetValue(mapItem.statue, out statue))
		{
			Tracer.LogError("Statue info tooltip initialization error! Invalid statue definition!");
			return;
		}
		_nameText.text = Locale.TryGet(mapItem.name);
	    _durationText.text = Locale.TryGet("statue_expire_days", mapItem.expireDuration.GetValueOrDefault());
        var effectDescriptionBlank = _effectDescriptionBlank.transform.parent;
		foreach (var perkEffect in statue.perksData.effects.Values)
        {
			// Each effect gets a copy of the template row under the template's parent. The copy
			// must hold at least two Text components: the first takes the description and the
			// second the value.
			var effectDescriptionItem = _effectDescriptionBlank.InstantiateInParent(effectDescriptionBlank);
			var effectDescriptionTexts = effectDescriptionItem.GetComponentsInChildren<Text>();
			effectDescriptionTexts[0].text = GetEffectDescription(perkEffect);
			effectDescriptionTexts[1].text = GetEffectValue(perkEffect);
		}
	}
}
