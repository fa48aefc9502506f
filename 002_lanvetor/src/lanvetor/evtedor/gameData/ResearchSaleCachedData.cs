/*
 * Extends UpgradesSaleCachedData with three string lists (actions, mines, units) and an optional
 * instantOnly flag. The constructor lets the base read its fields first and then copies each list
 * into a new string array. Dispatch offers every change to the base before handling these four
 * names. Lists are only ever replaced as a whole, with no per-element path, and each replacement
 * raises its event with the new array.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Array = System.Array;
using haxe.root;


namespace lanvetor.evtedor.gameData
{
	public class ResearchSaleCachedData : global::lanvetor.evtedor.gameData.UpgradesSaleCachedData, global::lanvetor.IDispatcher
	{
		
		public event global::System.Action<string[]> unitsChanged;
		
		public event global::System.Action<string[]> minesChanged;
		
		public event global::System.Action<System.Nullable<bool>> instantOnlyChanged;
		
		public event global::System.Action<string[]> actionsChanged;
		
		/// <summary>
		/// Returns true as soon as the base handles the change. The pop below assumes that a base
		/// which declines has restored the path.
		/// </summary>
		public override   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			if (base.Dispatch(path, value)) {
				return true;
			}
			
			string prop = path.Pop();
			bool isLast = ( (path.Count) > 0 );
			switch (prop)
			{
				case "actions":
				{
					if ( ! (isLast) )
					{
						// value must be a list. Each element goes through Runtime.toString into a
						// fresh array, so handlers never hold the incoming list itself.
						global::haxe.root.Array arr = ( (global::haxe.root.Array) (value) );
						int i = arr.length;
						this._actions = new string[i];
						// The copy runs from the end. For length 3, i runs 2, 1, 0 and the loop
						// stops at -1. An empty list yields an empty array.
						while ((-- i > -1))
						{
							(this._actions)[i] = ((string) (global::haxe.lang.Runtime.toString(arr.__get(i))) );
						}
						
						if ((this.actionsChanged) != null) {
							this.actionsChanged(this._actions);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: actions");
					}
					
					break;
				}
				
				
				case "instantOnly":
				{
					if ( ! (isLast) )
					{
						// null clears instantOnly; any other value is coerced to bool.
						this._instantOnly = ( (value == null) ? (default(global::System.Nullable<bool>)) : (((global::System.Nullable<bool>) (((bool) (global::haxe.lang.Runtime.toBool(value)) )) )) );
						if ((this.instantOnlyChanged) != null) {
							this.instantOnlyChanged(this._instantOnly);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: instantOnly");
					}
					
					break;
				}
				
				
				case "mines":
				{
					if ( ! (isLast) )
					{
						global::haxe.root.Array arr1 = ( (global::haxe.root.Array) (value) );
						int i1 = arr1.length;
						this._mines = new string[i1];
						while ((-- i1 > -1))
						{
							(this._mines)[i1] = ((string) (global::haxe.lang.Runtime.toString(arr1.__get(i1))) );
						}
						
						if ((this.minesChanged) != null) {
							this.minesChanged(this._mines);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: mines");
					}
					
					break;
				}
				
				
				case "units":
				{
					if ( ! (isLast) )
					{
						global::haxe.root.Array arr2 = ( (global::haxe.root.Array) (value) );
						int i2 = arr2.length;
						this._units = new string[i2];
						while ((-- i2 > -1))
						{
							(this._units)[i2] = ((string) (global::haxe.lang.Runtime.toString(arr2.__get(i2))) );
						}
						
						if ((this.unitsChanged) != null) {
							this.unitsChanged(this._units);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: units");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(prop);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		public   ResearchSaleCachedData(object value) : base(value)
		{
			// actions, mines and units are required lists and are cast without a presence check;
			// only instantOnly is checked.
			global::haxe.root.Array arr = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "actions", 1731068925, true)) );
			int i = arr.length;
			this._actions = new string[i];
			while ((-- i > -1))
			{
				(this._actions)[i] = ((string) (global::haxe.lang.Runtime.toString(arr.__get(i))) );
			}
			
			// An absent instantOnly stays null.
			if (global::haxe.root.Reflect.hasField(value, "instantOnly")) {
				this._instantOnly = ((bool) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "instantOnly", 1685196013, true))) );
			}
			
			global::haxe.root.Array arr1 = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "mines", 141062784, true)) );
			int i1 = arr1.length;
			this._mines = new string[i1];
			while ((-- i1 > -1))
			{
				(this._mines)[i1] = ((string) (global::haxe.lang.Runtime.toString(arr1.__get(i1))) );
			}
			
			global::haxe.root.Array arr2 = ( (global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "units", 652700015, true)) );
			int i2 = arr2.length;
			this._units = new string[i2];
			while ((-- i2 > -1))
			{
				(this._units)[i2] = ((string) (global::haxe.lang.Runtime.toString(arr2.__get(i2))) );
			}
			
		}
		
		
		protected string[] _get_units()
		{
			return this._units;
		}


		protected string[] _get_mines()
		{
			return this._mines;
		}


		protected System.Nullable<bool> _get_instantOnly()
		{
			return this._instantOnly;
		}


		protected string[] _get_actions()
		{
			return this._actions;
		}


		protected string[] _actions;
		
		protected System.Nullable<bool> _instantOnly;
		
		protected string[] _mines;
		
		protected string[] _units;
		
		public string[] units{ get{ return this._get_units(); } }
		public string[] mines{ get{ return this._get_mines(); } }
		public System.Nullable<bool> instantOnly{ get{ return this._get_instantOnly(); } }
		public string[] actions{ get{ return this._get_actions(); } }
	}
}
