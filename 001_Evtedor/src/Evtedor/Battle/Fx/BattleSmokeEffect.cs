/*
 * A timed smoke effect whose definition falls back to the "smoke" action. After base setup it
 * sizes its bounds cube from the definition's range.
 */
namespace Evtedor.Battle.Fx
{
    public class BattleSmokeEffect : BattleTimeEffect
    {
        [UnityEngine.SerializeField]
        private CustomBound _bounds;

        protected override string DefId
        {
            get { return "smoke"; }
        }

        public override void Init(evtedor.battle.State state, haxe.root.Array args, evtedor.battle.actions.Action def)
        {
            base.Init(state, args, def);

            // The range is divided by 100, so a range of 250 gives a cube 2.5 units on each side.
            float r = (float)Def.getRealRange() / 100f;
            _bounds.m_bounds.size = UnityEngine.Vector3.one * r;
        }
    }
}
