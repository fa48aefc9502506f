/*
 * Describes how units are recruited as a haxe.lang.Enum. New and Refill are shared parameterless
 * instances, while Change is built per call by a factory and carries a refund value. The Change
 * case supplies its own params, hash, equality and string form, all based on that single field.
 */
namespace evtedor.modules._UnitsModule
{
    using System;
    using haxe.lang;
    
    public class RecruitType : haxe.lang.Enum
    {
        protected RecruitType(int index)
              : base(index)
        {
        }
        
        public static readonly RecruitType New = new RecruitType_New();
        
        public static readonly RecruitType Refill = new RecruitType_Refill();
        
        /// <summary>
        /// Index order is New 0, Refill 1 and Change 2, matching the base indices passed by the
        /// three case subclasses.
        /// </summary>
        protected new static readonly string[] __hx_constructs = new string[]{"New", "Refill", "Change"};
        
        /// <summary>
        /// Returns a new RecruitType_Change each time. Refund is typed object, so any value,
        /// including null, is stored unchecked.
        /// </summary>
        public static RecruitType Change(object refund)
        {
            return new RecruitType_Change(refund);
        }
        
    }
    
    public sealed class RecruitType_New : RecruitType
    {
        public RecruitType_New()
              : base(0)
        {
        }
        
        public override string getTag()
        {
            return "New";
        }
        
    }
    
    public sealed class RecruitType_Refill : RecruitType
    {
        public RecruitType_Refill()
              : base(1)
        {
        }
        
        public override string getTag()
        {
            return "Refill";
        }
        
    }
    
    public sealed class RecruitType_Change : RecruitType
    {
        public readonly object refund;
        
        public RecruitType_Change(object refund)
              : base(2)
        {
            this.refund = refund;
        }
        
        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.refund});
        }
        
        public override string getTag()
        {
            return "Change";
        }
        
        public override int GetHashCode()
        {
            // The hash combines case index 2 with refund only.
            return haxe.lang.Enum.paramsGetHashCode(2, new object[]{this.refund});
        }
        
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Null, New and Refill values fail this cast and are unequal. Two Change values are
            // equal exactly when enumEq holds for their refunds.
            RecruitType_Change a = other as RecruitType_Change;
            if (a == null)
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.refund, a.refund))
            {
                return false;
            }
            
            return true;
        }
        
        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("Change", new object[]{this.refund});
        }
        
    }
    
}
