/*
 * Models offer state read from a loosely typed source object: a map of cooldown numbers, a
 * two-level map of offers, a map of strings and three scalar values. The constructor fills only
 * the fields the source object has. Dispatch then applies a single change addressed by a stack of
 * field names: the top name picks a field, and either the rest of the path goes to that field's
 * nested dictionary or, when it was the last name, the field is replaced and its event fires. The
 * properties are read-only, so outside subclasses Dispatch is the only way these fields change
 * after construction.
 */
namespace lanvetor.evtedor.gameData {
	public class OffersData : global::lanvetor.IDispatcher {
		public OffersData(object value) {
			unchecked {
				// Absent keys are skipped rather than defaulted, so reference fields stay null and
				// _starterPackIdx stays without a value until a Dispatch sets them.
				if (global::haxe.root.Reflect.hasField(value, "cooldowns")) {
					this._cooldowns = new DispatchingDictionary<string, double, double?>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k) => {
						return k;
					})))))), ((global::System.Func<object, double>)(((global::System.Func<object, double>)(((global::System.Func<object, double>)((v) => {
						return global::haxe.lang.Runtime.toDouble(v);
					})))))), global::haxe.lang.Runtime.getField(value, "cooldowns", 1952442984, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "current")) {
					// Each outer value is itself built into a dictionary whose values each become
					// an OfferData; a source shaped like { a: { b: {...} } } gives an outer entry
					// a whose inner dictionary holds an OfferData under b.
					this._current = new DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k1) => {
						return k1;
					})))))), ((global::System.Func<object, DispatchingDictionary<string, OfferData, OfferData>>)(((global::System.Func<object, DispatchingDictionary<string, OfferData, OfferData>>)(((global::System.Func<object, DispatchingDictionary<string, OfferData, OfferData>>)((v1) => {
						return new DispatchingDictionary<string, OfferData, OfferData>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k2) => {
							return k2;
						})))))), ((global::System.Func<object, OfferData>)(((global::System.Func<object, OfferData>)(((global::System.Func<object, OfferData>)((v2) => {
							return new OfferData(v2);
						})))))), v1);
					})))))), global::haxe.lang.Runtime.getField(value, "current", 1273207865, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "deepLinkOfferId")) {
					this._deepLinkOfferId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "deepLinkOfferId", 289441009, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "lastOfferHeroes")) {
					this._lastOfferHeroes = new DispatchingDictionary<string, string, string>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k3) => {
						return k3;
					})))))), ((global::System.Func<object, string>)(((global::System.Func<object, string>)(((global::System.Func<object, string>)((v3) => {
						return global::haxe.lang.Runtime.toString(v3);
					})))))), global::haxe.lang.Runtime.getField(value, "lastOfferHeroes", 2128091886, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "lastOfferType")) {
					this._lastOfferType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "lastOfferType", 237493568, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "starterPackIdx")) {
					// toInt turns the source's numeric form into the int held by the nullable
					// field.
					this._starterPackIdx = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "starterPackIdx", 1041058133, true));
				}
				
			}
		}
		
		
		/// <summary>
		/// Each event fires after Dispatch has replaced its field and passes the new value, which
		/// is null when the change carried null; edits routed into a nested dictionary do not raise
		/// these events.
		/// </summary>
		public event global::System.Action<int?> starterPackIdxChanged;
		
		public event global::System.Action<string> lastOfferTypeChanged;
		
		public event global::System.Action<DispatchingDictionary<string, string, string>> lastOfferHeroesChanged;
		
		public event global::System.Action<string> deepLinkOfferIdChanged;
		
		public event global::System.Action<DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>>> currentChanged;
		
		public event global::System.Action<DispatchingDictionary<string, double, double?>> cooldownsChanged;
		
		
		/// <summary>
		/// Expects a non-empty stack with one of this class's field names on top, since Pop throws
		/// on an empty stack. With current on top and one more name beneath it, hasMore is true and
		/// the remaining name goes to the current dictionary; with only starterPackIdx and a value
		/// of 3, the field becomes 3 and starterPackIdxChanged fires. Returns true whenever the
		/// name matched here, whatever the nested call returned.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string _g = path.Pop();
				bool hasMore = ((int) (path.Count) ) > 0;
				switch (_g) {
					case "cooldowns":
					{
						if (hasMore) {
							// Reaches the existing dictionary through the property, so a nested
							// path requires the field to have been set by the constructor or an
							// earlier Dispatch.
							this.cooldowns.Dispatch(path, value);
						}
						else {
							// A null value clears the field instead of building an empty
							// dictionary; otherwise the whole map is rebuilt with the same
							// converters as the constructor, so the two places must be kept in
							// step.
							this._cooldowns = ((value == null) ? default(DispatchingDictionary<string, double, double?>) : new DispatchingDictionary<string, double, double?>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k4) => {
								return k4;
							})))))), ((global::System.Func<object, double>)(((global::System.Func<object, double>)(((global::System.Func<object, double>)((v) => {
								return global::haxe.lang.Runtime.toDouble(v);
							})))))), value));
							if (cooldownsChanged != null) {
								this.cooldownsChanged(this._cooldowns);
							}
							
						}
						
						break;
					}
					
					
					case "current":
					{
						if (hasMore) {
							this.current.Dispatch(path, value);
						}
						else {
							// Rebuilds both levels and creates a fresh OfferData for every entry,
							// so a handler that kept the previous dictionary holds an object this
							// instance no longer updates.
							this._current = ((value == null) ? default(DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>>) : new DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k5) => {
								return k5;
							})))))), ((global::System.Func<object, DispatchingDictionary<string, OfferData, OfferData>>)(((global::System.Func<object, DispatchingDictionary<string, OfferData, OfferData>>)(((global::System.Func<object, DispatchingDictionary<string, OfferData, OfferData>>)((v1) => {
								return new DispatchingDictionary<string, OfferData, OfferData>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k6) => {
									return k6;
								})))))), ((global::System.Func<object, OfferData>)(((global::System.Func<object, OfferData>)(((global::System.Func<object, OfferData>)((v2) => {
									return new OfferData(v2);
								})))))), v1);
							})))))), value));
							if (currentChanged != null) {
								this.currentChanged(this._current);
							}
							
						}
						
						break;
					}
					
					
					case "deepLinkOfferId":
					{
						if (hasMore) {
							// A scalar field has no children, so a longer path raises an exception
							// naming the field.
							throw new global::System.Exception("Invalid change dispatch: " + "deepLinkOfferId");
						}
						else {
							// Null is stored as null rather than passed to toString.
							this._deepLinkOfferId = (value == null) ? null : global::haxe.lang.Runtime.toString(value);
							if (deepLinkOfferIdChanged != null) {
								this.deepLinkOfferIdChanged(this._deepLinkOfferId);
							}
							
						}
						
						break;
					}
					
					
					case "lastOfferHeroes":
					{
						if (hasMore) {
							this.lastOfferHeroes.Dispatch(path, value);
						}
						else {
							this._lastOfferHeroes = ((value == null) ? default(DispatchingDictionary<string, string, string>) : new DispatchingDictionary<string, string, string>(((global::System.Func<string, string>)(((global::System.Func<string, string>)(((global::System.Func<string, string>)((k7) => {
								return k7;
							})))))), ((global::System.Func<object, string>)(((global::System.Func<object, string>)(((global::System.Func<object, string>)((v3) => {
								return global::haxe.lang.Runtime.toString(v3);
							})))))), value));
							if (lastOfferHeroesChanged != null) {
								this.lastOfferHeroesChanged(this._lastOfferHeroes);
							}
							
						}
						
						break;
					}
					
					
					case "lastOfferType":
					{
						if (hasMore) {
							throw new global::System.Exception("Invalid change dispatch: " + "lastOfferType");
						}
						else {
							this._lastOfferType = (value == null) ? null : global::haxe.lang.Runtime.toString(value);
							if (lastOfferTypeChanged != null) {
								this.lastOfferTypeChanged(this._lastOfferType);
							}
							
						}
						
						break;
					}
					
					
					case "starterPackIdx":
					{
						if (hasMore) {
							throw new global::System.Exception("Invalid change dispatch: " + "starterPackIdx");
						}
						else {
							// default(Nullable<int>) has no value, so a null change empties the
							// index instead of setting it to 0.
							this._starterPackIdx = (value == null) ? default(global::System.Nullable<int>) : global::haxe.lang.Runtime.toInt(value);
							if (starterPackIdxChanged != null) {
								this.starterPackIdxChanged(this._starterPackIdx);
							}
							
						}
						
						break;
					}
					
					
					default:
					{
						// Restores the unmatched name so the stack is unchanged for whoever tries
						// the path next.
						path.Push(_g);
						return false;
					}
					
				}
				
				// Reached after any matched case, including those that delegated to a nested
				// dictionary.
				return true;
			}
		}
		
		
		/// <summary>
		/// Each backing field stays null until the constructor finds its key or Dispatch assigns
		/// it.
		/// </summary>
		protected DispatchingDictionary<string, double, double?> _cooldowns;
		
		protected DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>> _current;
		
		protected string _deepLinkOfferId;
		
		protected DispatchingDictionary<string, string, string> _lastOfferHeroes;
		
		protected string _lastOfferType;
		
		protected global::System.Nullable<int> _starterPackIdx;
		
		/// <summary>
		/// Each property forwards to its protected _get_ method, which returns the backing field as
		/// it is.
		/// </summary>
		public global::System.Nullable<int> starterPackIdx {
			get {
				return this._get_starterPackIdx();
			}
		}
		
		
		public string lastOfferType {
			get {
				return this._get_lastOfferType();
			}
		}
		
		
		public DispatchingDictionary<string, string, string> lastOfferHeroes {
			get {
				return this._get_lastOfferHeroes();
			}
		}
		
		
		public string deepLinkOfferId {
			get {
				return this._get_deepLinkOfferId();
			}
		}
		
		
		public DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>> current {
			get {
				return this._get_current();
			}
		}
		
		
		public DispatchingDictionary<string, double, double?> cooldowns {
			get {
				return this._get_cooldowns();
			}
		}
		
		
		protected global::System.Nullable<int> _get_starterPackIdx() {
			unchecked {
				return this._starterPackIdx;
			}
		}
		
		
		protected string _get_lastOfferType() {
			unchecked {
				return this._lastOfferType;
			}
		}
		
		
		protected DispatchingDictionary<string, string, string> _get_lastOfferHeroes() {
			unchecked {
				return this._lastOfferHeroes;
			}
		}
		
		
		protected string _get_deepLinkOfferId() {
			unchecked {
				return this._deepLinkOfferId;
			}
		}
		
		
		protected DispatchingDictionary<string, DispatchingDictionary<string, OfferData, OfferData>, DispatchingDictionary<string, OfferData, OfferData>> _get_current() {
			unchecked {
				return this._current;
			}
		}
		
		
		protected DispatchingDictionary<string, double, double?> _get_cooldowns() {
			unchecked {
				return this._cooldowns;
			}
		}
		
		
	}
}
