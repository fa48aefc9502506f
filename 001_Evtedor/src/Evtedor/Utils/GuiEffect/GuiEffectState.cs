/*
 * Stacks visual effects on a Graphic by owner token and resolves them after each change. The
 * newest entry with a material sets the material, and the newest with a color sets the color. When
 * no entry of a kind is left, the graphic goes back to its own value, captured at the first Add.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Utils.GuiEffect
{
	/// <summary>
	/// The effects on one graphic, in the order put on, with the graphic's own material and color
	/// to restore once none is left.
	/// </summary>
	public class GuiEffectState : MonoBehaviour
	{
		private class Entry
		{
			public object Token;
			public Material Material;
			public Color? Color;
		}

		private readonly List<Entry> _entries = new List<Entry>();
		private Graphic _graphic;
		private Material _originalMaterial;
		private Color _originalColor;

		public void SetOriginalColor(Color color)
		{
			_originalColor = color;
			Apply();
		}

		public void Add(object token, Material material, Color? color)
		{
			if (_graphic == null)
			{
				_graphic = GetComponent<Graphic>();
				_originalMaterial = _graphic.material;
				_originalColor = _graphic.color;
			}
			// A token holds at most one entry with a material and one without. Adding again
			// replaces that entry and moves it to the top of the stack.
			_entries.RemoveAll(e => e.Token == token && (e.Material != null) == (material != null));
			_entries.Add(new Entry { Token = token, Material = material, Color = color });
			Apply();
		}

		public void Remove(object token)
		{
			// Apply runs only when something was removed.
			if (_entries.RemoveAll(e => e.Token == token) > 0)
				Apply();
		}

		private void Apply()
		{
			// Before the first Add there is no graphic, so SetOriginalColor only stores the color.
			if (_graphic == null)
				return;
			var material = _entries.FindLast(e => e.Material != null);
			var color = _entries.FindLast(e => e.Color != null);
			_graphic.material = material != null ? material.Material : _originalMaterial;
			_graphic.color = color != null ? color.Color.Value : _originalColor;
		}
	}
}
