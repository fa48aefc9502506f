/*
 * Holds the claimedIds array, lastUpdateTime and streakCount. They are read from a dynamic object
 * at construction and patched in place afterwards by Dispatch. Dispatch takes a stack of path
 * segments whose top names a field. When that name is the last segment, the field is replaced with
 * the converted value and its Changed event fires with the new value. A name with more segments
 * beneath it throws, since none of these fields has children, and an unknown name is pushed back
 * and reported as false.
 */
namespace lanvetor.evtedor.gameData {
	using global::System;
	using global::System.Collections.Generic;
	
	public class DailyRewardsChainData : global::lanvetor.IDispatcher {
		public    DailyRewardsChainData(object value) {
			{
				// Copies the dynamic claimedIds array into a fresh int[] of the same length,
				// converting each element with Runtime.toInt; for example [3, 7] becomes {3, 7},
				// and an empty array yields a zero-length int[].
				global::haxe.root.Array<object> _g = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "claimedIds", 331323421, true)) );
				int _g1 = 0;
				int[] _g2 = new int[_g.length];
				this._claimedIds = ((int[]) (_g2) );
				while (( _g1 < _g.length )) {
					int i = _g1++;
					this._claimedIds[i] = global::haxe.lang.Runtime.toInt(_g[i]);
				}
				
			}
			this._lastUpdateTime = global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.getField(value, "lastUpdateTime", 2033732780, true));
			this._streakCount = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "streakCount", 1836226417, true));
		}
		
		
		public   int[] claimedIds {
			get {
				return this._get_claimedIds();
			}
		}
		
		
		public   double lastUpdateTime {
			get {
				return this._get_lastUpdateTime();
			}
		}
		
		
		public   int streakCount {
			get {
				return this._get_streakCount();
			}
		}
		
		
		/// <summary>
		/// Each Changed event is raised by Dispatch only after the backing field has been written,
		/// and it receives the new value.
		/// </summary>
		public   event global::System.Action<int[]> claimedIdsChanged;
		
		
		public   event global::System.Action<double> lastUpdateTimeChanged;
		
		
		public   event global::System.Action<int> streakCountChanged;
		
		
		protected   int[] _claimedIds;
		
		protected   double _lastUpdateTime;
		
		protected   int _streakCount;
		
		
		protected   int[] _get_claimedIds() {
			return this._claimedIds;
		}
		
		
		protected   double _get_lastUpdateTime() {
			return this._lastUpdateTime;
		}
		
		
		protected   int _get_streakCount() {
			return this._streakCount;
		}
		
		
		/// <summary>
		/// Returns true when the top segment names one of this class's fields and the change was
		/// applied; otherwise the stack is restored and false is returned. Segments must be pushed
		/// in reverse, so the field name sits on top.
		/// </summary>
		public virtual  bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string head = path.Pop();
			// recursing is true when segments remain below the popped one, meaning the change
			// targets something inside the named field rather than the field itself.
			bool recursing = ( path.Count > 0 );
			if ((head == "claimedIds")) {
				if ( ! ( recursing ) ) {
					{
						// A new array is allocated on every replacement, so an array handed to an
						// earlier claimedIdsChanged listener keeps its old contents.
						global::haxe.root.Array<object> _g = ((global::haxe.root.Array<object>) (value) );
						int _g1 = 0;
						int[] _g2 = new int[_g.length];
						this._claimedIds = ((int[]) (_g2) );
						while (( _g1 < _g.length )) {
							int i = _g1++;
							this._claimedIds[i] = global::haxe.lang.Runtime.toInt(_g[i]);
						}
						
					}
					if (( this.claimedIdsChanged != default(global::System.Action<int[]>) )) {
						this.claimedIdsChanged(this._claimedIds);
					}
					
				}
				 else {
					// Single elements cannot be patched; the whole array has to arrive as one
					// value.
					throw new global::System.Exception("Invalid change dispatch: claimedIds");
				}
				
			}
			else if ((head == "lastUpdateTime")) {
				if ( ! ( recursing ) ) {
					this._lastUpdateTime = global::haxe.lang.Runtime.toDouble(value);
					if (( this.lastUpdateTimeChanged != default(global::System.Action<double>) )) {
						this.lastUpdateTimeChanged(this._lastUpdateTime);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: lastUpdateTime");
				}
				
			}
			else if ((head == "streakCount")) {
				if ( ! ( recursing ) ) {
					this._streakCount = global::haxe.lang.Runtime.toInt(value);
					if (( this.streakCountChanged != default(global::System.Action<int>) )) {
						this.streakCountChanged(this._streakCount);
					}
					
				}
				 else {
					throw new global::System.Exception("Invalid change dispatch: streakCount");
				}
				
			}
			else {
				// Pushing the name back leaves the stack exactly as received, so a caller that
				// gets false can pop the same name again.
				path.Push(head);
				return false;
			}
			
			return true;
		}
		
	}
}
