/*
 * Stretches the heal ray along x to the given length and scales the heal range by the inverse. A
 * length of 4 gives a ray x-scale of 4 and a range scale of 0.25.
 */
using Elravan.Log;

using UnityEngine;

namespace Evtedor.Battle.Fx {
	public class NurseHealEffect : MonoBehaviour {
		#region SerializedFields
		[SerializeField]
		private Transform _healRay;
		[SerializeField]
		private Transform _healRange;
		#endregion

		#region Fields
		#endregion

		#region Conctruct
		#endregion

		#region Interface
		#endregion

		#region Implementation
		#endregion

		public void SetLength(float length) {
			// Zero is rejected along with negatives, which avoids dividing by zero below, and only
			// a warning is logged.
			if (length > 0) {
				if (_healRay != null) {
					_healRay.localScale = new Vector3(length, 1, 1);
				}
				if (_healRange != null) {
					_healRange.localScale = Vector3.one / length;
				}
			} else {
				Tracer.LogWarning("Отрицательная длина healRay, length = " + length, TagType.BATTLE);
			}
		}
    }
}
