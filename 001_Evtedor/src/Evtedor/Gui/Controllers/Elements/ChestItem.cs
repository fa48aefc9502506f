/*
 * Fills a chest entry with a localised name and description, a count and an icon that loads
 * asynchronously, and raises OpenClicked when OpenChest is called.
 */
using System;
using Elravan;
using Elravan.Locale;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class ChestItem : MarketElementBase
	{
		[SerializeField]
		private Text _name;

		[SerializeField]
		private Text _desc;

		[SerializeField]
		private Image _icon;

		[SerializeField]
		private Counter _counter;

		public event Action OpenClicked;

		public void Init(lanvetor.evtedor.defData.ChestDef chest, int count)
		{
			// The icon stays hidden until OnLoaded assigns the loaded sprite, so no empty or stale
			// image shows meanwhile.
			_icon.enabled = false;
			ResourceStorage.Instance.Get<Sprite>(chest.icon).GetAsset(OnLoaded);
			_counter.SetValue(count);
			_name.text = Locale.TryGet(chest.name);
			_desc.text = Locale.TryGet(chest.desc);
		}

		private void OnLoaded(Sprite sprite)
		{
			_icon.sprite = sprite;
			_icon.SetNativeSize();
			_icon.enabled = true;
		}

		public void OpenChest()
		{
			if (this.OpenClicked != null)
			{
				this.OpenClicked();
			}
		}

		private void OnDestroy()
		{
			// Drops every subscriber when the object is destroyed, so handlers do not outlive the
			// element.
			this.OpenClicked = null;
		}
	}
}
