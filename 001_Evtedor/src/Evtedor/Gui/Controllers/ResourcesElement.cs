/*
 * Builds one row per resource of a PlayerResources, each with an icon from the sprite map and a
 * grouped number.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Evtedor.Models;

namespace Evtedor.Gui.Controllers
{
	public class ResourcesElement : MonoBehaviour
	{
		[SerializeField]
		private GameObject _resourcePrefab;

		[SerializeField]
		private GameObject _resourceContainer;

		[SerializeField]
		private SpritesMap _spritesMap;

		private List<ResourceElement> _resoucesList;


		public void Init(PlayerResources resources)
		{
			// Calling Init again destroys the rows it made before, so rows do not pile up.
			if (_resoucesList != null)
			{
				foreach (var resourcesElement in _resoucesList)
				{
					UnityEngine.Object.Destroy(resourcesElement.gameObject);
				}

				_resoucesList.Clear();
				_resoucesList = null;
			}

			_resoucesList = new List<ResourceElement>();
			// Rows follow the order from GetDataSorted, and each value is formatted with
			// Formatter.SplitNumber.
			foreach (var pair in resources.GetDataSorted())
			{
				var resourceElement = _resourcePrefab.InstantiateInParent<ResourceElement>(_resourceContainer, false);
				resourceElement.Init(_spritesMap.GetSprite(pair.Key), Formatter.SplitNumber(pair.Value));

				_resoucesList.Add(resourceElement);
			}
		}
	}
}
