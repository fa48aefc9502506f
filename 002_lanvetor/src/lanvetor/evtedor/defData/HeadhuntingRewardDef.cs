/*
 * Holds a headhunting reward and applies later changes by path through Dispatch. The path's first
 * segment, statue, replaces the string, while clanResource either replaces the nested object or
 * passes the rest of the path to its Dispatch.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class HeadhuntingRewardDef : IDispatcher {
		protected HeadhuntingRewardDef_clanResource _clanResource;
				
		protected string _statue;
				
		public HeadhuntingRewardDef(object value) {
			_clanResource = new HeadhuntingRewardDef_clanResource(haxe.lang.Runtime.getField(value, "clanResource", 924927684, true));
			_statue = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "statue", 100394788, true));
		}
		
		public event Action<string> statueChanged;
		
		public event Action<HeadhuntingRewardDef_clanResource> clanResourceChanged;
		
		public string statue {
			get {
				return _get_statue();
			}
		}
		
		public HeadhuntingRewardDef_clanResource clanResource {
			get {
				return _get_clanResource();
			}
		}
		
		
		protected HeadhuntingRewardDef_clanResource _get_clanResource() {
			return _clanResource;
		}
		
		
		protected string _get_statue() {
			return _statue;
		}
		
		
		public virtual bool Dispatch(Stack<string> path, object value) {
			string id = path.Pop();
			// ultimate is true when more segments lie under the popped one, which means this is
			// not the last step.
			bool ultimate = path.Count > 0;
			switch(id) {
				case "clanResource":{
					if (!ultimate) {
						// A new object replaces the old one, so handlers attached to the old
						// clanResource's events stop seeing later changes.
						var val = new HeadhuntingRewardDef_clanResource(value);
						_clanResource = val;
						if (clanResourceChanged != null) {
							clanResourceChanged(val);
						}
						
					} else {
						// Example: with clanResource on top of the stack and amount under it, this
						// call sets the nested amount, and the outer method returns true whatever
						// the call returns.
						clanResource.Dispatch(path, value);
					}
					
					break;
				}
				
				case "statue":{
					if (!ultimate) {
						var val1 = haxe.lang.Runtime.toString(value);
						_statue = val1;
						if (statueChanged != null) {
							statueChanged(val1);
						}
						
					} else {
						throw new global::System.Exception("Invalid change dispatch: statue");
					}
					
					break;
				}
				
				default:{
					// Pushing the segment back leaves the stack as it was on entry before false is
					// returned.
					path.Push(id);
					return false;
				}
				
			}
			
			return true;
		}
	}
}
