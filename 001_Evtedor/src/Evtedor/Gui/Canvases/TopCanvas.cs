/*
 * Records itself as the static Instance on Awake. Hide deactivates that instance's GameObject and
 * does nothing if no instance has woken.
 */
using UnityEngine;

namespace Evtedor.Gui.Canvases
{
	public class TopCanvas : CanvasBase
	{
		public static TopCanvas Instance { get; private set; }

		protected override void Awake()
		{
			base.Awake();
			Instance = this;
		}

		public static void Hide()
		{
			if (Instance != null) {
				Instance.gameObject.SetActive (false);
			}
		}
	}
}
