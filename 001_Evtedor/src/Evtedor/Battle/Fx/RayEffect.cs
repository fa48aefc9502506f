/*
 * Sets the ray's z scale to the requested length and keeps its x and y. A non-positive length only
 * logs a warning.
 */
using Elravan.Log;

using UnityEngine;

namespace Evtedor.Battle.Fx {
	public class RayEffect : MonoBehaviour {
		#region SerializedFields
		[SerializeField]
		private Transform _ray;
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
			if (length > 0) {
				if (_ray != null) {
					_ray.localScale = new Vector3(_ray.localScale.x, _ray.localScale.y, length);
				}
			} else {
				Tracer.LogWarning("Отрицательная длина ray, length = " + length, TagType.BATTLE);
			}
		}
    }
}
