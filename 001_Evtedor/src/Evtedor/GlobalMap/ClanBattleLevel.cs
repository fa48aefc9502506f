/*
 * Holds the scene references a clan battle map needs: ship placements for the own and enemy clans,
 * the first-day placement, item prefabs, fog, lightmap settings and the ground renderer, which
 * other code reads through the getters. Awake caches the ground material's "_Lines1" texture so
 * that SetDistrictBordersEnabled can clear it and later put it back. SetEnabled(true) initializes
 * whichever of fog and lightmap settings are assigned, and SetListener hands click handling to the
 * level event handler.
 */
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Evtedor.GlobalMap
{
    public class ClanBattleLevel : MonoBehaviour
    {
        [SerializeField]
        private ClanGlobalMapPlacement _ownClanPlacement;

        [SerializeField]
        private ClanGlobalMapPlacement _enemyClanPlacement;

        [SerializeField]
        private ClanGlobalMapFirstDayPlacement _firstDayPlacement;

        [SerializeField]
        private PrefabName _mainBattleItemPrefab;

        [SerializeField]
        private PrefabName _battleItemPrefab;

        [SerializeField]
        private GameObject _firstDayItemPrefab;

        [SerializeField]
        private SetLightmapPerPrefab _lightMapSettings;

        [SerializeField]
        private LevelEventHandler _levelEventHandler;

        [SerializeField]
        private MeshRenderer _groundRenderer;

        [SerializeField]
        private Assets.Scripts.Evtedor.Common.FogData _fog;

        /// <summary>
        /// Set only in Awake; this is the value SetDistrictBordersEnabled(true) restores.
        /// </summary>
        private Texture _districtBordersTexture;

        public ClanGlobalMapPlacement OwnClanPlacement {
            get { return _ownClanPlacement; }
        }

        public ClanGlobalMapPlacement EnemyClanPlacement {
            get { return _enemyClanPlacement; }
        }

        public ClanGlobalMapFirstDayPlacement FirstDayPlacement {
            get { return _firstDayPlacement; }
        }

        public PrefabName MainBattleItemPrefab {
            get { return _mainBattleItemPrefab; }
        }

        public PrefabName BattleItemPrefab {
            get { return _battleItemPrefab; }
        }

        public GameObject FirstDayItemPrefab {
            get { return _firstDayItemPrefab; }
        }

        public Assets.Scripts.Evtedor.Common.FogData Fog
        {
            get { return _fog; }
        }

        private void Awake() {
            // Reading renderer.material gives this renderer its own material instance, so the
            // texture swaps below affect only this ground.
            _districtBordersTexture = _groundRenderer.material.GetTexture("_Lines1");
        }

        public void SetDistrictBordersEnabled(bool enabled) {
            _groundRenderer.material.SetTexture("_Lines1", enabled ? _districtBordersTexture : null);
        }

        public void SetListener(Evtedor.Battle.IClickEventListener listener) {
            _levelEventHandler.SetListener(listener);
        }

        /// <summary>
        /// Passing false does nothing; fog and lightmap settings are optional and are skipped when
        /// unassigned.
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
}
