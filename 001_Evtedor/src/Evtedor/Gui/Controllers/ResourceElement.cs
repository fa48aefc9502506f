/*
 * Displays one resource as an icon and a text label, both set in a single Init call.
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
	public class ResourceElement : MonoBehaviour
	{
		[SerializeField]
		private Image _image;

		[SerializeField]
		private Text _text;


		public void Init(Sprite sprite, string text)
		{
			_image.sprite = sprite;
			_text.text = text;
		}
    }
}
