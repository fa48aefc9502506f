using System;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Statistic
{
    public static class ParametersExtension
    {
        /// <summary>
        /// The event parameters as "key: value" lines, for the log.
        /// </summary>
        public static string Stringify(this Dictionary<string, string> parameters)
        {
            return string.Join(Environment.NewLine, parameters.Select(p => p.Key + ": " + p.Value));
        }
    }
}
