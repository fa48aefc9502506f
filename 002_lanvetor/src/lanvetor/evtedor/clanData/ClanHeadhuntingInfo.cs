/*
 * Extends ClanInfo with an hhPoints value held as ClanPointsData, built from the hhPoints field at
 * construction. Dispatch lets ClanInfo try the top path segment first. It handles hhPoints only if
 * the base put the segment back and returned false.
 */
namespace lanvetor.evtedor.clanData {
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using haxe.root;
	
	public class ClanHeadhuntingInfo : global::lanvetor.evtedor.clanData.ClanInfo, global::lanvetor.IDispatcher {
		
		protected global::lanvetor.evtedor.clanData.ClanPointsData _hhPoints;
		
		public ClanHeadhuntingInfo(object value) : base(((object) (value) )) {
			unchecked {
				// hhPoints is read without a presence check, so the source value is expected to
				// carry it.
				this._hhPoints = new global::lanvetor.evtedor.clanData.ClanPointsData(((object) (global::haxe.lang.Runtime.getField(value, "hhPoints", 1291395395, true)) ));
			}
			
		}
		
		
		public event Action<global::lanvetor.evtedor.clanData.ClanPointsData> hhPointsChanged;
		
		public global::lanvetor.evtedor.clanData.ClanPointsData hhPoints {
			get {
				return this._get_hhPoints();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.clanData.ClanPointsData _get_hhPoints() {
			unchecked {
				return this._hhPoints;
			}
			
		}
		
		
		public override bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				// The base pops the segment as well, and on false it pushes it back, so the Pop
				// below sees the same name again.
				if (base.Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ))) {
					return true;
				}
				
				string pathHead = path.Pop();
				// This is true when deeper segments remain, for example hhPoints above another
				// name. The nested ClanPointsData then handles the rest, and hhPointsChanged is
				// not raised here.
				bool isPropChange = path.Count > 0;
				if (pathHead == "hhPoints") {
					if (! isPropChange) {
						this._hhPoints = new global::lanvetor.evtedor.clanData.ClanPointsData(((object) (value) ));
						if (this.hhPointsChanged != null) {
							this.hhPointsChanged(((global::lanvetor.evtedor.clanData.ClanPointsData) (this._hhPoints) ));
						}
						
					}
					 else {
						((global::lanvetor.evtedor.clanData.ClanPointsData) (this.hhPoints) ).Dispatch(((global::System.Collections.Generic.Stack<string>) (path) ), ((object) (value) ));
					}
					
				}
				 else {
					// Restores the stack so the caller can offer the same segment to another
					// handler.
					path.Push(pathHead);
					return false;
				}
				
				return true;
			}
			
		}
		
		
	}
}
