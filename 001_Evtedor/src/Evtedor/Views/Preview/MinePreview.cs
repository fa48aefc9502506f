/*
 * Mine preview that shows a damage-zone ring from the model's minimum to maximum range while
 * selected and removes it when deselected.
 */
using Evtedor.Battle.View;
using Evtedor.Fx;
using Evtedor.Models;

namespace Evtedor.Views.Preview
{
    public class MinePreview : MapItemPreview<IMapItemModel>
    {
        private SniperTower _battleView;

        public override void SwitchState(bool clear = false)
        {
            base.SwitchState(clear);

            if (IsThisSelected)
            {
                CreateEffect(EffectType.DamageZone, OnRangeEffectCreated);
            }
            else
            {
                DestroyEffect(EffectType.DamageZone);
            }
        }
        
        private void OnRangeEffectCreated(UnityEngine.GameObject effectObject)
        {
            var effect = effectObject.GetComponent<CircleRange>();

            // A model that is not a defence model leaves the ring unsized.
            var defense = _model as IDefenseModel;
            if (defense != null)
            {
                effect.SetRange(defense.MinRange, defense.MaxRange);
            }
        }
	}
}
