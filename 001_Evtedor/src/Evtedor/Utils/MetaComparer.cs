/*
 * Chains comparers in priority order: each child is asked in turn and the first non-zero result
 * wins, so later comparers only break ties left by earlier ones.
 */
using System.Collections.Generic;

namespace Evtedor.Utils
{
    public class MetaComparer<T> : IComparer<T>
    {
        private List<IComparer<T>> _children = new List<IComparer<T>>();

        public MetaComparer()
        {
        }

        public void AddChildComparer(IComparer<T> comparer)
        {
            _children.Add(comparer);
        }

        public void AddChildAsFirst(IComparer<T> comparer)
        {
            _children.Insert(0, comparer);
        }

        public int Compare(T x, T y)
        {
            foreach (var comparer in _children)
            {
                int result = comparer.Compare(x, y);
                if (result != 0)
                {
                    return result;
                }
            }
            // Reached when every child found the items equal, or when no children were added.
            return 0;
        }
    }
}
