/*
 * Defines three tutorial queue priorities as a haxe.lang.Enum with no parameters. Each case
 * subclass fixes its index and tag, and the static readonly fields expose one prebuilt instance
 * per case for callers to pass around.
 */
namespace evtedor.modules
{
    using System;
    using haxe.lang;
    
    public class TutorialPriority : haxe.lang.Enum
    {
        protected TutorialPriority(int index)
              : base(index)
        {
        }
        
        public static readonly TutorialPriority dropCurrent = new TutorialPriority_dropCurrent();
        
        public static readonly TutorialPriority atTopOfQueue = new TutorialPriority_atTopOfQueue();
        
        public static readonly TutorialPriority atBottomOfQueue = new TutorialPriority_atBottomOfQueue();
        
        /// <summary>
        /// Names follow the same order as the indices the case subclasses pass to base: dropCurrent
        /// is 0, atTopOfQueue 1 and atBottomOfQueue 2. Reordering either side breaks that match.
        /// </summary>
        protected new static readonly string[] __hx_constructs = new string[]{"dropCurrent", "atTopOfQueue", "atBottomOfQueue"};
        
    }
    
    public sealed class TutorialPriority_dropCurrent : TutorialPriority
    {
        public TutorialPriority_dropCurrent()
              : base(0)
        {
        }
        
        public override string getTag()
        {
            return "dropCurrent";
        }
        
    }
    
    public sealed class TutorialPriority_atTopOfQueue : TutorialPriority
    {
        public TutorialPriority_atTopOfQueue()
              : base(1)
        {
        }
        
        public override string getTag()
        {
            return "atTopOfQueue";
        }
        
    }
    
    public sealed class TutorialPriority_atBottomOfQueue : TutorialPriority
    {
        public TutorialPriority_atBottomOfQueue()
              : base(2)
        {
        }
        
        public override string getTag()
        {
            return "atBottomOfQueue";
        }
        
    }
    
}
