/*
 * A mutable key and value; the empty constructor leaves both at their type defaults.
 */
namespace Elravan.Common
{
    public class Pair<TKey, TValue>
    {
        public TKey Key { get; set; }
        public TValue Value { get; set; }

        public Pair()
        {
        }

        public Pair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }
    }
}
