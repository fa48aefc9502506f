using System;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// Resource name of a sprite, set in the inspector and loaded through the resource storage.
    /// </summary>
    [Serializable]
    public class SpriteName
    {
        public string Name;
    }
}
