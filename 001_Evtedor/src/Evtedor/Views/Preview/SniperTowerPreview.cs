/*
 * Preview for ranged defence items. While selected it shows a ring from the model's minimum to
 * maximum range, but only for defence models. After the map object is initialised it looks once
 * for a DefenseMapItem child. It initialises that child with the model's state id and sets its
 * deploy edges from the location view.
 */
using Evtedor.Battle;
using Evtedor.Battle.View;
using Evtedor.Fx;
using Evtedor.Models;

namespace Evtedor.Views.Preview
{
	public class SniperTowerPreview : MapItemPreview<IMapItemModel>
	{
        private DefenseMapItem _battleView;

        public override void SwitchState(bool clear = false)
		{
			base.SwitchState(clear);

            if (_model is IDefenseModel)
            {
                if (IsThisSelected)
                {
                    CreateEffect(EffectType.DamageZone, OnRangeEffectCreated);
                }
                else
                {
                    DestroyEffect(EffectType.DamageZone);
                }
            }
		}
        
        private void OnRangeEffectCreated(UnityEngine.GameObject effectObject)
        {
            var effect = effectObject.GetComponent<CircleRange>();

            var defense = _model as IDefenseModel;
            if (defense != null)
            {
                effect.SetRange(defense.MinRange, defense.MaxRange);
            }
        }

        protected override void OnMapObjectInited()
        {
            base.OnMapObjectInited();

            // A missing child leaves the field null, so the lookup is retried on the next init.
            if (_battleView == null)
            {
                _battleView = GetComponentInChildren<DefenseMapItem>();
                if (_battleView != null)
                {
                    // Only the count 1 and the model's state id are filled; the other arguments
                    // are null or false.
                    _battleView.Init(null, null, null, 1, _model.State.stateId, false);
                    _battleView.SetDeployEdges(_dataCenter.LocationView.LeftDeployEdge, _dataCenter.LocationView.RightDeployEdge);
                }
            }
        }
    }
}
