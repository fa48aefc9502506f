/*
 * Defines the three-way result a condition check returns for one event: None, or Absolute or
 * Delta, each of which carries an int. Results compare by constructor and payload, not by
 * reference.
 */
using System;
using haxe.lang;

namespace evtedor.modules
{
	public class ConditionResult : global::haxe.lang.Enum
	{
		/// <summary>
		/// The index passed to the base class is the constructor number (0 for None, 1 for
		/// Absolute, 2 for Delta), which matches the tag order in __hx_constructs.
		/// </summary>
		protected ConditionResult(int index) : base(index)
		{
		}
		
		
		/// <summary>
		/// None is one shared instance, so it carries no payload and every None result is this same
		/// object.
		/// </summary>
		public static readonly global::evtedor.modules.ConditionResult None = new global::evtedor.modules.ConditionResult_None();
		
		protected static readonly string[] __hx_constructs = new string[]{"None", "Absolute", "Delta"};

		/// <summary>
		/// Each call allocates a new instance, so two Absolute(5) results are distinct objects that
		/// Equals still treats as equal.
		/// </summary>
		public static global::evtedor.modules.ConditionResult Absolute(int v)
		{
			return new global::evtedor.modules.ConditionResult_Absolute(v);
		}
		
		
		/// <summary>
		/// Delta(5) never equals Absolute(5), because Equals requires the same subclass.
		/// </summary>
		public static global::evtedor.modules.ConditionResult Delta(int v)
		{
			return new global::evtedor.modules.ConditionResult_Delta(v);
		}
		
		
	}
	
	
	public sealed class ConditionResult_None : global::evtedor.modules.ConditionResult
	{
		public ConditionResult_None() : base(0)
		{
		}
		
		
		public override string getTag()
		{
			return "None";
		}
		
		
	}
	
	
	public sealed class ConditionResult_Absolute : global::evtedor.modules.ConditionResult
	{
		public ConditionResult_Absolute(int v) : base(1)
		{
			this.v = v;
		}
		
		
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{((object) (this.v) )});
		}
		
		
		public override string getTag()
		{
			return "Absolute";
		}
		
		
		/// <summary>
		/// Mixes the constructor index 1 into the hash together with v, keeping the hash consistent
		/// with Equals.
		/// </summary>
		public override int GetHashCode()
		{
			return ((int) (global::haxe.lang.Enum.paramsGetHashCode(1, new object[]{((object) (this.v) )})) );
		}
		
		
		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			// Any object that is not an Absolute, including a Delta or null, makes the comparison
			// false.
			global::evtedor.modules.ConditionResult_Absolute otherResult = other as global::evtedor.modules.ConditionResult_Absolute;
			if (( otherResult == null ))
			{
				return false;
			}
			
			if (( !(global::haxe.root.Type.enumEq(((object) (this.v) ), ((object) (otherResult.v) ))) ))
			{
				return false;
			}
			
			return true;
		}
		
		
		public override string toString()
		{
			return global::haxe.lang.Enum.paramsToString("Absolute", new object[]{((object) (this.v) )});
		}
		
		
		public readonly int v;
	}
	
	
	public sealed class ConditionResult_Delta : global::evtedor.modules.ConditionResult
	{
		public ConditionResult_Delta(int v) : base(2)
		{
			this.v = v;
		}
		
		
		public override global::haxe.root.Array getParams()
		{
			return new global::haxe.root.Array(new object[]{((object) (this.v) )});
		}
		
		
		public override string getTag()
		{
			return "Delta";
		}
		
		
		public override int GetHashCode()
		{
			return ((int) (global::haxe.lang.Enum.paramsGetHashCode(2, new object[]{((object) (this.v) )})) );
		}
		
		
		public override bool Equals(object other)
		{
			if (object.ReferenceEquals(this, other))
			{
				return true;
			}
			
			global::evtedor.modules.ConditionResult_Delta otherResult = other as global::evtedor.modules.ConditionResult_Delta;
			if (( otherResult == null ))
			{
				return false;
			}
			
			if (( !(global::haxe.root.Type.enumEq(((object) (this.v) ), ((object) (otherResult.v) ))) ))
			{
				return false;
			}
			
			return true;
		}
		
		
		public override string toString()
		{
			return global::haxe.lang.Enum.paramsToString("Delta", new object[]{((object) (this.v) )});
		}
		
		
		public readonly int v;
	}
}
