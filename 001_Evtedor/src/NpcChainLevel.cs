/*
 * Holds the inspector-assigned assets of an NPC chain level and exposes them read-only: the fog,
 * the item and destroyed-item prefabs, the line and available-cell prefabs, and the enemy
 * placement.
 */
using Assets.Scripts.Evtedor.Common;
using Evtedor.GlobalMap;
using Evtedor.Views.Behaviours;
using UnityEngine;

public class NpcChainLevel : MonoBehaviour {
    [SerializeField] FogData _fog;

    [SerializeField] PrefabName _npcChainItemPrefab;
    [SerializeField] PrefabName _npcChainItemDestroyedPrefab;

    [SerializeField] GameObject _linePrefab;
    [SerializeField] GameObject _availableCellPrefab;

    [SerializeField] NpcChainGlobalMapPlacement _enemyPlacement;

    [SerializeField] SetLightmapPerPrefab _lightMapSettings;

    public FogData Fog { get { return _fog; } }
    public PrefabName NpcChainItemPrefab { get { return _npcChainItemPrefab; } }
    public PrefabName NpcChainItemDestroyedPrefab { get { return _npcChainItemDestroyedPrefab; } }
    public GameObject LinePrefab { get { return _linePrefab; } }
    public GameObject AvailableCellPrefab { get { return _availableCellPrefab; } }
    public NpcChainGlobalMapPlacement EnemyPlacement { get { return _enemyPlacement; } }

    /// <summary>
    /// Only enabling does anything: it initializes the fog and lightmap settings that are assigned.
    /// SetEnabled(false) leaves both untouched.
    /// </summary>
    public void SetEnabled(bool enabled) {
        if (enabled) {
            if (_fog != null) {
                _fog.Initialize();
            }
            if (_lightMapSettings != null) {
                _lightMapSettings.Initialize();
            }
        }
    }
}
