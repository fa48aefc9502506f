/*
 * A tab-style button that swaps its sprite, image size, text color and outline color between
 * selected and deselected looks, and raises Select when it becomes selected. Clicking only sets
 * Selected to true, so it is cleared only by assigning the property.
 */
using System;
using Evtedor.Gui;
using UnityEngine;
using UnityEngine.UI;

public class TopButton : MonoBehaviour, ISelectable
{
	[SerializeField]
	private Button _button;

	[SerializeField]
	private Text _text;

	[SerializeField]
	private Outline _outline;

	[SerializeField]
	private Image _image;

	[SerializeField]
	private Sprite _selectedSprite;

	[SerializeField]
	private Sprite _deselectedSprite;

	[SerializeField]
	private Color _selectedTextColor;

	[SerializeField]
	private Color _deselectedTextColor;

	[SerializeField]
	private Color _selectedOutlineColor;

	[SerializeField]
	private Color _deselectedOutlineColor;

	[SerializeField]
	private Vector2 _selectedSize;

	[SerializeField]
	private Vector2 _deselectedSize;

	private bool _selected;

	public bool Selected
	{
		get
		{
			return _selected;
		}
		set
		{
			// Assigning the current value does nothing and fires no event, so repeated clicks on a
			// selected button don't raise Select again.
			if (_selected == value)
			{
				return;
			}
			_selected = value;
			Vector2 vector = ((!_selected) ? _deselectedSize : _selectedSize);
			RectTransform rectTransform = _image.transform as RectTransform;
			// The size is applied to the image's rect, not the button's.
			rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, vector.x);
			rectTransform.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, vector.y);
			_image.sprite = ((!_selected) ? _deselectedSprite : _selectedSprite);
			_text.color = ((!_selected) ? _deselectedTextColor : _selectedTextColor);
			if (_outline != null)
			{
				// The outline is optional and is skipped when not assigned.
				_outline.effectColor = ((!_selected) ? _deselectedOutlineColor : _selectedOutlineColor);
			}
			if (_selected && this.Select != null)
			{
				this.Select(this);
			}
		}
	}

	public event Action<ISelectable> Select;

	public void SetText(string text)
	{
		_text.text = text;
	}

	public void OnClicked()
	{
		Selected = true;
	}
}
