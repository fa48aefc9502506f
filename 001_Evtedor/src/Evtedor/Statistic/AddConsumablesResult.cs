/*
 * Pairs a consumable id, fixed at construction, with a count callers may change later.
 */
namespace Evtedor.Statistic
{
    public class AddConsumablesResult
    {
        public AddConsumablesResult(string id, int count)
        {
            Count = count;
            Id = id;
        }

        public string Id { get; private set; }

        public int Count { get; set; }
    }
}
