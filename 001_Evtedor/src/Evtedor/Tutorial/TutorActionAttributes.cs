/*
 * Three method attributes that tag a handler with a tutorial action type: start actions for
 * ActionHandler, and skip actions for SkipHandler and DefferedHandler.
 */
using System;

namespace Evtedor.Tutorial
{
    [AttributeUsage(AttributeTargets.Method)]
    public class SkipHandlerAttribute : Attribute
    {
        public SkipHandlerAttribute(TutorSkipActionType action)
        {
            ActionType = action;
        }
        public TutorSkipActionType ActionType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ActionHandlerAttribute : Attribute
    {
        public ActionHandlerAttribute(TutorStartActionType action)
        {
            ActionType = action;
        }
        public TutorStartActionType ActionType { get; private set; }
    }


    /// <summary>
    /// Same shape as SkipHandlerAttribute and takes the same enum, so only the attribute class
    /// itself tells the two apart.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class DefferedHandlerAttribute : Attribute
    {
        public DefferedHandlerAttribute(TutorSkipActionType action)
        {
            ActionType = action;
        }
        public TutorSkipActionType ActionType { get; private set; }
    }
}
