/*
 * Marks a statistics request class with one StatisticsEventType and reads it back from a Type. The
 * lookup only checks attributes declared on that exact class, and it throws when the type is null
 * or lacks the attribute.
 */
using System;
namespace Evtedor.Statistic
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class StatisticsEventTypeAttribute : Attribute
    {
        private StatisticsEventType _eventType;

        public StatisticsEventTypeAttribute(StatisticsEventType eventType)
        {
            _eventType = eventType;
        }

        public StatisticsEventType EventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// Because inherit is false, a subclass without its own attribute throws here even if its
        /// base class has one.
        /// </summary>
        public static StatisticsEventType GetEventId(Type value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("Value should not be null");
            }
            var attrValue = value.GetCustomAttributes(typeof (StatisticsEventTypeAttribute), false);
            if (attrValue.Length == 0)
            {
                throw new ArgumentOutOfRangeException("Attributes length should be more than 0");
            }
            var eventAttr = attrValue[0] as StatisticsEventTypeAttribute;
            if (eventAttr == null)
            {
                throw new NullReferenceException("Wrong attribute or attribute type: " + attrValue[0]);
            }
            return eventAttr.EventType;
        }
    }
}
