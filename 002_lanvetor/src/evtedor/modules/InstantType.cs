/*
 * Defines a closed set of three instant kinds as a haxe.lang.Enum. Each case is a sealed subclass
 * that fixes its index in the base and reports its name through getTag, and callers use the shared
 * static instances.
 */
namespace evtedor.modules
{
    using System;
    using haxe.lang;
    
    public class InstantType : haxe.lang.Enum
    {
        protected InstantType(int index)
              : base(index)
        {
        }
        
        public static readonly InstantType None = new InstantType_None();
        
        public static readonly InstantType ForReal = new InstantType_ForReal();
        
        public static readonly InstantType ForAd = new InstantType_ForAd();
        
        /// <summary>
        /// Case names are listed in index order, so entry i matches the index its subclass passes
        /// to the base: None is 0, ForReal 1 and ForAd 2. The new keyword hides the inherited field
        /// of the same name.
        /// </summary>
        protected new static readonly string[] __hx_constructs = new string[]{"None", "ForReal", "ForAd"};
        
    }
    
    public sealed class InstantType_None : InstantType
    {
        public InstantType_None()
              : base(0)
        {
        }
        
        public override string getTag()
        {
            return "None";
        }
        
    }
    
    public sealed class InstantType_ForReal : InstantType
    {
        public InstantType_ForReal()
              : base(1)
        {
        }
        
        public override string getTag()
        {
            return "ForReal";
        }
        
    }
    
    public sealed class InstantType_ForAd : InstantType
    {
        public InstantType_ForAd()
              : base(2)
        {
        }
        
        public override string getTag()
        {
            return "ForAd";
        }
        
    }
    
}
