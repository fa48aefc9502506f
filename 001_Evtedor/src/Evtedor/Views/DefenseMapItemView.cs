/*
 * Base view for defense items. While selected and not in the building state it shows a damage zone
 * sized to the model's minimum and maximum range, and it drops the zone when deselected. Once the
 * map object exists it initialises a child DefenseMapItem with the current state id and gives it
 * the location's left and right deploy edges.
 */
using Elravan.Log;

using Evtedor.Battle.View;
using Evtedor.Fx;
using Evtedor.Models;
using Evtedor.Views.Behaviours;
using Evtedor.Views.Common;
using UnityEngine.Events;


namespace Evtedor.Views
{
    public abstract class DefenseMapItemView<T> : MapItemView<T> where T : IMapItemModel, IDefenseModel
    {
        private DefenseMapItem _battleView;

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);
            if (IsThisSelected)
            {
                if (_model.State.stateId != "building")
                {
                    CreateEffect(EffectType.DamageZone, OnRangeEffectCreated);
                }
            }
            else
            {
                DestroyEffect(EffectType.DamageZone);
            }
        }

        private void OnRangeEffectCreated(UnityEngine.GameObject effectObject)
        {
            CircleRange range = effectObject.GetComponent<CircleRange>();
            range.SetRange(_model.MinRange, _model.MaxRange);
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();
            // The child lookup is cached, so later inits reuse the first one found.
            if (_battleView == null)
            {
                _battleView = _mapObject.GetComponentInChildren<DefenseMapItem>();
            }

            if (_battleView != null)
            {
                _battleView.Init(null, null, null, 1, _model.State.stateId, false);
                _battleView.SetDeployEdges(_dataCenter.LocationView.LeftDeployEdge,
                                           _dataCenter.LocationView.RightDeployEdge);
            }
        }
    }
}
