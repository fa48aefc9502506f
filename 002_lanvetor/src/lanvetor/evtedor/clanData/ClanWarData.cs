/*
 * Holds clan-war state read from a loosely typed object and keeps it current through
 * path-addressed change messages. Each of the three classes copies named fields out of the
 * incoming object in its constructor and exposes them through read-only properties. Later updates
 * go through Dispatch, which pops the first path segment, writes the matching field and raises
 * that field's Changed event. ClanWarData also owns nested containers: three DispatchingDictionary
 * instances and a ClanWarStage, which receive deeper paths. The small Function subclasses supply
 * the key and value converters those dictionaries are built with, and each keeps one shared
 * instance in a static field that is created on first use.
 */
using System;
using haxe.root;
using haxe.lang;
using System.Collections.Generic;
namespace lanvetor.evtedor.clanData{
	/// <summary>
	/// War state with change notification. The constructor fills every field from the raw object
	/// without raising events, and after that Dispatch is the only path in this class that changes
	/// stored values.
	/// </summary>
	public class ClanWarData : IDispatcher {
		/// <summary>
		/// carrierAttackTime, deadHeroes and heroHealth are read only when Reflect.hasField reports
		/// them. When they are absent, their backing fields keep the default null, so readers of
		/// those three properties must expect null. Every other field is read without a presence
		/// check.
		/// </summary>
		public ClanWarData(object value): base() {
			unchecked {
				if (global::haxe.root.Reflect.hasField(value, "carrierAttackTime")) {
					this._carrierAttackTime = ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(((object) (global::haxe.lang.Runtime.getField(value, "carrierAttackTime", 337643533, true))) )) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "deadHeroes")) {
					ClanWarData self = this;
					ClanWarData_new_711__Fun_4 keyFun;
					// The converter object is cached in a static field. The first construction
					// creates it and stores it, and every later construction reuses the same
					// instance, so all ClanWarData objects share one converter of this kind.
					if (ClanWarData_new_711__Fun_4.__hx_current != null) {
						keyFun = ClanWarData_new_711__Fun_4.__hx_current;
					}
					else {
						keyFun = new ClanWarData_new_711__Fun_4();
						ClanWarData_new_711__Fun_4.__hx_current = keyFun;
					}
					
					// Keys pass through unchanged, while the value converter fetched next coerces
					// each raw entry with toBool, so this dictionary holds bool values keyed by
					// string.
					global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
					ClanWarData_new_711__Fun_3 valueFun;
					if (ClanWarData_new_711__Fun_3.__hx_current != null) {
						valueFun = ClanWarData_new_711__Fun_3.__hx_current;
					}
					else {
						valueFun = new ClanWarData_new_711__Fun_3();
						ClanWarData_new_711__Fun_3.__hx_current = valueFun;
					}
					
					// The dictionary is built straight from the raw deadHeroes object together
					// with the two converters. Turning that object into entries is left to
					// DispatchingDictionary.
					self._deadHeroes = new DispatchingDictionary<string, bool, global::System.Nullable<bool>>(keyConverter, new global::System.Func<object, bool>(valueFun.Delegate), global::haxe.lang.Runtime.getField(value, "deadHeroes", 2108577964, true));
				}
				
				// getField_f returns a double, and the cast to int drops the fraction toward zero,
				// so 1500.7 becomes 1500. Inside unchecked, a double outside the int range does
				// not throw, and the result is then unspecified.
				this._enemyCarrierHealth = ((int) (global::haxe.lang.Runtime.getField_f(value, "enemyCarrierHealth", 175390028, true)) );
				this._enemyClanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "enemyClanId", 1824470457, true));
				if (global::haxe.root.Reflect.hasField(value, "heroHealth")) {
					ClanWarData self = this;
					ClanWarData_new_711__Fun_2 keyFun;
					if (ClanWarData_new_711__Fun_2.__hx_current != null) {
						keyFun = ClanWarData_new_711__Fun_2.__hx_current;
					}
					else {
						keyFun = new ClanWarData_new_711__Fun_2();
						ClanWarData_new_711__Fun_2.__hx_current = keyFun;
					}
					
					// Same identity key handling as for deadHeroes. The value converter below
					// coerces entries with toInt instead, so heroHealth stores ints.
					global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
					ClanWarData_new_711__Fun_1 valueFun;
					if (ClanWarData_new_711__Fun_1.__hx_current != null) {
						valueFun = ClanWarData_new_711__Fun_1.__hx_current;
					}
					else {
						valueFun = new ClanWarData_new_711__Fun_1();
						ClanWarData_new_711__Fun_1.__hx_current = valueFun;
					}
					
					// Built like deadHeroes but typed as int, and only when heroHealth exists on
					// the input.
					self._heroHealth = new DispatchingDictionary<string, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), global::haxe.lang.Runtime.getField(value, "heroHealth", 157223990, true));
				}
				
				// members is read without a hasField check. Unlike the two optional dictionaries,
				// it is therefore always assigned a newly constructed DispatchingDictionary, whose
				// entries the value converter turns into ClanWarMember objects.
				ClanWarData membersOwner = this;
				ClanWarData_new_711__Fun_0 memberKeyFun;
				if (ClanWarData_new_711__Fun_0.__hx_current != null) {
					memberKeyFun = ClanWarData_new_711__Fun_0.__hx_current;
				}
				else {
					memberKeyFun = new ClanWarData_new_711__Fun_0();
					ClanWarData_new_711__Fun_0.__hx_current = memberKeyFun;
				}
				
				global::System.Func<string, string> memberKeyConverter = new global::System.Func<string, string>(memberKeyFun.Delegate);
				ClanWarData_new_711__Fun memberValueFun;
				if (ClanWarData_new_711__Fun.__hx_current != null) {
					memberValueFun = ClanWarData_new_711__Fun.__hx_current;
				}
				else {
					memberValueFun = new ClanWarData_new_711__Fun();
					ClanWarData_new_711__Fun.__hx_current = memberValueFun;
				}
				
				// This assignment runs on every construction, which is why Dispatch can forward
				// deeper members paths without first creating an empty dictionary.
				membersOwner._members = new DispatchingDictionary<string, ClanWarMember, ClanWarMember>(memberKeyConverter, new global::System.Func<object, ClanWarMember>(memberValueFun.Delegate), global::haxe.lang.Runtime.getField(value, "members", 443559129, true));
				this._multiplier = ((double) (global::haxe.lang.Runtime.getField_f(value, "multiplier", 18409345, true)) );
				this._ownCarrierDestroyed = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "ownCarrierDestroyed", 1579490599, true));
				this._points = ((int) (global::haxe.lang.Runtime.getField_f(value, "points", 1999508003, true)) );
				// The raw stage object is wrapped in a new ClanWarStage. Later paths that go
				// deeper under "stage" are handed to this object's own Dispatch.
				this._stage = new global::lanvetor.evtedor.clanData.ClanWarStage(global::haxe.lang.Runtime.getField(value, "stage", 67857086, true));
				this._startTime = ((double) (global::haxe.lang.Runtime.getField_f(value, "startTime", 99632527, true)) );
				this._uniqueId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "uniqueId", 1537898828, true));
				// warId gets the same double-to-int truncation as enemyCarrierHealth and points.
				this._warId = ((int) (global::haxe.lang.Runtime.getField_f(value, "warId", 1159953187, true)) );
			}
		}
		private static Dictionary<string, int> _hx_fieldOrder = null;
		
		
		/// <summary>
		/// Each event fires from Dispatch after its backing field has been written, and it carries
		/// the new value. None of them fire during construction, so subscribers added afterwards
		/// see only later changes.
		/// </summary>
		public event global::System.Action<int> warIdChanged;
		public event global::System.Action<string> uniqueIdChanged;
		public event global::System.Action<double> startTimeChanged;
		public event global::System.Action<global::lanvetor.evtedor.clanData.ClanWarStage> stageChanged;
		public event global::System.Action<int> pointsChanged;
		public event global::System.Action<bool> ownCarrierDestroyedChanged;
		public event global::System.Action<double> multiplierChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanWarMember, global::lanvetor.evtedor.clanData.ClanWarMember>> membersChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>>> heroHealthChanged;
		public event global::System.Action<string> enemyClanIdChanged;
		public event global::System.Action<int> enemyCarrierHealthChanged;
		public event global::System.Action<global::lanvetor.DispatchingDictionary<string, bool, global::System.Nullable<bool>>> deadHeroesChanged;
		public event global::System.Action<global::System.Nullable<double>> carrierAttackTimeChanged;
		/// <summary>
		/// Public properties are read-only and go through the protected _get_ helpers. Within this
		/// class, only the constructor and Dispatch write the backing fields.
		/// </summary>
		public int warId {
			get {
				return this._get_warId();
			}
		}
		
		
		protected int _warId;
		
		public string uniqueId {
			get {
				return this._get_uniqueId();
			}
		}
		
		
		protected string _uniqueId;
		
		public double startTime {
			get {
				return this._get_startTime();
			}
		}
		
		
		protected double _startTime;
		
		public global::lanvetor.evtedor.clanData.ClanWarStage stage {
			get {
				return this._get_stage();
			}
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanWarStage _stage;
		
		public int points {
			get {
				return this._get_points();
			}
		}
		
		
		protected int _points;
		
		public bool ownCarrierDestroyed {
			get {
				return this._get_ownCarrierDestroyed();
			}
		}
		
		
		protected bool _ownCarrierDestroyed;
		
		public double multiplier {
			get {
				return this._get_multiplier();
			}
		}
		
		
		protected double _multiplier;
		
		/// <summary>
		/// Whole-value updates swap in a new dictionary object rather than changing this one. A
		/// holder of the previous reference therefore stops seeing forwarded updates and should
		/// take the new one from membersChanged.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanWarMember, global::lanvetor.evtedor.clanData.ClanWarMember> members {
			get {
				return this._get_members();
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanWarMember, global::lanvetor.evtedor.clanData.ClanWarMember> _members;
		
		/// <summary>
		/// Null when heroHealth was absent at construction or was set to null through Dispatch.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> heroHealth {
			get {
				return this._get_heroHealth();
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _heroHealth;
		
		public string enemyClanId {
			get {
				return this._get_enemyClanId();
			}
		}
		
		
		protected string _enemyClanId;
		
		public int enemyCarrierHealth {
			get {
				return this._get_enemyCarrierHealth();
			}
		}
		
		
		protected int _enemyCarrierHealth;
		
		/// <summary>
		/// Null when deadHeroes was absent at construction or was set to null through Dispatch.
		/// </summary>
		public global::lanvetor.DispatchingDictionary<string, bool, global::System.Nullable<bool>> deadHeroes {
			get {
				return this._get_deadHeroes();
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, bool, global::System.Nullable<bool>> _deadHeroes;
		
		/// <summary>
		/// Null when the input lacked carrierAttackTime or a later dispatch sent null for it.
		/// </summary>
		public global::System.Nullable<double> carrierAttackTime {
			get {
				return this._get_carrierAttackTime();
			}
		}
		
		
		protected global::System.Nullable<double> _carrierAttackTime;
		
		protected global::System.Nullable<double> _get_carrierAttackTime() {
			unchecked {
				return this._carrierAttackTime;
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, bool, global::System.Nullable<bool>> _get_deadHeroes() {
			unchecked {
				return this._deadHeroes;
			}
		}
		
		
		protected int _get_enemyCarrierHealth() {
			unchecked {
				return this._enemyCarrierHealth;
			}
		}
		
		
		protected string _get_enemyClanId() {
			unchecked {
				return this._enemyClanId;
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> _get_heroHealth() {
			unchecked {
				return this._heroHealth;
			}
		}
		
		
		protected global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanWarMember, global::lanvetor.evtedor.clanData.ClanWarMember> _get_members() {
			unchecked {
				return this._members;
			}
		}
		
		
		protected double _get_multiplier() {
			unchecked {
				return this._multiplier;
			}
		}
		
		
		protected bool _get_ownCarrierDestroyed() {
			unchecked {
				return this._ownCarrierDestroyed;
			}
		}
		
		
		protected int _get_points() {
			unchecked {
				return this._points;
			}
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanWarStage _get_stage() {
			unchecked {
				return this._stage;
			}
		}
		
		
		protected double _get_startTime() {
			unchecked {
				return this._startTime;
			}
		}
		
		
		protected string _get_uniqueId() {
			unchecked {
				return this._uniqueId;
			}
		}
		
		
		protected int _get_warId() {
			unchecked {
				return this._warId;
			}
		}
		
		
		/// <summary>
		/// Applies one change addressed by path, whose top is the first segment. For example, to
		/// set the health stored under key "h1", a caller pushes "h1" and then "heroHealth". Pop
		/// yields "heroHealth", tail is true, and the stack now holding only "h1" goes to
		/// heroHealth.Dispatch. Returns false only when the head is not recognized. path must not
		/// be empty, because Stack.Pop throws InvalidOperationException on an empty stack.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string head = path.Pop();
				// tail is true when segments remain below the head, meaning the change targets
				// something inside the named field rather than the field itself.
				bool tail = path.Count > 0;
				switch (head) {
					case "carrierAttackTime":
					{
						if (! tail) {
							// A null value resets the field to an empty Nullable instead of being
							// coerced, so carrierAttackTime can return to null after having a
							// value.
							this._carrierAttackTime = value == null ? default(global::System.Nullable<double>) : ((global::System.Nullable<double>) (global::haxe.lang.Runtime.toDouble(value)) );
							// The event is raised only after the field is written, so a handler
							// that reads carrierAttackTime sees the new value. The null check
							// skips raising when nobody is subscribed.
							if (this.carrierAttackTimeChanged != null) {
								this.carrierAttackTimeChanged(this._carrierAttackTime);
							}
							
						}
						else {
							// A scalar field has nothing beneath it, so an extra path segment
							// raises an exception, and neither the field nor the event is touched.
							throw new global::System.Exception("Invalid change dispatch: carrierAttackTime");
						}
						
						break;
					}
					
					
					case "deadHeroes":
					{
						if (! tail) {
							ClanWarData self = this;
							global::lanvetor.DispatchingDictionary<string, bool, global::System.Nullable<bool>> newDeadHeroes;
							// A null value removes the dictionary entirely. deadHeroesChanged
							// still fires, carrying null.
							if (value == null) {
								newDeadHeroes = null;
							}
							else {
								ClanWarData_Dispatch_711__Fun_4 keyFun;
								if (ClanWarData_Dispatch_711__Fun_4.__hx_current != null) {
									keyFun = ClanWarData_Dispatch_711__Fun_4.__hx_current;
								}
								else {
									keyFun = new ClanWarData_Dispatch_711__Fun_4();
									ClanWarData_Dispatch_711__Fun_4.__hx_current = keyFun;
								}
								
								global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
								ClanWarData_Dispatch_711__Fun_3 valueFun;
								if (ClanWarData_Dispatch_711__Fun_3.__hx_current != null) {
									valueFun = ClanWarData_Dispatch_711__Fun_3.__hx_current;
								}
								else {
									valueFun = new ClanWarData_Dispatch_711__Fun_3();
									ClanWarData_Dispatch_711__Fun_3.__hx_current = valueFun;
								}
								
								// A fresh dictionary replaces the old one instead of merging into
								// it, so entries missing from value are gone after this step.
								newDeadHeroes = new DispatchingDictionary<string, bool, global::System.Nullable<bool>>(keyConverter, new global::System.Func<object, bool>(valueFun.Delegate), value);
							}
							
							self._deadHeroes = newDeadHeroes;
							if (this.deadHeroesChanged != null) {
								this.deadHeroesChanged(this._deadHeroes);
							}
							
						}
						else {
							// With a deeper path, the change is forwarded to the current
							// dictionary with the remaining segments. The deadHeroesChanged event
							// is not raised here unless an empty dictionary has to be created first.
							if (this._deadHeroes == null) {
								// The empty dictionary is built by calling Dispatch on this object
								// with a one-segment path and an empty DynamicObject. That reuses
								// the whole-value branch above, so the same converters are used
								// and deadHeroesChanged fires with the new dictionary.
								global::System.Collections.Generic.Stack<string> createPath = new global::System.Collections.Generic.Stack<string>();
								createPath.Push("deadHeroes");
								this.Dispatch(createPath, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
							}
							
							// This call must follow the creation step, because the getter would
							// otherwise return null here. The remaining segments in path are
							// handed over as they are.
							this.deadHeroes.Dispatch(path, value);
						}
						
						break;
					}
					
					
					case "enemyCarrierHealth":
					{
						if (! tail) {
							// toInt coerces the dynamic value before storing it.
							// enemyCarrierHealthChanged then receives the stored int, not the raw
							// value.
							this._enemyCarrierHealth = global::haxe.lang.Runtime.toInt(value);
							if (this.enemyCarrierHealthChanged != null) {
								this.enemyCarrierHealthChanged(this._enemyCarrierHealth);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: enemyCarrierHealth");
						}
						
						break;
					}
					
					
					case "enemyClanId":
					{
						if (! tail) {
							// toString coerces the value, so a value that is not a string is
							// stored in its string form.
							this._enemyClanId = global::haxe.lang.Runtime.toString(value);
							if (this.enemyClanIdChanged != null) {
								this.enemyClanIdChanged(this._enemyClanId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: enemyClanId");
						}
						
						break;
					}
					
					
					case "heroHealth":
					{
						if (! tail) {
							ClanWarData self = this;
							global::lanvetor.DispatchingDictionary<string, int, global::System.Nullable<int>> newHeroHealth;
							// Null removes the dictionary, and heroHealthChanged fires with null.
							if (value == null) {
								newHeroHealth = null;
							}
							else {
								ClanWarData_Dispatch_711__Fun_2 keyFun;
								if (ClanWarData_Dispatch_711__Fun_2.__hx_current != null) {
									keyFun = ClanWarData_Dispatch_711__Fun_2.__hx_current;
								}
								else {
									keyFun = new ClanWarData_Dispatch_711__Fun_2();
									ClanWarData_Dispatch_711__Fun_2.__hx_current = keyFun;
								}
								
								global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
								ClanWarData_Dispatch_711__Fun_1 valueFun;
								if (ClanWarData_Dispatch_711__Fun_1.__hx_current != null) {
									valueFun = ClanWarData_Dispatch_711__Fun_1.__hx_current;
								}
								else {
									valueFun = new ClanWarData_Dispatch_711__Fun_1();
									ClanWarData_Dispatch_711__Fun_1.__hx_current = valueFun;
								}
								
								// Each entry of the new value is coerced with toInt through the
								// Dispatch-side converter, and the old dictionary is discarded.
								newHeroHealth = new DispatchingDictionary<string, int, global::System.Nullable<int>>(keyConverter, new global::System.Func<object, int>(valueFun.Delegate), value);
							}
							
							self._heroHealth = newHeroHealth;
							if (this.heroHealthChanged != null) {
								this.heroHealthChanged(this._heroHealth);
							}
							
						}
						else {
							// Nested health changes are forwarded with the remaining path and do
							// not raise heroHealthChanged unless an empty dictionary has to be
							// created first.
							if (this._heroHealth == null) {
								// As with deadHeroes, the empty dictionary is created through the
								// whole-value branch before forwarding, so the heroHealth getter
								// on the next step is never null.
								global::System.Collections.Generic.Stack<string> createPath = new global::System.Collections.Generic.Stack<string>();
								createPath.Push("heroHealth");
								this.Dispatch(createPath, new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}));
							}
							
							this.heroHealth.Dispatch(path, value);
						}
						
						break;
					}
					
					
					case "members":
					{
						// members has no null branch, so any value, including null, goes into a
						// newly constructed DispatchingDictionary, and membersChanged fires with
						// it.
						if (! tail) {
							ClanWarData self = this;
							ClanWarData_Dispatch_711__Fun_0 keyFun;
							if (ClanWarData_Dispatch_711__Fun_0.__hx_current != null) {
								keyFun = ClanWarData_Dispatch_711__Fun_0.__hx_current;
							}
							else {
								keyFun = new ClanWarData_Dispatch_711__Fun_0();
								ClanWarData_Dispatch_711__Fun_0.__hx_current = keyFun;
							}
							
							global::System.Func<string, string> keyConverter = new global::System.Func<string, string>(keyFun.Delegate);
							ClanWarData_Dispatch_711__Fun valueFun;
							if (ClanWarData_Dispatch_711__Fun.__hx_current != null) {
								valueFun = ClanWarData_Dispatch_711__Fun.__hx_current;
							}
							else {
								valueFun = new ClanWarData_Dispatch_711__Fun();
								ClanWarData_Dispatch_711__Fun.__hx_current = valueFun;
							}
							
							self._members = new DispatchingDictionary<string, global::lanvetor.evtedor.clanData.ClanWarMember, global::lanvetor.evtedor.clanData.ClanWarMember>(keyConverter, new global::System.Func<object, global::lanvetor.evtedor.clanData.ClanWarMember>(valueFun.Delegate), value);
							if (this.membersChanged != null) {
								this.membersChanged(this._members);
							}
							
						}
						else {
							// No creation step is needed here. Both the constructor and the
							// whole-value branch assign a newly constructed dictionary, so within
							// this class members always holds an object.
							this.members.Dispatch(path, value);
						}
						
						break;
					}
					
					
					case "multiplier":
					{
						if (! tail) {
							this._multiplier = global::haxe.lang.Runtime.toDouble(value);
							if (this.multiplierChanged != null) {
								this.multiplierChanged(this._multiplier);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: multiplier");
						}
						
						break;
					}
					
					
					case "ownCarrierDestroyed":
					{
						if (! tail) {
							this._ownCarrierDestroyed = global::haxe.lang.Runtime.toBool(value);
							if (this.ownCarrierDestroyedChanged != null) {
								this.ownCarrierDestroyedChanged(this._ownCarrierDestroyed);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: ownCarrierDestroyed");
						}
						
						break;
					}
					
					
					case "points":
					{
						if (! tail) {
							this._points = global::haxe.lang.Runtime.toInt(value);
							if (this.pointsChanged != null) {
								this.pointsChanged(this._points);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: points");
						}
						
						break;
					}
					
					
					case "stage":
					{
						if (! tail) {
							// A whole stage value builds a new ClanWarStage, and stageChanged
							// receives that new object.
							this._stage = ((global::lanvetor.evtedor.clanData.ClanWarStage) (new global::lanvetor.evtedor.clanData.ClanWarStage(value)) );
							if (this.stageChanged != null) {
								this.stageChanged(this._stage);
							}
							
						}
						else {
							// Deeper stage paths go to the existing ClanWarStage's Dispatch, which
							// consumes the further segments. stageChanged is not raised here.
							this.stage.Dispatch(path, value);
						}
						
						break;
					}
					
					
					case "startTime":
					{
						if (! tail) {
							// startTime is stored as a double without rounding, unlike the int
							// fields.
							this._startTime = global::haxe.lang.Runtime.toDouble(value);
							if (this.startTimeChanged != null) {
								this.startTimeChanged(this._startTime);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: startTime");
						}
						
						break;
					}
					
					
					case "uniqueId":
					{
						if (! tail) {
							this._uniqueId = global::haxe.lang.Runtime.toString(value);
							if (this.uniqueIdChanged != null) {
								this.uniqueIdChanged(this._uniqueId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: uniqueId");
						}
						
						break;
					}
					
					
					case "warId":
					{
						if (! tail) {
							// warId is coerced with toInt like points, and warIdChanged receives
							// the coerced value.
							this._warId = global::haxe.lang.Runtime.toInt(value);
							if (this.warIdChanged != null) {
								this.warIdChanged(this._warId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: warId");
						}
						
						break;
					}
					
					
					default:
					{
						// An unrecognized head is pushed back, so the stack is exactly as the
						// caller passed it, and false tells the caller this object did not handle
						// the change. For example, head "foo" returns false with "foo" back on
						// top.
						path.Push(head);
						return false;
					}
					
				}
				
				// Reached after every handled case, including forwarded ones. The result of a
				// nested Dispatch is not passed on, so true comes back even if the nested object
				// returned false.
				return true;
			}
		}
		
		
	}
}
#pragma warning disable 109




#pragma warning restore 109
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Identity key converter used when Dispatch rebuilds deadHeroes. Typed callers use Delegate
	/// directly, while the dynamic __hx_invoke1_o entry first turns its argument into a string.
	/// </summary>
	public class ClanWarData_Dispatch_711__Fun_4 : global::haxe.lang.Function
	{
		/// <summary>
		/// Shared instance read and filled by ClanWarData.Dispatch. It stays null until the first
		/// deadHeroes rebuild through Dispatch.
		/// </summary>
		public static ClanWarData_Dispatch_711__Fun_4 __hx_current;
		
		public   ClanWarData_Dispatch_711__Fun_4() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// When the object argument is Runtime.undefined, the value arrived in the double
				// slot, so that number is converted to a string to serve as the key.
				string key = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				return this.Delegate(((string) (key) ));
			}
		}
		
		
		public string Delegate(string k) {
			unchecked {
				return k;
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	public class ClanWarData_Dispatch_711__Fun_3 : global::haxe.lang.Function
	{
		public static ClanWarData_Dispatch_711__Fun_3 __hx_current;
		
		public   ClanWarData_Dispatch_711__Fun_3() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// Picks the boxed double when the object slot is Runtime.undefined, otherwise the
				// object itself, so Delegate always receives one value.
				object rawValue = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
				return ((object) (this.Delegate(rawValue)) );
			}
		}
		
		
		/// <summary>
		/// Coerces each raw deadHeroes entry to bool with toBool, and __hx_invoke1_o boxes the
		/// result back to object.
		/// </summary>
		public bool Delegate(object v) {
			unchecked {
				return global::haxe.lang.Runtime.toBool(v);
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Identity key converter for heroHealth rebuilt through Dispatch. It behaves like the
	/// deadHeroes key converter but has its own static instance.
	/// </summary>
	public class ClanWarData_Dispatch_711__Fun_2 : global::haxe.lang.Function
	{
		public static ClanWarData_Dispatch_711__Fun_2 __hx_current;
		
		public   ClanWarData_Dispatch_711__Fun_2() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				return ((string) (this.Delegate(((string) (key) ))) );
			}
		}
		
		
		public string Delegate(string k1) {
			unchecked {
				return k1;
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Int-valued converter for heroHealth entries in Dispatch. It overrides the double-returning
	/// invoke path and widens the int result there, so 80 is returned as 80.0.
	/// </summary>
	public class ClanWarData_Dispatch_711__Fun_1 : global::haxe.lang.Function
	{
		public static ClanWarData_Dispatch_711__Fun_1 __hx_current;
		
		public   ClanWarData_Dispatch_711__Fun_1() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				// Same choice between the double and object slots as the other value converters.
				object rawValue = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
				return ((double) (this.Delegate(rawValue)) );
			}
		}
		
		
		/// <summary>
		/// toInt coercion decides the stored health, and Delegate is the method bound into the
		/// Func&lt;object, int&gt; handed to the dictionary.
		/// </summary>
		public int Delegate(object v1) {
			unchecked {
				return global::haxe.lang.Runtime.toInt(v1);
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Identity key converter for members rebuilt through Dispatch.
	/// </summary>
	public class ClanWarData_Dispatch_711__Fun_0 : global::haxe.lang.Function
	{
		public static ClanWarData_Dispatch_711__Fun_0 __hx_current;
		
		public   ClanWarData_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				return ((string) (this.Delegate(((string) (key) ))) );
			}
		}
		
		
		public string Delegate(string k2) {
			unchecked {
				return k2;
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Value converter for members in Dispatch. Each call builds a new ClanWarMember from one raw
	/// entry.
	/// </summary>
	public class ClanWarData_Dispatch_711__Fun : global::haxe.lang.Function
	{
		public static ClanWarData_Dispatch_711__Fun __hx_current;
		
		public   ClanWarData_Dispatch_711__Fun() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object rawValue = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
				return this.Delegate(rawValue);
			}
		}
		
		
		/// <summary>
		/// Each call returns a newly constructed ClanWarMember, so a members rebuild never reuses
		/// member objects from the previous dictionary.
		/// </summary>
		public global::lanvetor.evtedor.clanData.ClanWarMember Delegate(object v2) {
			unchecked {
				return new global::lanvetor.evtedor.clanData.ClanWarMember(v2);
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// The converters prefixed new_ match the Dispatch_ ones in behavior but keep separate static
	/// instances, so the constructor and Dispatch never share a converter object.
	/// </summary>
	public class ClanWarData_new_711__Fun_4 : global::haxe.lang.Function
	{
		/// <summary>
		/// Filled by the first ClanWarData construction that finds deadHeroes on its input.
		/// </summary>
		public static ClanWarData_new_711__Fun_4 __hx_current;
		
		public   ClanWarData_new_711__Fun_4() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				return this.Delegate(((string) (key) ));
			}
		}
		
		
		public string Delegate(string k) {
			unchecked {
				return k;
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Constructor-side bool converter for deadHeroes entries, coercing with toBool.
	/// </summary>
	public class ClanWarData_new_711__Fun_3 : global::haxe.lang.Function
	{
		public static ClanWarData_new_711__Fun_3 __hx_current;
		
		public   ClanWarData_new_711__Fun_3() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object rawValue = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
				return ((object) (this.Delegate(rawValue)) );
			}
		}
		
		
		public bool Delegate(object v) {
			unchecked {
				return global::haxe.lang.Runtime.toBool(v);
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Constructor-side identity key converter for heroHealth.
	/// </summary>
	public class ClanWarData_new_711__Fun_2 : global::haxe.lang.Function
	{
		public static ClanWarData_new_711__Fun_2 __hx_current;
		
		public   ClanWarData_new_711__Fun_2() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				return ((string) (this.Delegate(((string) (key) ))) );
			}
		}
		
		
		public string Delegate(string k1) {
			unchecked {
				return k1;
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Constructor-side int converter for heroHealth. It returns through the double invoke path, as
	/// its Dispatch counterpart does.
	/// </summary>
	public class ClanWarData_new_711__Fun_1 : global::haxe.lang.Function
	{
		public static ClanWarData_new_711__Fun_1 __hx_current;
		
		public   ClanWarData_new_711__Fun_1() : base(1, 1) {
		}
		
		
		public override   double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object rawValue = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
				return ((double) (this.Delegate(rawValue)) );
			}
		}
		
		
		public int Delegate(object v1) {
			unchecked {
				return global::haxe.lang.Runtime.toInt(v1);
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Constructor-side identity key converter for members. The constructor uses it on every
	/// construction because members is always read.
	/// </summary>
	public class ClanWarData_new_711__Fun_0 : global::haxe.lang.Function
	{
		public static ClanWarData_new_711__Fun_0 __hx_current;
		
		public   ClanWarData_new_711__Fun_0() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				string key = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((string) (global::haxe.lang.Runtime.toString(((object) (__fn_float1) ))) )) : (global::haxe.lang.Runtime.toString(__fn_dyn1)));
				return ((string) (this.Delegate(((string) (key) ))) );
			}
		}
		
		
		public string Delegate(string k2) {
			unchecked {
				return k2;
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData
{
	/// <summary>
	/// Constructor-side converter that builds one ClanWarMember per raw members entry.
	/// </summary>
	public class ClanWarData_new_711__Fun : global::haxe.lang.Function
	{
		public static ClanWarData_new_711__Fun __hx_current;
		
		public   ClanWarData_new_711__Fun() : base(1, 0) {
		}
		
		
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			unchecked {
				object rawValue = ((  (__fn_dyn1 == global::haxe.lang.Runtime.undefined)  ) ? (((object) (__fn_float1) )) : (__fn_dyn1));
				return this.Delegate(rawValue);
			}
		}
		
		
		public global::lanvetor.evtedor.clanData.ClanWarMember Delegate(object v2) {
			unchecked {
				return new global::lanvetor.evtedor.clanData.ClanWarMember(v2);
			}
		}
		
		
	}
}
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData{
	/// <summary>
	/// Seven flat fields, six ints and the string name. All are read in the constructor without a
	/// presence check, and none nest, so Dispatch rejects any path deeper than one segment.
	/// </summary>
	public class ClanWarInfoData : IDispatcher {
		public ClanWarInfoData(object value): base() {
			unchecked {
				// Each int field is a double from getField_f truncated toward zero, so 12.9
				// becomes 12.
				this._attackUsed = ((int) (global::haxe.lang.Runtime.getField_f(value, "attackUsed", 131350053, true)) );
				this._carrierDamage = ((int) (global::haxe.lang.Runtime.getField_f(value, "carrierDamage", 1411462279, true)) );
				this._exp = ((int) (global::haxe.lang.Runtime.getField_f(value, "exp", 5049501, true)) );
				this._logo = ((int) (global::haxe.lang.Runtime.getField_f(value, "logo", 1203216235, true)) );
				// name passes through toString, so a value that is not a string is stored in its
				// string form.
				this._name = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "name", 1224700491, true));
				this._warPoint = ((int) (global::haxe.lang.Runtime.getField_f(value, "warPoint", 1182880264, true)) );
				this._winRate = ((int) (global::haxe.lang.Runtime.getField_f(value, "winRate", 1552180508, true)) );
			}
		}
		private static Dictionary<string, int> _hx_fieldOrder = null;
		
		
		/// <summary>
		/// Raised only from Dispatch, after the matching field is written, with the new value.
		/// </summary>
		public event global::System.Action<int> winRateChanged;
		public event global::System.Action<int> warPointChanged;
		public event global::System.Action<string> nameChanged;
		public event global::System.Action<int> logoChanged;
		public event global::System.Action<int> expChanged;
		public event global::System.Action<int> carrierDamageChanged;
		public event global::System.Action<int> attackUsedChanged;
		/// <summary>
		/// Read-only views of the backing fields. Within this class, only the constructor and
		/// Dispatch assign them.
		/// </summary>
		public int winRate {
			get {
				return this._get_winRate();
			}
		}
		
		
		protected int _winRate;
		
		public int warPoint {
			get {
				return this._get_warPoint();
			}
		}
		
		
		protected int _warPoint;
		
		public string name {
			get {
				return this._get_name();
			}
		}
		
		
		protected string _name;
		
		public int logo {
			get {
				return this._get_logo();
			}
		}
		
		
		protected int _logo;
		
		public int exp {
			get {
				return this._get_exp();
			}
		}
		
		
		protected int _exp;
		
		public int carrierDamage {
			get {
				return this._get_carrierDamage();
			}
		}
		
		
		protected int _carrierDamage;
		
		public int attackUsed {
			get {
				return this._get_attackUsed();
			}
		}
		
		
		protected int _attackUsed;
		
		protected int _get_attackUsed() {
			unchecked {
				return this._attackUsed;
			}
		}
		
		
		protected int _get_carrierDamage() {
			unchecked {
				return this._carrierDamage;
			}
		}
		
		
		protected int _get_exp() {
			unchecked {
				return this._exp;
			}
		}
		
		
		protected int _get_logo() {
			unchecked {
				return this._logo;
			}
		}
		
		
		protected string _get_name() {
			unchecked {
				return this._name;
			}
		}
		
		
		protected int _get_warPoint() {
			unchecked {
				return this._warPoint;
			}
		}
		
		
		protected int _get_winRate() {
			unchecked {
				return this._winRate;
			}
		}
		
		
		/// <summary>
		/// Same protocol as ClanWarData.Dispatch but flat. A path holding only "warPoint" with
		/// value 12 stores 12 through toInt and raises warPointChanged(12). path must hold at least
		/// one segment.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string head = path.Pop();
				bool tail = path.Count > 0;
				switch (head) {
					case "attackUsed":
					{
						if (! tail) {
							this._attackUsed = global::haxe.lang.Runtime.toInt(value);
							if (this.attackUsedChanged != null) {
								this.attackUsedChanged(this._attackUsed);
							}
							
						}
						else {
							// Any segment below a flat field throws, leaving the field and its
							// event untouched.
							throw new global::System.Exception("Invalid change dispatch: attackUsed");
						}
						
						break;
					}
					
					
					case "carrierDamage":
					{
						if (! tail) {
							this._carrierDamage = global::haxe.lang.Runtime.toInt(value);
							if (this.carrierDamageChanged != null) {
								this.carrierDamageChanged(this._carrierDamage);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: carrierDamage");
						}
						
						break;
					}
					
					
					case "exp":
					{
						if (! tail) {
							this._exp = global::haxe.lang.Runtime.toInt(value);
							if (this.expChanged != null) {
								this.expChanged(this._exp);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: exp");
						}
						
						break;
					}
					
					
					case "logo":
					{
						if (! tail) {
							this._logo = global::haxe.lang.Runtime.toInt(value);
							if (this.logoChanged != null) {
								this.logoChanged(this._logo);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: logo");
						}
						
						break;
					}
					
					
					case "name":
					{
						if (! tail) {
							this._name = global::haxe.lang.Runtime.toString(value);
							if (this.nameChanged != null) {
								this.nameChanged(this._name);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: name");
						}
						
						break;
					}
					
					
					case "warPoint":
					{
						if (! tail) {
							this._warPoint = global::haxe.lang.Runtime.toInt(value);
							if (this.warPointChanged != null) {
								this.warPointChanged(this._warPoint);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: warPoint");
						}
						
						break;
					}
					
					
					case "winRate":
					{
						if (! tail) {
							this._winRate = global::haxe.lang.Runtime.toInt(value);
							if (this.winRateChanged != null) {
								this.winRateChanged(this._winRate);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: winRate");
						}
						
						break;
					}
					
					
					default:
					{
						// Restores the popped head and reports false, so the caller can offer the
						// same untouched stack elsewhere.
						path.Push(head);
						return false;
					}
					
				}
				
				// Reached only after a recognized field was updated and its event raised.
				return true;
			}
		}
		
		
	}
}
#pragma warning disable 109




#pragma warning restore 109
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109

#pragma warning restore 109
#pragma warning disable 109
namespace lanvetor.evtedor.clanData{
	/// <summary>
	/// Two flat fields: clanId as a string and expireTime as a double. Both are read without a
	/// presence check, and deeper paths throw in Dispatch.
	/// </summary>
	public class ClanWarInvitation : IDispatcher {
		public ClanWarInvitation(object value): base() {
			unchecked {
				this._clanId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
				// expireTime keeps the full double from getField_f without truncation, unlike the
				// int fields elsewhere in this file.
				this._expireTime = ((double) (global::haxe.lang.Runtime.getField_f(value, "expireTime", 1189599116, true)) );
			}
		}
		private static Dictionary<string, int> _hx_fieldOrder = null;
		
		
		/// <summary>
		/// Raised from Dispatch after the field is written, with the new value. Construction raises
		/// neither.
		/// </summary>
		public event global::System.Action<double> expireTimeChanged;
		public event global::System.Action<string> clanIdChanged;
		public double expireTime {
			get {
				return this._get_expireTime();
			}
		}
		
		
		protected double _expireTime;
		
		public string clanId {
			get {
				return this._get_clanId();
			}
		}
		
		
		protected string _clanId;
		
		protected string _get_clanId() {
			unchecked {
				return this._clanId;
			}
		}
		
		
		protected double _get_expireTime() {
			unchecked {
				return this._expireTime;
			}
		}
		
		
		/// <summary>
		/// Handles single-segment paths for clanId and expireTime. Any other head is pushed back
		/// and false is returned, and an empty path makes Pop throw.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string head = path.Pop();
				bool tail = path.Count > 0;
				switch (head) {
					case "clanId":
					{
						if (! tail) {
							this._clanId = global::haxe.lang.Runtime.toString(value);
							if (this.clanIdChanged != null) {
								this.clanIdChanged(this._clanId);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: clanId");
						}
						
						break;
					}
					
					
					case "expireTime":
					{
						if (! tail) {
							this._expireTime = global::haxe.lang.Runtime.toDouble(value);
							if (this.expireTimeChanged != null) {
								this.expireTimeChanged(this._expireTime);
							}
							
						}
						else {
							throw new global::System.Exception("Invalid change dispatch: expireTime");
						}
						
						break;
					}
					
					
					default:
					{
						// Returning false with the head restored leaves the stack as the caller
						// passed it.
						path.Push(head);
						return false;
					}
					
				}
				
				return true;
			}
		}
		
		
	}
}
#pragma warning disable 109




#pragma warning restore 109
#pragma warning disable 109


#pragma warning restore 109
