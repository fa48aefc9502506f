/*
 * Attaches a request name to a statistics class and resolves it by walking up the inheritance
 * chain. The nearest class that carries the attribute wins, and null is returned when none does.
 */
using System;

namespace Evtedor.Statistic
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class StatisticsRequestClassAttribute : Attribute
    {
        private string _requestName;
        public StatisticsRequestClassAttribute(string requestName)
        {
            _requestName = requestName;
        }

        public string Name
        {
            get { return _requestName; }
            set { _requestName = value; }
        }
        /// <summary>
        /// Recursive lookup: for class B deriving from A, where only A has the attribute "x",
        /// checking B finds nothing, moves to A and returns "x". A null type or reaching object
        /// without a match returns null rather than throwing.
        /// </summary>
        public static string GetRequestName(Type value)
        {
            if (value == null)
            {
                return null;
            }
            var attrValue = value.GetCustomAttributes(typeof(StatisticsRequestClassAttribute), false);
            var baseType = value.BaseType;
            if (attrValue.Length == 0)
            {
                if (baseType != null)
                {
                    return GetRequestName(baseType);
                }
                return null;
            }
            var requestAttr = attrValue[0] as StatisticsRequestClassAttribute;
            if (requestAttr == null)
            {
                if (baseType != null)
                {
                    return GetRequestName(baseType);
                }
                return null;
            }
            return requestAttr.Name;
        }

    }
}
