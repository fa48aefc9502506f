/*
 * Holds the three prefab identifiers of a map item: its main prefab, an extra one and the
 * destroyed-state one, all set once by the constructor.
 */
namespace Evtedor.Battle.Initialization
{
    public class MapItemPrefabs
    {
        public MapItemPrefabs(string prefabId, string extraPrefabId, string destroyedPrefabId)
        {
            PrefabId = prefabId;
            ExtraPrefabId = extraPrefabId;
            DestroyedPrefabId = destroyedPrefabId;
        }

        public string PrefabId { get; private set; }

        public string ExtraPrefabId { get; private set; }

        public string DestroyedPrefabId { get; private set; }
    }
}
