/*
 * Marks a target with a flare sized to the map item under it and shows a countdown-style progress
 * visual. Init parses a target id and a flag from args and looks for a live map item whose square
 * footprint contains the effect's position. When it finds one, it snaps to that item's centre and
 * picks the visual that matches the item's size. Depending on the flag, the effect either moves to
 * that point or attaches as a marker to the unit with that id. Update drives the active
 * BattleProgressEffect from Progress, and stopping restores the original parent.
 */
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using Elravan.Log;
using System.Collections.Generic;
using haxe.root;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
    public class BattleFlareEffect : BattleTimeEffect
    {
        [SerializeField] private Shader _zTestShader;
        /// <summary>
        /// One visual per footprint size; index size - 1 is the only one active.
        /// </summary>
        [SerializeField] private BattleProgressEffect[] _effects;
        private const int _zDepthAlwaysTopLOD = 100;
        private Dictionary<int, MapItem> _mapItems;
        private Dictionary<int, UnitView> _defenders;
        private Transform _defaultParent;
        private int _size = 1;

        private void Awake()
        {
            // maximumLOD is set on the shared shader asset, so it affects every material that uses
            // this shader.
            _zTestShader.maximumLOD = _zDepthAlwaysTopLOD;
        }

        protected override string DefId
        {
            get { return "flare"; }
        }

        /// <summary>
        /// Must be set before Init, which iterates the map items.
        /// </summary>
        public override void SetMapItems(Dictionary<int, MapItem> mapItems)
		{
			_mapItems = mapItems;
		}

        public override void SetUnits(Dictionary<int, UnitView> units)
        {
            // Kept unfiltered; Init looks the target unit up here by id.
            _defenders = units;
        }

        public override void Init(State state, Array args, Action def)
        {
            base.Init(state, args, def);
            var defenderId = -1;
            var isDefenderUnit = true;
            if (args != null && args.length > 0)
            {
                // A failed parse overwrites the -1 default with 0. Likewise, a failed bool parse
                // below sets the flag to false.
                int.TryParse(args[0].ToString(), out defenderId);
            }

            if (args != null && args.length > 1)
            {
                bool.TryParse(args[1].ToString(), out isDefenderUnit);
            }

            var defenderPos = transform.position;
            var size = 1;

            foreach (var mapItemView in _mapItems)
            {
                // Null and destroyed map items (health at or below 0) are skipped.
                if (mapItemView.Value == null || mapItemView.Value.Health <= 0)
                    continue;
                var mapItemPos = mapItemView.Value.transform.localPosition;
                if (mapItemView.Value.Definition == null)
                {
                    // A live item without a definition ends the whole search, so the size stays 1
                    // and the position is not snapped.
                    break;
                }
                var mapItemSize = mapItemView.Value.Definition.getRealSize();
                // The footprint runs from the item's local position to position + size on x and z,
                // bounds included. For example, an item at (10, 0, 20) of size 3 contains (11, 0,
                // 22), giving size 3 and a centre of (11.5, 0, 21.5).
                if (defenderPos.x >= mapItemPos.x && defenderPos.z >= mapItemPos.z &&
                    defenderPos.x <= mapItemPos.x + mapItemSize && defenderPos.z <= mapItemPos.z + mapItemSize)
                {
                    size = mapItemSize;
                    defenderPos = mapItemPos + new Vector3(size / 2f, 0, size / 2f);
                    break;
                }
            }
            SetSize(size);
            // Saved before AttachMarker can change it, so SetDefaultParent can restore it.
            _defaultParent = transform.parent;

            if (isDefenderUnit)
            {
                transform.position = defenderPos;
            }
            else
            {
                // An unknown id or a null unit leaves the flare unattached at its original
                // position.
                if (_defenders.ContainsKey(defenderId))
                {
                    var unit = _defenders[defenderId];
                    if (unit != null)
                    {
                        unit.AttachMarker(this);
                    }
                }
            }
        }

        /// <summary>
        /// Throws for sizes of 0 or below. Larger sizes are clamped to the biggest visual with a
        /// warning; for example, size 4 with three visuals activates only the third.
        /// </summary>
        private void SetSize(int size)
        {
            if (size <= 0)
            {
                throw new System.IndexOutOfRangeException("size <= 0");
            }
            if (size > _effects.Length)
            {
                Tracer.LogWarning("No such size found for effect: " + size + ", using the largest one", TagType.BattleVisualization);
                size = _effects.Length;
            }
            _size = size;
            for (int i = 0; i < _effects.Length; i++)
            {
                _effects[i].gameObject.SetActive(i == size - 1);
            }
        }

        protected override void OnEffectStopped()
        {
            // Does not call the base hook.
            SetDefaultParent();
        }

        protected override void OnEffectStarted()
        {
            // Replaces the base hook without calling it, and plays the StartAfferDelay sound.
            PlaySound(SoundType.StartAfferDelay);   
        }

        public void SetDefaultParent()
        {
            if (transform.parent != _defaultParent)
            {
                transform.SetParent(_defaultParent);
            }
            // eulerAngles is the world rotation, so the flare is left unrotated whatever its
            // parent.
            transform.eulerAngles = Vector3.zero;
        }

        /// <summary>
        /// Replaces the base Update without calling it. The visual receives 1 - Progress, so a
        /// progress of 0.25 sets _Progress to 0.75, and nothing changes while Progress is 0 or
        /// below.
        /// </summary>
        protected override void Update()
        {
            var progress = Progress;
            if (progress > 0)
            {
                _effects[_size - 1].SetProgress( 1 - progress );
            }
        }
    }
}
