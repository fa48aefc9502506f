/*
 * Artillery damage effect whose InitDamageEffect scales _scaleParent uniformly by _boostScale when
 * the first argument is true, otherwise by 1; with 1.5 that gives (1.5, 1.5, 1.5).
 */
using UnityEngine;
using Evtedor.Battle.Fx;
using haxe.root;

namespace Evtedor.Battle
{
    public class BattleEffectArtillery : BattleEffectMesh, IDamageBattleEffect
    {
        [SerializeField]
        private Transform _scaleParent;
        [SerializeField]
        private float _boostScale = 1.0f;

        public void InitDamageEffect(Array args)
        {
            float scale = 1.0f;
            if (args != null && args.length >= 1 && (bool)args[0])
            {
                scale = _boostScale;
            }

            _scaleParent.localScale = new Vector3(scale, scale, scale);
        }
    }
}
