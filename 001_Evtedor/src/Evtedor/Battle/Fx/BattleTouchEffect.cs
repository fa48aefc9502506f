/*
 * Shows a touch marker that stops itself after a fixed 2 seconds. It also shows an optional boost
 * ring scaled from a radius passed as the first argument.
 */
using System.Collections;
using UnityEngine;

namespace Evtedor.Battle.Fx {
	class BattleTouchEffect : BattleEffect {
		#region SerializedFields
		[SerializeField]
		private Transform _boostEffect;
		#endregion

		#region Fields
		private const float _effectDuration = 2.0f;
		#endregion

		#region Conctruct
		#endregion

		#region Interface
		#endregion

		#region Implementation
		#endregion

		#region BaseInterface
		public override void Init(evtedor.battle.State state, haxe.root.Array args, evtedor.battle.actions.Action def) {
			base.Init(state, args, def);
			var radius = new float?();
			if (args != null && args.length > 0) {
				// The as cast yields null unless the argument is a boxed float, and a null radius
				// hides the ring.
				radius = args[0] as float?;
			}
			SetBoostRadius(radius);
		}

		public override void StartEffect() {
			base.StartEffect();
			gameObject.SetActive(true);
			// The marker deactivates after the fixed duration without any outside call.
			StartCoroutine(OnEffectOver(_effectDuration));
		}

		public override void StopEffect() {
			base.StopEffect();
			gameObject.SetActive(false);
		}

		#endregion

		void SetBoostRadius(float? radius) {
			if (_boostEffect == null) {
				return;
			}

			if (radius == null || (radius != null && radius <= 0)) {
				_boostEffect.gameObject.SetActive(false);
			} else {
				_boostEffect.gameObject.SetActive(true);
				// The scale is the diameter, so a radius of 3 gives a scale of 6.
				_boostEffect.transform.localScale = 2.0f * Vector3.one * radius.Value;
			}
		}

		private IEnumerator OnEffectOver(float delay) {
			yield return new WaitForSeconds(delay);
			StopEffect();
		}
    }
}
