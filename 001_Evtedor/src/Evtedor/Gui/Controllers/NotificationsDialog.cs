/*
 * Shows the push notification prompt with an uppercased title, one localized text per slot keyed
 * for the headquarters or chest case, and an icon; confirming runs the stored callback, saves
 * enableNotifications and closes the dialog.
 */
using System;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor;
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/NotificationsDialog")]
	public class NotificationsDialog : GuiController
	{
		[SerializeField]
		private Text _title;

		[SerializeField]
		private Text[] _texts;

		[SerializeField]
		private Image _image;

		Action _cb;

		public void Init(bool forHeadquater, Action yesCallback)
		{
			_cb = yesCallback;

			_title.text = Locale.TryGet("push_notifications").ToUpperInvariant();

			for (int i = 0; i < _texts.Length; i++)
			{
				// Example: the second slot with forHeadquater reads
				// push_notifications_text2_headquater.
				var key = "push_notifications_text" + (i + 1) + (forHeadquater ? "_headquater" : "_chest");
				_texts[i].text = Locale.TryGet(key);
			}

			_image.sprite = ResourceStorage.Instance.Get<Sprite>("notifications_icon").Asset;
		}

		public void OnYesClicked()
		{
			if (_cb != null)
				_cb();
			PlayerPrefsExtended.SetBool("enableNotifications", true);
			Close();
		}
	}
}
