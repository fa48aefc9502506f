/*
 * Market entry for a buff that holds its BuffDef and matches filter strings against its def id.
 */
using System;
using lanvetor.evtedor.defData;
using Evtedor.Gui.Data;
using Evtedor.Perks;
using Evtedor.SharedLogic;
using Elravan.Common;
using Elravan.Locale;
namespace Evtedor.Gui.Data {
	public class MarketBuffData : MarketElementData {

		public readonly BuffDef Buff;

		public MarketBuffData(string defId, BuffDef buff):
			base(defId, null, -1) {

			Buff = buff;
		}

		/// <summary>
		/// Returns true when data occurs anywhere in DefId, case-sensitively. Null gives false, and
		/// an empty string matches every id.
		/// </summary>
		public override bool Equals(string data) {
			if(data==null) {
				return false;
        	}
			return !(this.DefId.IndexOf(data) == -1);
		}
	}
}
