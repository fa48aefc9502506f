/*
 * Makes every BattleDeployEffect found under this object's parent start retreating. Init gathers
 * them and StartEffect triggers each one once.
 */
using evtedor.battle.actions;

namespace Evtedor.Battle.Fx
{
    public class BattleStartRetreatEffect : BattleEffect
    {
        #region Prifate

        private BattleDeployEffect[] _effects;

        #endregion
        #region Public

        #endregion
        #region Base Interface

        public override void Init(evtedor.battle.State state, haxe.root.Array args, Action def)
        {
            // Without the includeInactive flag, Unity only returns components on active objects.
            _effects = transform.parent.GetComponentsInChildren<BattleDeployEffect>();
        }

        public override void StartEffect()
        {
            base.StartEffect();
            if (_effects != null)
            {
                foreach (BattleDeployEffect effect in _effects)
                {
                    effect.StartRetreat();
                }

                // Clearing the array makes a second StartEffect do nothing.
                _effects = null;
            }
        }

        #endregion
        #region Implimentation

        #endregion
    }
}
