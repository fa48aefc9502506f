/*
 * Holds the inspector-set prefabs, a material and the button sprites for the location map item UI.
 * Awake turns the sprite list into a lookup by button type. The menu prefab is chosen by how many
 * buttons are shown.
 */
namespace Evtedor.Views.Behaviours
{
	using System.Collections.Generic;
	using UnityEngine;
	
	
	public class LocationMapItemSettings : CommonMapItemSettings
	{
		[SerializeField] private GameObject _progressBarPrefab;
		[SerializeField] private GameObject _healthBarPrefab;
		[SerializeField] private GameObject _labelsPrefab;
		[SerializeField] private GameObject _tooltipPrefab;
		[SerializeField] private GameObject _userNamePrefab;
		[SerializeField] private Material _boostedMaterial;
		[SerializeField] private GameObject[] _menuPrefabs;
		[SerializeField] private GameObject _infoBubblePrefab;
		[SerializeField] private GameObject _lifetimePrefab;
		[SerializeField] private CanvasSpriteEntry[] _sprites;
		private Dictionary<CanvasButtonType, Sprite> _spritesDictionary;
		
		public GameObject InfoBubblePrefab
		{
			get { return _infoBubblePrefab; }
		}
		
		public GameObject ProgressBarPrefab
		{
			get { return _progressBarPrefab; }
		}

		public GameObject HealthBarPrefab
		{
			get { return _healthBarPrefab; }
		}

		public GameObject UserNamePrefab
		{
			get { return _userNamePrefab; }
		}
	
		public GameObject LabelsPrefab
		{
			get { return _labelsPrefab; }
		}
	
		public GameObject TooltipPrefab
		{
			get { return _tooltipPrefab; }
		}

		public GameObject LifeTimeTimerPrefab
		{
			get { return _lifetimePrefab; }
		}

		public Material BoostedMaterial
		{
			get { return _boostedMaterial; }
		}
	
		/// <summary>
		/// Keeps the first sprite for each button type; later duplicates in the list are ignored.
		/// </summary>
		private void Awake()
		{
			_spritesDictionary = new Dictionary<CanvasButtonType, Sprite>();
			foreach (var spriteEntry in _sprites)
			{
				if (!_spritesDictionary.ContainsKey(spriteEntry.Type))
				{
					_spritesDictionary.Add(spriteEntry.Type, spriteEntry.Sprite);
				}
			}
		}

		/// <summary>
		/// Returns null for a type with no sprite, and also before Awake has run.
		/// </summary>
		public Sprite GetSprite(CanvasButtonType buttonType)
		{
			if (_spritesDictionary != null && _spritesDictionary.ContainsKey(buttonType))
			{
				return _spritesDictionary[buttonType];
			}
			return null;
		}
		
		/// <summary>
		/// Indexed by button count minus one, so three buttons use element 2. A count above the
		/// array length gives null, and callers must pass at least one.
		/// </summary>
		public GameObject GetMenuPrefab(int buttonsNumber)
		{
			if (_menuPrefabs.Length < buttonsNumber)
				return null;
			return _menuPrefabs[buttonsNumber - 1];
		}
	}
}
