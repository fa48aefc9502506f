/*
 * Appends query parameters to a base URL: the first parameter is preceded by "?", later ones by
 * "&", and a null value is written as "undefined".
 */
using System.Text;

namespace Evtedor.Statistic
{
    internal class CrashLogUrlBuilder
    {
        private const string _undefinedValue = "undefined";
        private readonly StringBuilder _sb;
        private bool _paramsAdded;
        
        public CrashLogUrlBuilder(string url)
        {
            _sb = new StringBuilder(url);
        }

        public void AppendParam(string name, string value)
        {
            if (!_paramsAdded)
            {
                _sb.Append("?");
                _paramsAdded = true;
            }
            else
            {
                _sb.Append("&");
            }

            // Names and values are appended as given, without escaping. Example: ("a", null) then
            // ("b", "1") add "?a=undefined&b=1".
            _sb.Append(name).Append("=").Append(value ?? _undefinedValue);
        }

        public override string ToString()
        {
            return _sb.ToString();
        }
    }
}
