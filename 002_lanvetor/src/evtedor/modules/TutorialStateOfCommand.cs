/*
 * Models the tutorial state of a command as a haxe.lang.Enum with one empty case and two cases
 * that carry data. The empty case is a shared static instance, while the two data cases are built
 * through static factory methods that return a new object on each call. Data cases keep their
 * arguments in readonly fields and expose them in constructor order through getParams, GetHashCode
 * and toString. Equals compares them field by field, so two separately built values can still be
 * equal.
 */
namespace evtedor.modules
{
    using System;
    using haxe.lang;
    
    public class TutorialStateOfCommand : haxe.lang.Enum
    {
        protected TutorialStateOfCommand(int index)
              : base(index)
        {
        }
        
        public static readonly TutorialStateOfCommand none = new TutorialStateOfCommand_none();
        
        /// <summary>
        /// Names in index order are none 0, commandWithOverride 1 and commandWithoutOverride 2. The
        /// two data cases are listed here even though they have no static field, because the
        /// factories below produce them.
        /// </summary>
        protected new static readonly string[] __hx_constructs = new string[]{"none", "commandWithOverride", "commandWithoutOverride"};
        
        /// <summary>
        /// Builds a fresh commandWithOverride value on each call. Nothing is cached or validated,
        /// so null arguments are stored as given.
        /// </summary>
        public static TutorialStateOfCommand commandWithOverride(object overridedMethodField, haxe.root.Array args, string currentStage, object def)
        {
            return new TutorialStateOfCommand_commandWithOverride(overridedMethodField, args, currentStage, def);
        }
        
        
        /// <summary>
        /// Follows the same pattern as commandWithOverride, but takes a command name in place of a
        /// method field and argument array.
        /// </summary>
        public static TutorialStateOfCommand commandWithoutOverride(string commandName, string currentStage, object def)
        {
            return new TutorialStateOfCommand_commandWithoutOverride(commandName, currentStage, def);
        }
        
    }
    
    public sealed class TutorialStateOfCommand_none : TutorialStateOfCommand
    {
        public TutorialStateOfCommand_none()
              : base(0)
        {
        }
        
        public override string getTag()
        {
            return "none";
        }
        
    }
    
    /// <summary>
    /// Data case with index 1. Its fields are readonly, so a value never changes after
    /// construction.
    /// </summary>
    public sealed class TutorialStateOfCommand_commandWithOverride : TutorialStateOfCommand
    {
        public readonly object overridedMethodField;
        
        public readonly haxe.root.Array args;
        
        public readonly string currentStage;
        
        public readonly object def;
        
        public TutorialStateOfCommand_commandWithOverride(object overridedMethodField, haxe.root.Array args, string currentStage, object def)
              : base(1)
        {
            this.overridedMethodField = overridedMethodField;
            this.args = args;
            this.currentStage = currentStage;
            this.def = def;
        }
        
        /// <summary>
        /// Returns the four fields in constructor order, which is the same order used by
        /// GetHashCode, Equals and toString.
        /// </summary>
        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.overridedMethodField, this.args, this.currentStage, this.def});
        }
        
        public override string getTag()
        {
            return "commandWithOverride";
        }
        
        /// <summary>
        /// Hashes case index 1 together with the four fields in getParams order. Keep this list in
        /// step with Equals when adding or removing a field.
        /// </summary>
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(1, new object[]{this.overridedMethodField, this.args, this.currentStage, this.def});
        }
        
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            // The as cast yields null for null and for any other case, including
            // commandWithoutOverride, so those compare unequal.
            TutorialStateOfCommand_commandWithOverride a = other as TutorialStateOfCommand_commandWithOverride;
            if (a == null)
            {
                return false;
            }
            
            // Each field is compared with Type.enumEq in declaration order, and the first mismatch
            // returns false. For example, two values that differ only in def pass the first three
            // checks and fail at the fourth.
            if (!haxe.root.Type.enumEq(this.overridedMethodField, a.overridedMethodField))
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.args, a.args))
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.currentStage, a.currentStage))
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.def, a.def))
            {
                return false;
            }
            
            return true;
        }
        
        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("commandWithOverride", new object[]{this.overridedMethodField, this.args, this.currentStage, this.def});
        }
        
    }
    
    public sealed class TutorialStateOfCommand_commandWithoutOverride : TutorialStateOfCommand
    {
        public readonly string commandName;
        
        public readonly string currentStage;
        
        public readonly object def;
        
        public TutorialStateOfCommand_commandWithoutOverride(string commandName, string currentStage, object def)
              : base(2)
        {
            this.commandName = commandName;
            this.currentStage = currentStage;
            this.def = def;
        }
        
        /// <summary>
        /// Returns three fields in constructor order; unlike the override case, there is no
        /// argument array.
        /// </summary>
        public override haxe.root.Array getParams()
        {
            return new haxe.root.Array(new object[]{this.commandName, this.currentStage, this.def});
        }
        
        public override string getTag()
        {
            return "commandWithoutOverride";
        }
        
        public override int GetHashCode()
        {
            return haxe.lang.Enum.paramsGetHashCode(2, new object[]{this.commandName, this.currentStage, this.def});
        }
        
        /// <summary>
        /// Has the same structure as the override case's Equals: a reference shortcut, a type
        /// check, then enumEq on commandName, currentStage and def in that order.
        /// </summary>
        public override bool Equals(object other)
        {
            if (object.ReferenceEquals(this, other))
            {
                return true;
            }
            
            TutorialStateOfCommand_commandWithoutOverride a = other as TutorialStateOfCommand_commandWithoutOverride;
            if (a == null)
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.commandName, a.commandName))
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.currentStage, a.currentStage))
            {
                return false;
            }
            
            if (!haxe.root.Type.enumEq(this.def, a.def))
            {
                return false;
            }
            
            return true;
        }
        
        public override string toString()
        {
            return haxe.lang.Enum.paramsToString("commandWithoutOverride", new object[]{this.commandName, this.currentStage, this.def});
        }
        
    }
}
