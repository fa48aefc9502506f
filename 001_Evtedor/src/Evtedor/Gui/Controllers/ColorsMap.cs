/*
 * Maps string ids to colours through an inspector-serialized array, looked up by linear search.
 */
using System;
using Elravan.Log;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;
using Elravan.Utils;

namespace Evtedor.Gui.Controllers
{
	[Serializable]
	public class ColorData
	{
		public string Id;
		public Color Color;
	}

	[Serializable]
	public class ColorsMap
	{
		[SerializeField]
		private ColorData[] _colorsMap;

		[HideInInspector]
		[SerializeField]
		private bool _foldout;

		/// <summary>
		/// The first entry with a matching id wins; a missing id logs a warning and returns
		/// defaultColor, or white if none is given.
		/// </summary>
		public Color GetColor(string id, Color? defaultColor = null)
		{
			ColorData[] colorsMap = _colorsMap;
			foreach (ColorData colorData in colorsMap)
			{
				if (colorData.Id == id)
				{
					return colorData.Color;
				}
			}
			Tracer.LogWarning("No color with key: " + id, TagType.Loc);
			return (!defaultColor.HasValue) ? Color.white : defaultColor.Value;
		}

		/// <summary>
		/// The indexer never passes a default, so a missing key gives white.
		/// </summary>
		public Color this[string key]
		{
			get
			{
				return GetColor(key);
			}
		}
	}
}
