/*
 * Shows one language entry in a language picker. Init stores the locale, writes its native name,
 * loads its icon asynchronously and applies the selected style, and OnLanguageButton passes the
 * stored locale to every OnSelectLanguage subscriber.
 */
using System;
using Elravan.Common.Resources;
using Evtedor.Locales;
using Elravan.Locale;
using Elravan.Resources;
using Elravan.Log;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class LanguageItem : MonoBehaviour
	{
		[SerializeField]
		private Image _languageIcon;
		[SerializeField]
		private Sprite _selectedFrameSprite;
		[SerializeField]
		private Text _languageName;

		[SerializeField]
		private Color _selectedFontColor = Color.white;
		[SerializeField]
		private Color _selectedFontOutlineColor = new Color (202.0f/255.0f, 100.0f/255.0f, 0.0f/255.0f);

		private LocaleInfo _info;

		public event Action<LocaleInfo> OnSelectLanguage;

		public void OnDestroy()
		{
			OnSelectLanguage = null;
		}

		public void Init(LocaleInfo info, bool selected)
		{
			if (info == null)
			{
				throw new ArgumentNullException("info");
			}

			_info = info;
			// Names of right-to-left locales go through ArabicSupportFixer before display; other
			// names are shown as stored.
			_languageName.text = info.RTL ? (new ArabicSupportFixer()).Fix(info.Native) : info.Native;

			// The icon key is "Icon" plus the locale name, so a locale named "En" loads "IconEn";
			// the sprite is set only when the asset callback runs.
			IResource<Sprite> resource = ResourceStorage.Instance.Get<Sprite>("Icon" + _info.Name);
			resource.GetAsset((icon) =>
				{
					_languageIcon.sprite = icon;
				});

			if (selected)
			{
				GetComponent<Button>().image.sprite = _selectedFrameSprite;
				_languageName.color = _selectedFontColor;
				Tracer.Log(_selectedFontOutlineColor, TagType.GUI);
			}
		}

		public void OnLanguageButton()
		{
			if (OnSelectLanguage != null)
			{
				OnSelectLanguage(_info);
			}
		}
	}
}
