/*
 * Sets itself as the static Instance on Awake, so the last one to wake wins. On Start it passes
 * its RectTransform to DeviceSafeAreaProvider.ResizeRectBySafeArea. It reads the reference
 * resolution from a CanvasScaler, which it fetches once into _canvasScaler.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Canvases
{
	public class StaticCanvas : CanvasBase
	{
		public static StaticCanvas Instance;

		protected override void Awake()
		{
			base.Awake();
			Instance = this;
		}

		public Vector2 ReferenceResolution
		{
			get
			{
				if (_canvasScaler == null)
				{
					_canvasScaler = GetComponent<CanvasScaler>();
				}
				return _canvasScaler.referenceResolution;
			}
		}

		protected override void Start()
		{
			base.Start();

			DeviceSafeAreaProvider.ResizeRectBySafeArea(GetComponent<RectTransform>(), true);
		}
	}
}
