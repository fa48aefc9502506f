/*
 * Bit flags for audio groups; powers of two combine with |.
 */
using System;

namespace Elravan.Audio
{
    [Flags]
    public enum AudioTags
    {
        Sound = 1,
        Music = 2,
        Chest = 4
    }
}
