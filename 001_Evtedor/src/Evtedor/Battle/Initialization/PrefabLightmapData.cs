using UnityEngine;

namespace Evtedor.Battle.Initialization
{
    /// <summary>
    /// Marks a location prefab that carries its own baked lightmaps; the location loader keeps it
    /// as the battle's lightmap settings.
    /// </summary>
    public class PrefabLightmapData : MonoBehaviour
    {
    }
}
