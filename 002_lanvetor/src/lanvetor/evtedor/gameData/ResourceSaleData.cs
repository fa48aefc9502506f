/*
 * Holds one resource sale offer. Discount, gold cost, group, resource amount and start session are
 * ints, the resource type is a string and the end time is a double. All seven fields are required
 * by the constructor, and each can be replaced on its own through Dispatch, which stores the
 * converted value and then raises that field's event. No field has children, so a path that
 * continues past any of them throws. An unknown name is pushed back and false is returned.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Array = System.Array;
using haxe.root;


namespace lanvetor.evtedor.gameData
{
	public class ResourceSaleData : global::lanvetor.IDispatcher
	{
		
		/// <summary>
		/// Each event is raised after its field is assigned, so handlers can use either the
		/// argument or the property.
		/// </summary>
		public event global::System.Action<int> startSessionChanged;
		
		public event global::System.Action<string> resourceTypeChanged;
		
		public event global::System.Action<int> resourceAmountChanged;
		
		public event global::System.Action<int> groupChanged;
		
		public event global::System.Action<int> goldCostChanged;
		
		/// <summary>
		/// endTime is the only double-valued field, and it keeps its fraction where the int fields
		/// are truncated.
		/// </summary>
		public event global::System.Action<double> endTimeChanged;
		
		public event global::System.Action<int> discountChanged;
		
		public   ResourceSaleData(object value) 
		{
			// Numeric fields are read as doubles and truncated by the int cast, so a discount of
			// 15.6 would become 15.
			this._discount = ((int) (global::haxe.lang.Runtime.getField_f(value, "discount", 728763585, true)) );
			this._endTime = ((double) (global::haxe.lang.Runtime.getField_f(value, "endTime", 790726024, true)) );
			this._goldCost = ((int) (global::haxe.lang.Runtime.getField_f(value, "goldCost", 2052410637, true)) );
			this._group = ((int) (global::haxe.lang.Runtime.getField_f(value, "group", 435467071, true)) );
			this._resourceAmount = ((int) (global::haxe.lang.Runtime.getField_f(value, "resourceAmount", 19558726, true)) );
			this._resourceType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "resourceType", 342620840, true));
			this._startSession = ((int) (global::haxe.lang.Runtime.getField_f(value, "startSession", 88341268, true)) );
		}
		
		
		public virtual   bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string prop = path.Pop();
			// True when path segments remain after prop. Every field here is scalar, so for each
			// known name this leads to the exception branch.
			bool isLast = ( (path.Count) > 0 );
			switch (prop)
			{
				case "discount":
				{
					if ( ! (isLast) )
					{
						// Runtime.toInt converts the dispatched value, and the event then reports
						// the stored result.
						this._discount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ((this.discountChanged) != null) {
							this.discountChanged(this._discount);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: discount");
					}
					
					break;
				}
				
				
				case "endTime":
				{
					if ( ! (isLast) )
					{
						this._endTime = global::haxe.lang.Runtime.toDouble(value);
						if ((this.endTimeChanged) != null) {
							this.endTimeChanged(this._endTime);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: endTime");
					}
					
					break;
				}
				
				
				case "goldCost":
				{
					if ( ! (isLast) )
					{
						this._goldCost = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ((this.goldCostChanged) != null) {
							this.goldCostChanged(this._goldCost);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: goldCost");
					}
					
					break;
				}
				
				
				case "group":
				{
					if ( ! (isLast) )
					{
						this._group = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ((this.groupChanged) != null) {
							this.groupChanged(this._group);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: group");
					}
					
					break;
				}
				
				
				case "resourceAmount":
				{
					if ( ! (isLast) )
					{
						this._resourceAmount = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ((this.resourceAmountChanged) != null) {
							this.resourceAmountChanged(this._resourceAmount);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: resourceAmount");
					}
					
					break;
				}
				
				
				case "resourceType":
				{
					if ( ! (isLast) )
					{
						// Runtime.toString turns whatever was dispatched into the stored type
						// text.
						this._resourceType = global::haxe.lang.Runtime.toString(value);
						if ((this.resourceTypeChanged) != null) {
							this.resourceTypeChanged(this._resourceType);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: resourceType");
					}
					
					break;
				}
				
				
				case "startSession":
				{
					if ( ! (isLast) )
					{
						this._startSession = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						if ((this.startSessionChanged) != null) {
							this.startSessionChanged(this._startSession);
						}
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: startSession");
					}
					
					break;
				}
				
				
				default:
				{
					// Unknown name: restore the path and report the change as unhandled so that
					// another dispatcher can take it.
					path.Push(prop);
					return false;
				}
				
			}
			
			return true;
		}
		
		
		protected int _get_discount()
		{
			return this._discount;
		}


		protected double _get_endTime()
		{
			return this._endTime;
		}


		protected int _get_goldCost()
		{
			return this._goldCost;
		}


		protected int _get_group()
		{
			return this._group;
		}


		protected int _get_resourceAmount()
		{
			return this._resourceAmount;
		}


		protected string _get_resourceType()
		{
			return this._resourceType;
		}


		protected int _get_startSession()
		{
			return this._startSession;
		}


		protected int _discount;
		
		protected double _endTime;
		
		protected int _goldCost;
		
		protected int _group;
		
		protected int _resourceAmount;
		
		protected string _resourceType;
		
		protected int _startSession;
		
		/// <summary>
		/// These properties are read-only to outside code; their values change only through
		/// Dispatch or a subclass writing the protected fields.
		/// </summary>
		public int discount{ get{ return this._get_discount(); } }
		public double endTime{ get{ return this._get_endTime(); } }
		public int goldCost{ get{ return this._get_goldCost(); } }
		public int group{ get{ return this._get_group(); } }
		public int resourceAmount{ get{ return this._get_resourceAmount(); } }
		public string resourceType{ get{ return this._get_resourceType(); } }
		public int startSession{ get{ return this._get_startSession(); } }
	}
}
