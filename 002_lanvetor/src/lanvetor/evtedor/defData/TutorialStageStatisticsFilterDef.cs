/*
 * Copies a required invert flag and a required list of stage names out of a dynamic object into a
 * bool and a string array, which the properties then return.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
	public class TutorialStageStatisticsFilterDef {
		protected bool _invert;
		protected string[] _stages;
		public TutorialStageStatisticsFilterDef(object value) {
			this._invert = global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "invert", 534308630, true));
			global::haxe.root.Array stagesArray = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "stages", 99744757, true)) );
			// Element order and count follow the source array, with each entry converted to a
			// string. The getter hands out this same array instance.
			string[] stageList = new string[stagesArray.length];
			{
				int idx = 0;
				while (idx < stagesArray.length) {
					stageList[idx] = global::haxe.lang.Runtime.toString(stagesArray.__get(idx));
					++idx;
				}
				
			}
			
			this._stages = stageList;
		}
		
		
		public string[] stages {
			get {
				return this._get_stages();
			}
		}
		
		
		public bool invert {
			get {
				return this._get_invert();
			}
		}
		
		
		protected bool _get_invert() {
			return this._invert;
		}
		
		
		protected string[] _get_stages() {
			return this._stages;
		}
	}
}
