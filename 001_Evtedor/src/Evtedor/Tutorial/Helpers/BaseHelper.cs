/*
 * Dispatches tutorial start, skip and deferred actions to methods of the concrete helper by
 * reflection. The constructor scans the runtime type's public and non-public instance methods for
 * ActionHandler, SkipHandler and DefferedHandler attributes and fills one lookup table per kind,
 * keyed by action type. The Process methods then invoke the matching methods with (value,
 * additionalParams) and ignore unsupported types. Subclasses signal finished skips through
 * FireSkipAction.
 */
using System;
using Elravan;
using System.Collections.Generic;
using System.Reflection;
using Evtedor.Services.ModelServices;

namespace Evtedor.Tutorial.Helpers
{
    public class BaseHelper
    {
        protected readonly IDataCenter _dataCenter;

        protected const string LastCapturedCell = "lastCapturedSell";
        protected const string LastOpenedCell = "lastOpenedCell";

        /// <summary>
        /// A start action type can map to several methods; all of them run, in the order GetMethods
        /// returned them.
        /// </summary>
        protected Dictionary<TutorStartActionType, List<MethodInfo>> _supportedTypes = new Dictionary<TutorStartActionType, List<MethodInfo>>();
        /// <summary>
        /// Skip and deferred tables keep only the first method found for each type; later methods
        /// with the same type are ignored.
        /// </summary>
        protected Dictionary<TutorSkipActionType, MethodInfo> _supportedSkipTypes = new Dictionary<TutorSkipActionType, MethodInfo>();
        protected Dictionary<TutorSkipActionType, MethodInfo> _supportedDefferedTypes = new Dictionary<TutorSkipActionType, MethodInfo>();

        /// <summary>
        /// GetType() returns the derived type, so handler methods declared in subclasses are found.
        /// Every handler must accept (string, Dictionary&lt;string, string&gt;), or
        /// MethodInfo.Invoke throws when it is dispatched.
        /// </summary>
        protected BaseHelper(IDataCenter dataCenter)
        {
            _dataCenter = dataCenter;

            var type = GetType();
            var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic |
                                       BindingFlags.Public);
            foreach (var method in methods)
            {
                // One method may carry several of these attributes and then appear in more than
                // one table.
                var attributes = Attribute.GetCustomAttributes(method);
                foreach (var attribute in attributes)
                {
                    if (attribute is ActionHandlerAttribute)
                    {
                        var actionHandlerAttribute = attribute as ActionHandlerAttribute;
                        if (!_supportedTypes.ContainsKey(actionHandlerAttribute.ActionType))
                            _supportedTypes.Add(actionHandlerAttribute.ActionType, new List<MethodInfo>());

                        _supportedTypes[actionHandlerAttribute.ActionType].Add(method);
                    }

                    if (attribute is SkipHandlerAttribute)
                    {
                        var skipHandlerAttribute = attribute as SkipHandlerAttribute;
                        if (!_supportedSkipTypes.ContainsKey(skipHandlerAttribute.ActionType))
                            _supportedSkipTypes.Add(skipHandlerAttribute.ActionType, method);
                    }

                    if (attribute is DefferedHandlerAttribute)
                    {
                        var defferedHandlerAttribute = attribute as DefferedHandlerAttribute;
                        if (!_supportedDefferedTypes.ContainsKey(defferedHandlerAttribute.ActionType))
                            _supportedDefferedTypes.Add(defferedHandlerAttribute.ActionType, method);
                    }
                }
            }
        }

        public event Action SkipActionDone;

        /// <summary>
        /// Does nothing when no one has subscribed to SkipActionDone.
        /// </summary>
        protected void FireSkipAction()
        {
            if (SkipActionDone != null)
                SkipActionDone();
        }

        public bool IsStartActionSupported(TutorStartActionType startActionType)
        {
            return _supportedTypes.ContainsKey(startActionType);
        }

        public bool IsDefferedActionSupported(TutorSkipActionType startActionType)
        {
            return _supportedDefferedTypes.ContainsKey(startActionType);
        }

        public bool IsSkipActionSupported(TutorSkipActionType startActionType)
        {
            return _supportedSkipTypes.ContainsKey(startActionType);
        }

        /// <summary>
        /// Runs every registered start handler for the type; exceptions thrown inside a handler
        /// surface wrapped in TargetInvocationException.
        /// </summary>
        public void ProcessAction(TutorStartActionType startActionType, string value, Dictionary<string, string> additionalParams)
        {
            if (!IsStartActionSupported(startActionType))
                return;

            foreach (var maethod in _supportedTypes[startActionType])
                maethod.Invoke(this, new object[] { value, additionalParams });
        }

        public void ProcessDefferedAction(TutorSkipActionType skipActionType, string value, Dictionary<string, string> additionalParams)
        {
            if (!IsDefferedActionSupported(skipActionType))
                return;
            _supportedDefferedTypes[skipActionType].Invoke(this, new object[] { value, additionalParams });
        }

        public void ProcessSkipAction(TutorSkipActionType skipActionType, string value, Dictionary<string, string> additionalParams)
        {
            if (!IsSkipActionSupported(skipActionType))
                return;
            _supportedSkipTypes[skipActionType].Invoke(this, new object[] { value, additionalParams });
        }

        /// <summary>
        /// Empty defaults that subclasses override to drop skip or deferred subscriptions.
        /// </summary>
        public virtual void ClearSkipEvents()
        {
        }

        public virtual void ClearDefferedEvents()
        {
        }
    }
}
