/*
 * Holds the two outcome flags of a hero parts addition, each of which may be absent, and updates
 * them by path through Dispatch. A flag missing from the raw record, or later set to a null value,
 * reads as null rather than false.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class AddHeroPartsClientResult_result : global::lanvetor.IDispatcher {
		public event global::System.Action<bool?> addedHeroChanged;
		
		public event global::System.Action<bool?> addedPartsChanged;
		
		public AddHeroPartsClientResult_result(object value) {
			if (global::haxe.root.Reflect.hasField(value, "addedHero")) {
				this._addedHero = ((bool?)(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "addedHero", 697407706, true))));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "addedParts")) {
				this._addedParts = ((bool?)(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "addedParts", 1315173440, true))));
			}
			
		}
		
		
		protected bool? _addedHero;
		
		public bool? addedHero {
			get {
				return this._get_addedHero();
			}
		}
		
		
		protected bool? _get_addedHero() {
			return this._addedHero;
		}
		
		
		protected bool? _addedParts;
		
		public bool? addedParts {
			get {
				return this._get_addedParts();
			}
		}
		
		
		protected bool? _get_addedParts() {
			return this._addedParts;
		}
		
		
		/// <summary>
		/// Only addedHero or addedParts is accepted as the top segment, with nothing after it. A
		/// longer path under either name throws, and an unknown name is pushed back with false
		/// returned. After a flag is written, its event is raised with the new nullable value.
		/// </summary>
		virtual public bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string target = path.Pop();
			bool next = (path.Count > 0);
			switch (target) {
				case "addedHero":
				{
					if ((next != true)) {
						// Null stays null here, so a handler can receive null as well as true or
						// false.
						this._addedHero = ((value == null)) ? default(bool?) : ((bool?)(global::haxe.lang.Runtime.toBool(value)));
						if ((this.addedHeroChanged != null)) {
							this.addedHeroChanged(this._addedHero);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: addedHero");
					}
					
					break;
				}
				
				
				case "addedParts":
				{
					if ((next != true)) {
						this._addedParts = ((value == null)) ? default(bool?) : ((bool?)(global::haxe.lang.Runtime.toBool(value)));
						if ((this.addedPartsChanged != null)) {
							this.addedPartsChanged(this._addedParts);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: addedParts");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(target);
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
}
