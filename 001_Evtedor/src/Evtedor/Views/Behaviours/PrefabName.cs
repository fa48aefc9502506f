using System;

namespace Evtedor.Views.Behaviours
{
    /// <summary>
    /// Resource name of a prefab, set in the inspector and loaded through the resource storage.
    /// </summary>
    [Serializable]
    public class PrefabName
    {
        public string Name;
    }
}
