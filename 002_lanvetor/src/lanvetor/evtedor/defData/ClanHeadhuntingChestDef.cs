/*
 * Holds a headhunting chest's points and rewards like a plain definition, but also accepts later
 * changes through IDispatcher. Dispatch pops the top path segment. For points or rewards with
 * nothing left on the stack, it replaces the value and raises the matching event. A deeper rewards
 * path is forwarded to the current rewards object. An unknown segment is pushed back and false is
 * returned.
 */
using System;
using System.Collections.Generic;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanHeadhuntingChestDef : global::lanvetor.IDispatcher
	{
		public ClanHeadhuntingChestDef(object @value)
		{
			this._points = ((int) (global::haxe.lang.Runtime.getField_f(@value, "points", 1999508003, true)) );
			this._rewards = ((global::lanvetor.evtedor.defData.CommonRewardDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonRewardDef", global::haxe.lang.Runtime.getField(@value, "rewards", 733865508, true))) );
		}
		
		
		protected int _points;
		
		protected global::lanvetor.evtedor.defData.CommonRewardDef _rewards;
		
		public event System.Action<global::lanvetor.evtedor.defData.CommonRewardDef> rewardsChanged;
		
		public event System.Action<int> pointsChanged;
		
		public global::lanvetor.evtedor.defData.CommonRewardDef rewards
		{
			get
			{
				return this._get_rewards();
			}
		}
		
		
		public int points
		{
			get
			{
				return this._get_points();
			}
		}
		
		
		protected int _get_points()
		{
			return this._points;
		}
		
		
		protected global::lanvetor.evtedor.defData.CommonRewardDef _get_rewards()
		{
			return this._rewards;
		}
		
		
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object @value)
		{
			// Pop throws InvalidOperationException on an empty stack, so callers must pass at
			// least one segment.
			string c_param = ((string) (path.Pop()) );
			bool hasNext = (path.Count > 0);
			switch (((string) (c_param) ))
			{
				case "points":
				{
					// Example: a path holding only points, with value 40, sets _points to 40,
					// raises pointsChanged(40) and returns true.
					if ((!(hasNext)))
					{
						this._points = global::haxe.lang.Runtime.toInt(@value);
						if ((this.pointsChanged != default(global::System.Action<int>)))
						{
							this.pointsChanged(this._points);
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: points");
					}
					
					break;
				}
				
				
				case "rewards":
				{
					if ((!(hasNext)))
					{
						this._rewards = ((global::lanvetor.evtedor.defData.CommonRewardDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonRewardDef", @value)) );
						if ((this.rewardsChanged != default(global::System.Action<global::lanvetor.evtedor.defData.CommonRewardDef>)))
						{
							this.rewardsChanged(this._rewards);
						}
						
					}
					else
					{
						// The remaining segments go to the rewards object; its return value is not
						// checked, so this method still returns true.
						this.rewards.Dispatch(path, @value);
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(((string) (c_param) ));
					return false;
				}
				
			}
			
			return true;
		}
		
		
	}
}
