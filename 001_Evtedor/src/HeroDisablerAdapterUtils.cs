/*
 * Wraps a HeroDisabler as a function that returns null for an allowed hero and the hero-card
 * reason key for a blocked one.
 */
using System;
using UnityEngine;
using Evtedor.Extension;
using Evtedor.Gui.Controllers;
using Elravan.Locale;
using Evtedor.Gui.Data.Heroes;

public static class HeroDisablerAdapterUtils {
	public static Func<HeroData, string> GetOldfasionDisabler(this HeroDisabler source) {
		return delegate(HeroData hdata) {
			// Если наш герой еще не существует
			if (hdata.HeroId == -1 && !string.IsNullOrEmpty(hdata.DefId))
			{
				// Определяем по DefId
				if (!source.IsDisabled(hdata.DefId)) {
					return null;
				}
				else {
					return source.HeroCardReasonLocaleKey(hdata.DefId);
				}
			}
			// Иначе определяем по Id героя.
			else 
			{
				// This branch also covers HeroId -1 with an empty DefId, which is then checked as
				// id -1.
				if (!source.IsDisabled(hdata.HeroId)) {
					return null;
				}
				else {
					return source.HeroCardReasonLocaleKey(hdata.HeroId);
				}
			}
		};
	}
}
