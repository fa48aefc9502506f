/*
 * Turns a dynamic tutorial-stage object into typed fields. The actions array is required and
 * becomes an array of TutorAction, while args, restriction and the scalar settings are each read
 * only when present and otherwise stay null. Nested TutorStageArg, TutorAction and RestrictionsDef
 * objects are built in the constructor, so an exception from any nested constructor leaves the
 * stage unbuilt. After that the properties just return what was stored.
 */
using System;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData {
	public class TutorStage {
		protected TutorAction[] _actions;
		protected TutorStageArg _args;
		/// <summary>
		/// Nullable so an absent field reads as null, which stays distinct from an explicit false;
		/// the same holds for _mainTutor and _priority.
		/// </summary>
		protected global::System.Nullable<bool> _disableStatistics;
		protected global::System.Nullable<bool> _mainTutor;
		protected string _nextStage;
		protected global::System.Nullable<int> _priority;
		protected RestrictionsDef _restriction;
		public TutorStage(object value) {
			global::haxe.root.Array actionsArray = ((global::haxe.root.Array) (haxe.lang.Runtime.getField(value, "actions", 1731068925, true)) );
			// The C# array has exactly the source length and keeps its order, so actions[i] wraps
			// source element i. An empty source gives a zero-length array, not null.
			TutorAction[] actionList = new TutorAction[actionsArray.length];
			{
				int idx = 0;
				while (idx < actionsArray.length) {
					actionList[idx] = new global::lanvetor.evtedor.defData.TutorAction(actionsArray.__get(idx));
					++idx;
				}
				
			}
			
			this._actions = actionList;
			// Optional fields are guarded by hasField, so a missing key leaves the field at its
			// default null rather than being converted.
			if (haxe.root.Reflect.hasField(value, "args")) {
				this._args = new global::lanvetor.evtedor.defData.TutorStageArg(haxe.lang.Runtime.getField(value, "args", 1081380189, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "disableStatistics")) {
				this._disableStatistics = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "disableStatistics", 1137751851, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "mainTutor")) {
				this._mainTutor = ((global::System.Nullable<bool>) (global::haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "mainTutor", 835547325, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "nextStage")) {
				this._nextStage = global::haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "nextStage", 726697163, true));
			}
			
			if (haxe.root.Reflect.hasField(value, "priority")) {
				this._priority = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "priority", 993950564, true))) );
			}
			
			if (haxe.root.Reflect.hasField(value, "restriction")) {
				this._restriction = new global::lanvetor.evtedor.defData.RestrictionsDef(haxe.lang.Runtime.getField(value, "restriction", 996864012, true));
			}
			
		}
		
		
		public RestrictionsDef restriction {
			get {
				return this._get_restriction();
			}
		}
		
		
		public global::System.Nullable<int> priority {
			get {
				return this._get_priority();
			}
		}
		
		
		public string nextStage {
			get {
				return this._get_nextStage();
			}
		}
		
		
		public global::System.Nullable<bool> mainTutor {
			get {
				return this._get_mainTutor();
			}
		}
		
		
		public global::System.Nullable<bool> disableStatistics {
			get {
				return this._get_disableStatistics();
			}
		}
		
		
		public TutorStageArg args {
			get {
				return this._get_args();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array itself, so writing into it changes what every later reader of
		/// this stage sees.
		/// </summary>
		public TutorAction[] actions {
			get {
				return this._get_actions();
			}
		}
		
		
		protected TutorAction[] _get_actions() {
			return this._actions;
		}
		
		
		protected TutorStageArg _get_args() {
			return this._args;
		}
		
		
		protected global::System.Nullable<bool> _get_disableStatistics() {
			return this._disableStatistics;
		}
		
		
		protected global::System.Nullable<bool> _get_mainTutor() {
			return this._mainTutor;
		}
		
		
		protected string _get_nextStage() {
			return this._nextStage;
		}
		
		
		protected global::System.Nullable<int> _get_priority() {
			return this._priority;
		}
		
		
		protected RestrictionsDef _get_restriction() {
			return this._restriction;
		}
		
		
	}
}
