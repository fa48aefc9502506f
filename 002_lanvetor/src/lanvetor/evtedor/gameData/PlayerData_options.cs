/*
 * Keeps the last command id and time read from a dynamic object. Dispatch updates them one field
 * at a time, raising lastCommandIdChanged or lastCommandTimeChanged with the new value after each
 * update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.gameData
{
	public class PlayerData_options : global::lanvetor.IDispatcher
	{
		#region Constructor
		public PlayerData_options(object value)
		{
			unchecked {
				#line default
				// The field is read as a double and cast to int, which drops any fraction, so 12.9
				// becomes 12. In this unchecked block an out-of-range value does not throw. Later
				// updates go through Runtime.toInt instead.
				this._lastCommandId = ((int) (global::haxe.lang.Runtime.getField_f(value, "lastCommandId", 1256043728, true)) );
				this._lastCommandTime = global::haxe.lang.Runtime.getField_f(value, "lastCommandTime", 211422274, true);
			}
		}
		
		#endregion
		
		#region Events
		public event System.Action<double> lastCommandTimeChanged;
		
		public event System.Action<int> lastCommandIdChanged;
		
		#endregion
		
		#region Properties
		public double lastCommandTime {
			get { return this._get_lastCommandTime(); }
		}
		
		public int lastCommandId {
			get { return this._get_lastCommandId(); }
		}
		#endregion
		
		#region Methods
		protected int _get_lastCommandId() {
			unchecked {
				#line default
				return this._lastCommandId;
			}
		}
		
		protected double _get_lastCommandTime() {
			unchecked {
				#line default
				return this._lastCommandTime;
			}
		}
		
		/// <summary>
		/// Pops one path segment. A known name with no deeper segment stores the converted value,
		/// fires its event and returns true. A deeper path throws. An unknown name is pushed back
		/// so that false leaves the stack unchanged for another dispatcher. An empty stack makes
		/// Pop throw.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				#line default
				string head = path.Pop();
				bool tail = ( path.Count > 0 );
				switch (head) {
					case "lastCommandId": {
						if (! ( tail )) {
							this._lastCommandId = global::haxe.lang.Runtime.toInt(value);
							global::System.Action<int> lastCommandIdChanged = this.lastCommandIdChanged;
							if (( lastCommandIdChanged != null )) {
								lastCommandIdChanged(this._lastCommandId);
							}
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: lastCommandId");
						}
						break;
					}
					
					
					case "lastCommandTime": {
						if (! ( tail )) {
							this._lastCommandTime = global::haxe.lang.Runtime.toDouble(value);
							// Copying the handler to a local first keeps the null check and the
							// call on the same delegate.
							global::System.Action<double> lastCommandTimeChanged = this.lastCommandTimeChanged;
							if (( lastCommandTimeChanged != null )) {
								lastCommandTimeChanged(this._lastCommandTime);
							}
						}
						 else {
							throw new global::System.Exception("Invalid change dispatch: lastCommandTime");
						}
						break;
					}
					
					
					default: {
						path.Push(head);
						return false;
					}
					
				}
				return true;
			}
		}
		#endregion
		
		#region Fields
		protected int _lastCommandId;
		protected double _lastCommandTime;
		
		private static global::System.Collections.Generic.Dictionary<string, int> kn;
		#endregion
		
	}
}
