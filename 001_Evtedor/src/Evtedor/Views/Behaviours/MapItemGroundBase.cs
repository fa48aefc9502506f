/*
 * Shows or hides the serialized marker object placed on a map item's ground.
 */
namespace Evtedor.Views.Behaviours
{
	using UnityEngine;

	public class MapItemGroundBase : MonoBehaviour
	{
		[SerializeField] private GameObject _upgradableMarker;
	
		public void SetUpgradableMarkerVisible(bool visible)
		{
			_upgradableMarker.SetActive(visible);
		}
	}
}
