/*
 * Shows a tooltip with an optional header and description and a freshly built button for each
 * ButtonCallbackEntry. Every Init destroys the buttons from the previous call before creating new
 * ones from the prefab.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Evtedor.Clans.Data;
using Evtedor.Gui.Data;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanMemberTooltip : MonoBehaviour
	{
		[SerializeField] private GameObject _buttonPrefab;
		[SerializeField] private Text _header;
		[SerializeField] private Text _description;
		[SerializeField] private SpritesMap _spritesMap;

		private List<GameObject> _buttons = new List<GameObject>();

		public void Init(string header, string description, List<ButtonCallbackEntry> datas)
		{
			foreach (var b in _buttons)
			{
				Destroy(b);
			}
			_buttons.Clear();
			// An empty header or description only skips the update and does not hide the object,
			// so text from an earlier call stays visible.
			if (!string.IsNullOrEmpty(header))
			{
				_header.gameObject.SetActive(true);
				_header.text = header;
			}
			if (!string.IsNullOrEmpty(description))
			{
				_description.gameObject.SetActive(true);
				_description.text = description;
			}
			foreach (var data in datas)
			{
				var b = _buttonPrefab.InstantiateInParent(transform, false);
				_buttons.Add(b);

				var button = b.GetComponentInChildren<Button>();
				var buttonText = b.GetComponentInChildren<Text>();
				
				// Without a back image name the prefab's sprite is kept, but its color is always
				// replaced.
				if (!String.IsNullOrEmpty(data.BackImage))
					button.image.sprite = _spritesMap.GetSprite(data.BackImage);
				button.image.color = data.BackColor;
				if (data.Desaturate)
				{
					button.gameObject.Desaturate(this); 
				}
			   
				button.onClick.AddListener(data.Action);
				buttonText.text = data.Text;
			}
		}
	}
}
