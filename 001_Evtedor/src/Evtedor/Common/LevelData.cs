/*
 * Extends the fog setup with level-wide shader globals for the base ground texture, its tiling and
 * light compensation. It hides the sporting boat when the game state is not our location, and
 * looks up slot containers by name. Because of ExecuteInEditMode, Initialize also runs from Awake
 * in the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Evtedor.Common;
using Evtedor.Common;
using Evtedor.Views;

namespace Evtedor.Common
{
    [ExecuteInEditMode]
    public class LevelData : FogData
    {
        [SerializeField]
        private Texture _baseGroundTexture;
        [SerializeField]
        private Color _baseGroundLightCompensation = Color.gray;
        [SerializeField]
        private float _baseGroundTextureTile = 0.1f;
        [SerializeField]
        private List<SlotData> _slots;
        [SerializeField]
        public SportingBoat SportingBoat;

        [Serializable]
        public class SlotData
        {
            public string Name;
            public Transform Container;
        }

        public override void Initialize()
        {
            base.Initialize();

            Shader.SetGlobalTexture("_BaseGroundTexture", _baseGroundTexture);
            Shader.SetGlobalFloat("_baseGroundTextureTile", _baseGroundTextureTile);

            // Only hides the boat and never shows it again; nothing happens when no boat is
            // assigned.
            if (SportingBoat != null && !GameStateTools.IsOurLocation(GameStateManager.GameState))
            {
                SportingBoat.gameObject.SetActive(false);
            }

            Shader.SetGlobalColor("_BaseGroundLightCompensation", _baseGroundLightCompensation);
        }

        /// <summary>
        /// Linear search for the first slot whose Name matches; returns null when the list is unset
        /// or no name matches.
        /// </summary>
        public Transform GetSlotPosition(string slotId)
        {
            if (_slots != null)
            {
                foreach (var slot in _slots)
                {
                    if (slot.Name == slotId)
                    {
                        return slot.Container;
                    }
                }
            }

            return null;
        }
    }
}
