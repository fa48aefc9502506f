using System.Collections.Generic;
using System.Linq;
using Evtedor.Tutorial.Utilites;

namespace Evtedor.Tutorial.Common
{
    /// <summary>
    /// Asks its child processors in the order added; the first that overrides an alias names the
    /// button, otherwise the alias is the button's name itself.
    /// </summary>
    public class CommonButtonNameProcessor : ButtonNameProcessor
    {
        private readonly List<ButtonNameProcessor> _children = new List<ButtonNameProcessor>();

        public void AddChild(ButtonNameProcessor child)
        {
            _children.Add(child);
        }

        public string GetName(string alias)
        {
            var child = _children.FirstOrDefault(c => c.HasOverride(alias));
            return child != null ? child.GetName(alias) : alias;
        }

        public bool HasOverride(string alias)
        {
            return _children.Any(c => c.HasOverride(alias));
        }
    }
}
