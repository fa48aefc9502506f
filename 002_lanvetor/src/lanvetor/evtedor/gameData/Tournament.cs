/*
 * Keeps tournament state read from a dynamic object: two ints, league and maxLeagueRewardReceived,
 * an optional Tournament_current and an optional string-to-int DispatchingDictionary named
 * excludes. The constructor builds current and excludes only when the source has them, so either
 * may be null afterwards. Dispatch pops the top name from the path. A lone name replaces the field
 * and raises its Changed event; deeper paths are forwarded to current or excludes and rejected for
 * the two ints. The four Function subclasses hold the key and value conversions used for excludes
 * in the runtime's callable form.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.gameData;

namespace lanvetor.evtedor.gameData {
	public class Tournament : IDispatcher {
		public Tournament(object value) {
			if (global::haxe.root.Reflect.hasField(value, "current")) {
				this._current = new Tournament_current(Runtime.getField(value, "current", 1273207865, true));
			}
			if (global::haxe.root.Reflect.hasField(value, "excludes")) {
				// Keys are kept as given and values pass through Runtime.toInt, so each entry
				// reads back as an int.
				this._excludes = new DispatchingDictionary<string, int, int?>(((Func<string, string>) ((k) => {
					return k;
				})), ((Func<object, int>) ((v) => {
					return Runtime.toInt(v);
				})), Runtime.getField(value, "excludes", 557072473, true));
			}
			// getField_f yields a double and the cast truncates toward zero, so 2.9 gives league
			// 2.
			this._league = ((int) (Runtime.getField_f(value, "league", 376426415, true)) );
			this._maxLeagueRewardReceived = ((int) (Runtime.getField_f(value, "maxLeagueRewardReceived", 617192579, true)) );
		}
		
		protected Tournament_current _current;
		public Tournament_current current { get {
			return this._get_current();
		} }
		
		protected DispatchingDictionary<string, int, int?> _excludes;
		public DispatchingDictionary<string, int, int?> excludes { get {
			return this._get_excludes();
		} }
		
		protected int _league;
		public int league { get {
			return this._get_league();
		} }
		
		protected int _maxLeagueRewardReceived;
		public int maxLeagueRewardReceived { get {
			return this._get_maxLeagueRewardReceived();
		} }

		protected Tournament_current _get_current() {
			return this._current;
		}

		protected DispatchingDictionary<string, int, int?> _get_excludes() {
			return this._excludes;
		}

		protected int _get_league() {
			return this._league;
		}

		protected int _get_maxLeagueRewardReceived() {
			return this._maxLeagueRewardReceived;
		}
		public event Action<int> maxLeagueRewardReceivedChanged;
		
		public event Action<int> leagueChanged;
		
		public event Action<DispatchingDictionary<string, int, int?>> excludesChanged;

		public event Action<Tournament_current> currentChanged;
		/// <summary>
		/// Same path rules as the other Dispatch methods: top name first, last true when names
		/// remain beneath it, and unknown names pushed back with a false return. Example: with
		/// current on top and result beneath it, current.Dispatch receives the stack with result on
		/// top.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string _hx_actionName = path.Pop();
			bool last = path.Count > 0;
			switch (_hx_actionName) {
				case "current"
				: {
					if (!last) {
						// A null value clears current instead of building a Tournament_current
						// from it.
						this._current = ((value == null) ? null : new Tournament_current(value));
						if (this.currentChanged != null) {
							this.currentChanged(this._current);
						}
					} else {
						this.current.Dispatch(path, value);
					}
					break;
				}
				
				case "excludes"
				: {
					if (!last) {
						// Same null rule for excludes; otherwise the dictionary is rebuilt with
						// the constructor's conversions, and later forwarded updates go to the new
						// instance.
						this._excludes = ((value == null) ? null : new DispatchingDictionary<string, int, int?>(((Func<string, string>) ((k) => {
							return k;
						})), ((Func<object, int>) ((v) => {
							return Runtime.toInt(v);
						})), value ));
						if (this.excludesChanged != null) {
							this.excludesChanged(this._excludes);
						}
					} else {
						this.excludes.Dispatch(path, value);
					}
					break;
				}
				
				case "league"
				: {
					if (!last) {
						this._league = Runtime.toInt(value);
						if (this.leagueChanged != null) {
							this.leagueChanged(this._league);
						}
					} else {
						// league and maxLeagueRewardReceived are plain ints, so any path deeper
						// than their name throws.
						throw new global::System.Exception("Invalid change dispatch: league");
					}
					break;
				}
				
				case "maxLeagueRewardReceived"
				: {
					if (!last) {
						this._maxLeagueRewardReceived = Runtime.toInt(value);
						if (this.maxLeagueRewardReceivedChanged != null) {
							this.maxLeagueRewardReceivedChanged(this._maxLeagueRewardReceived);
						}
					} else {
						throw new global::System.Exception("Invalid change dispatch: maxLeagueRewardReceived");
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

	/// <summary>
	/// Identity key conversion for excludes in callable form; an argument arriving in the float
	/// slot is turned into a string first.
	/// </summary>
	public class Tournament_new_711__Fun_0 : Function {
		public static lanvetor.evtedor.gameData.Tournament_new_711__Fun_0 __hx_current;
		
		public Tournament_new_711__Fun_0() : base(1, 0) {
		}
		public override    object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			return this.Delegate(__fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1));
		}
		
		public string Delegate(string k) {
			return k;
		}
	}

	/// <summary>
	/// Value conversion for excludes in callable form; the Runtime.toInt result is returned widened
	/// to double.
	/// </summary>
	public class Tournament_new_711__Fun : Function {
		public static lanvetor.evtedor.gameData.Tournament_new_711__Fun __hx_current;
		
		public Tournament_new_711__Fun() : base(1, 1) {
		}
		public override    double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			return ((double) (this.Delegate(__fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1)) );
		}
		
		public int Delegate(object v) {
			return Runtime.toInt(v);
		}
	}

	/// <summary>
	/// Same as Tournament_new_711__Fun_0.
	/// </summary>
	public class Tournament_Dispatch_711__Fun_0 : Function {
		public static lanvetor.evtedor.gameData.Tournament_Dispatch_711__Fun_0 __hx_current;
		
		public Tournament_Dispatch_711__Fun_0() : base(1, 0) {
		}
		public override    object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			return this.Delegate(__fn_dyn1 == Runtime.undefined ? Runtime.toString(__fn_float1) : Runtime.toString(__fn_dyn1));
		}
		
		public string Delegate(string k) {
			return k;
		}
	}

	/// <summary>
	/// Same as Tournament_new_711__Fun.
	/// </summary>
	public class Tournament_Dispatch_711__Fun : Function {
		public static lanvetor.evtedor.gameData.Tournament_Dispatch_711__Fun __hx_current;
		
		public Tournament_Dispatch_711__Fun() : base(1, 1) {
		}
		public override    double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			return ((double) (this.Delegate(__fn_dyn1 == Runtime.undefined ? ((object) (__fn_float1) ) : __fn_dyn1)) );
		}
		
		public int Delegate(object v) {
			return Runtime.toInt(v);
		}
	}
}
