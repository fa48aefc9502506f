/// <summary>
/// Two queue modes: Stackable, which is 0 and therefore the default, and WaitsForUpdate (1).
/// </summary>
public enum QueueType
{
    Stackable = 0,
    WaitsForUpdate = 1,
}
