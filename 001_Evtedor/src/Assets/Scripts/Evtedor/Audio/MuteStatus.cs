/*
 * Bit flags for audio mute state; the values combine, and None sets neither bit.
 */
using System;

namespace Assets.Scripts.Evtedor.Audio
{
    [Flags]
    public enum MuteStatus
    {
        None = 0,
        Mute = 1 << 0,
        DisablePlaying = 1 << 1,
    }
}
