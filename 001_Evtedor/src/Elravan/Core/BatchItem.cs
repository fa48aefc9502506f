namespace Elravan.Core
{
    /// <summary>
    /// One command run by the local shared logic, queued for the server: its id and time, name,
    /// arguments as JSON, and the state hash and changes the client got, for the server to check
    /// against its own run.
    /// </summary>
    public class BatchItem
    {
        public BatchItem(int id, long time, string name, string args, int hash, string changesDescription)
        {
            Id = id;
            Time = time;
            Name = name;
            Args = args;
            Hash = hash;
            ChangesDescription = changesDescription;
        }

        public int Id { get; private set; }
        public long Time { get; private set; }
        public string Name { get; private set; }
        public string Args { get; private set; }
        public int Hash { get; private set; }
        public string ChangesDescription { get; private set; }
    }
}
