/*
 * Holds a tier string and an optional OfferSrData, read from a dynamic object and updated through
 * Dispatch. srData is built only when the source has that field, so it may be null; tier is always
 * read. Dispatch replaces a field when its name is alone on the path and raises the matching
 * event. Deeper paths are forwarded into srData and rejected for tier.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class TierInfo : IDispatcher {
		public TierInfo(object value) {
			if (global::haxe.root.Reflect.hasField(value, "srData")) {
				this._srData = new OfferSrData(Runtime.getField(value, "srData", 1274356329, true));
			}
			this._tier = Runtime.toString(Runtime.getField(value, "tier", 1291633954, true));
		}
		
		protected OfferSrData _srData;
		public OfferSrData srData { get {
			return this._get_srData();
		} }
		
		protected string _tier;
		public string tier { get {
			return this._get_tier();
		} }

		protected OfferSrData _get_srData() {
			return this._srData;
		}

		protected string _get_tier() {
			return this._tier;
		}
		public event Action<string> tierChanged;
		
		public event Action<OfferSrData> srDataChanged;
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "srData"
				: {
					if (!last) {
						// A null value clears srData instead of building an OfferSrData from it.
						this._srData = ((value == null) ? null : new OfferSrData(value));
						if (this.srDataChanged != null) {
							this.srDataChanged(this._srData);
						}
					} else {
						this.srData.Dispatch(path, value);
					}
					break;
				}
				
				case "tier"
				: {
					if (!last) {
						this._tier = Runtime.toString(value);
						if (this.tierChanged != null) {
							this.tierChanged(this._tier);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: tier");
					}
					break;
				}
				
				default:
				{
					path.Push(_hx_actionName);
					return false;
				}
				
			}
			return true;
		}

	}
}
