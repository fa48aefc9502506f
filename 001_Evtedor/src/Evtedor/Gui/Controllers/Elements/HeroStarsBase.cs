/*
 * Shared contract for star displays: Init builds the stars for a value, Clear removes them.
 */
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
	public abstract class HeroStarsBase : MonoBehaviour
	{
		public abstract void Init(int value, TextAnchor alignment = TextAnchor.MiddleCenter, Vector2? starImageSize = null);

		public abstract void Clear();
	}
}
