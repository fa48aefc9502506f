/*
 * Accepts a raw definition object but reads and stores nothing from it.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class HeroPlaceLimitPerkDef {
		
		public HeroPlaceLimitPerkDef(Object value) {
		}
	}
}
