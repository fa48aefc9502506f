/*
 * Extends MapItem with a single integer fuse value. Dispatch first offers the change to the
 * MapItem base and pops a key itself only when that returns false. fuse is a leaf, so deeper paths
 * throw, and an accepted change stores the int and raises fuseChanged.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class HeroTomb : global::lanvetor.evtedor.gameData.MapItem, IDispatcher {
		/// <param name="value">Anonymous structure data</param>
		public   HeroTomb(object value) : base(value) {
			unchecked {
				// fuse is read without a presence check, and the int cast truncates toward zero,
				// so 2.9 becomes 2.
				this._fuse = ((int) (global::haxe.lang.Runtime.getField_f(value, "fuse", 1136979873, true)) );
			}
		}
		
		
		public event global::System.Action<int> fuseChanged;
		
		/// <param name="path">Change path</param>
		/// <param name="value">Changed value</param>
		/// <returns>True, if field was found</returns>
		/// Dispatch changes through data
		public override   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			string key = path.Pop();
			bool nested = ( ( path.Count > 0 ) );
			if (((key == "fuse"))) {
				if (nested) {
					throw new global::System.Exception("Invalid change dispatch: fuse");
				}
				else {
					// Runtime.toInt converts the dynamic value before it is stored and passed to
					// fuseChanged.
					this._fuse = global::haxe.lang.Runtime.toInt(value);
					if (( this.fuseChanged != null )) {
						this.fuseChanged(((int) (this._fuse) ));
					}
				}
			}
			else {
				// An unknown key is pushed back and false is returned, leaving the stack as it was
				// before the pop.
				path.Push(key);
				return false;
			}
			
			return true;
		}
		
		
		protected   int _get_fuse() {
			return this._fuse;
		}
		
		
		/// <summary>
		/// Getter: Fuse
		///             Fuse timer
		/// </summary>
		public   int fuse{
			get {
				return this._get_fuse();
			}
		}
		
		
		protected   int _fuse;
	}
}
