namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Idle is zero, so an unset animation reads as Idle. Append new members at the end to keep
    /// existing values.
    /// </summary>
    public enum AnimationType
    {
        Idle,
        Walk,
        Fire,
        FirePrepare,
        FireLeft,
        FireRight,
        FireBack,
        Death,
        Arrival,
        Work,
        AfterBurstIdle,
        Stop,
        Departure,
        Open,
        Close,
        Start,
        FunIdle,
        Leaving,
        Healing,
        Hide,
        Popup,
        // Same value as Idle, the zero a view starts in; the unit view checks for it by this name.
        Unknown = Idle
    }
}
