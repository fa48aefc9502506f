/*
 * Shows one resource icon with a progress bar whose capacity and value are set separately.
 */
using Evtedor.Gui.Carousel;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class ResourceProgressElement : MonoBehaviour
	{
		[SerializeField]
		private Image _image;

		[SerializeField]
		private Text _value;

		[SerializeField]
		private ResourceProgresBar _progress;


		public void Init(Sprite sprite)
		{
			_image.sprite = sprite;
		}


		public void SetCapacity(long maxValue)
		{
            // A capacity of zero or less is ignored, so the bar keeps its previous capacity.
            if (maxValue <= 0)
            {
                return;
            }
			_progress.SetCapacity(maxValue);
		}

		public void SetValue(int value, bool animated)
		{
			// The second argument is the inverse of animated, so animated true passes false.
			_progress.SetValue(value, !animated);
		}
    }
}
