/*
 * Plays a paratrooper's landing. Start begins the parachute animation and a coroutine that
 * detaches the parachute from the unit once the landing clip's length has passed. When the
 * parachute animation reports done, the handler unsubscribes, destroys the parachute and clears
 * the reference.
 */
using System.Collections;
using Evtedor.Views.Behaviours;
using UnityEngine;
using Evtedor.Battle.Visualization;

namespace Evtedor.Battle.View
{
	public class ParatrooperView : UnitView
	{
		[SerializeField]
		private UnityEngine.Animation _landingAnimation;
		[SerializeField]
        private EffectMeshAnimator _parachuteAnimator;

		private void Start()
		{
			this.StartCoroutine(OnLanded(this._landingAnimation.clip.length));
			this._parachuteAnimator.OnDone += new System.Action(this.OnParachuteAnimationDone);
			this._parachuteAnimator.BeginAnimation();
		}

		private IEnumerator OnLanded(float delay)
		{
			yield return new WaitForSeconds(delay);
			// The handler may already have destroyed and cleared the parachute by this time.
			if (this._parachuteAnimator != null && this._parachuteAnimator.gameObject != null)
			{
				this._parachuteAnimator.transform.SetParent(null);
			}
			yield break;
		}

		private void OnParachuteAnimationDone()
		{
			this._parachuteAnimator.OnDone -= new System.Action(this.OnParachuteAnimationDone);
			Object.Destroy(this._parachuteAnimator.gameObject);
			this._parachuteAnimator = null;
		}
	}
}
