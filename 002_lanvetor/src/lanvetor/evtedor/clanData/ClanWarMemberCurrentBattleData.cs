/*
 * Holds the battle a clan war member is currently in, which is its end time and a nested
 * BattleReport. The constructor requires both of them, and Dispatch either replaces one and raises
 * its Changed event or forwards a deeper path into the BattleReport.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
namespace lanvetor.evtedor.clanData{
	public class ClanWarMemberCurrentBattleData : IDispatcher {
		
		public ClanWarMemberCurrentBattleData(object value){
			this._battleReport = new global::lanvetor.evtedor.battleReport.BattleReport(global::haxe.lang.Runtime.getField(value, @"battleReport", ((int) (2064199692)), true));
			this._endTime = ((double) (global::haxe.lang.Runtime.getField_f(value, @"endTime", ((int) (790726024)), true)) );
		}
		
		
		public event System.Action<double> endTimeChanged;
		
		public event System.Action<global::lanvetor.evtedor.battleReport.BattleReport> battleReportChanged;
		
		public double endTime{
			get {
				return ((double) (this._get_endTime()) );
			}
			
		}
		
		
		public global::lanvetor.evtedor.battleReport.BattleReport battleReport{
			get {
				return ((global::lanvetor.evtedor.battleReport.BattleReport) (this._get_battleReport()) );
			}
			
		}
		
		
		protected global::lanvetor.evtedor.battleReport.BattleReport _get_battleReport(){
			return this._battleReport;
		}
		
		
		protected double _get_endTime(){
			return this._endTime;
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value){
			string k = ((string) (path.Pop()) );
			bool greaterThanOne = path.Count > 0;
			switch (k){
				case "battleReport":
				{
					if (!greaterThanOne) 
					{
						// The whole report is rebuilt from value, so handlers attached to the old
						// BattleReport do not see later changes.
						this._battleReport = new global::lanvetor.evtedor.battleReport.BattleReport(value);
						if (this.battleReportChanged != default(System.Action<global::lanvetor.evtedor.battleReport.BattleReport>)) 
						{
							this.battleReportChanged(this._battleReport);
						}
						
					}
					 else 
					{
						// Deeper paths go to the current report's own Dispatch; its result is not
						// passed up.
						this.battleReport.Dispatch(path, value);
					}
					
					return true;
					
				}
				case "endTime":
				{
					if (!greaterThanOne) 
					{
						this._endTime = global::haxe.lang.Runtime.toDouble(value);
						if (this.endTimeChanged != default(System.Action<double>)) 
						{
							this.endTimeChanged(this._endTime);
						}
						
					}
					 else 
					{
						// endTime has no children, so a longer path that names it is an error.
						throw new global::System.Exception("Invalid change dispatch: " + global::haxe.lang.Runtime.concat("endTime", ""));
					}
					
					return true;
					
				}
				
				
				default:
				{
					// Restores the popped name and reports false for an unknown field.
					path.Push(((string) (k) ));
					return false;
				}
				
			}
			
		}
		
		
		protected global::lanvetor.evtedor.battleReport.BattleReport _battleReport;
		
		protected double _endTime;
		
	}
	
	
}
