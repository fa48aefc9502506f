/*
 * A battle action button that shows an energy cost and an icon, can be selected, and switches all
 * of its child images between normal, desaturated and pulsing materials. Init must run first,
 * because it collects the images and prepares the per-button pulsing materials that the Selected
 * and Enable setters later apply.
 */
using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using Evtedor.Gui;
using Evtedor.Tutorial;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class BattleActionButton : MonoBehaviour, ISelectable
	{
		[SerializeField] private Text _energy;
		[SerializeField] private Image _icon;
		[SerializeField] private Image _selectionImage;
		[SerializeField] private Material _pulsingMaterial;
		[SerializeField] private Material _pulsingDesaturateMaterial;
		[SerializeField] private Material _desaturateMaterial;
		[SerializeField] private Color _normalColor;
		[SerializeField] private Color _selectedColor;
		[SerializeField] private Color _desaturateColor;
		[SerializeField] private Color _selectedDesaturateColor;
		[SerializeField] private float _pulsingSpeed = 100f;

		private Image[] _allImages;
		private SpecialButton _button;
		private bool _selected;
		private bool _enable;
		private Color _prevColor;

		public event Action<ISelectable> Select;
		public SpecialButton Button 
		{
			get
			{
				_button = _button ?? GetComponent<SpecialButton>();
				return _button;
			}
		}

		public void Init(int energyCost, Sprite sprite)
		{
			_energy.text = energyCost.ToString();
			_icon.sprite = sprite;
			_allImages = GetComponentsInChildren<Image>();

			InitializePulsingMaterial(ref _pulsingMaterial, _normalColor, _selectedColor, _pulsingSpeed);
			InitializePulsingMaterial(ref _pulsingDesaturateMaterial, _desaturateColor, _selectedDesaturateColor, _pulsingSpeed);
			UpdateImageMaterials();
		}

		/// <summary>
		/// Instantiate makes a per-button copy, so setting the pulse speed and colours leaves the
		/// serialized material of other buttons untouched; through ref the field then points at the
		/// copy.
		/// </summary>
		private void InitializePulsingMaterial(ref Material material, Color color1, Color color2, float speed)
		{
			var name = material.name + "-COPY";
			material = Instantiate(material);
			material.name = name;
			material.SetFloat("_PulseSpeed", speed);
			material.SetColor("_Color1", color1);
			material.SetColor("_Color2", color2);
		}
		
		public void SetCost(int cost)
		{
			_energy.text = cost.ToString();
		}

		public bool Selected
		{
			get { return _selected; }
			set
			{
				var prevSelected = _selected;
				_selected = value;
				_selectionImage.gameObject.SetActive(_selected);
				UpdateImageMaterials();
				// Select is raised only on a change from unselected to selected; setting true
				// twice raises it once.
				if (!prevSelected && _selected && Select != null)
				{
					Select(this);
				}
			}
		}

		private void UpdateImageMaterials()
		{
			// Selection chooses pulsing or normal, and Enable chooses colour or desaturated;
			// enabled and unselected gives null, which leaves the Image on its default material.
			var material = _selected ? PulsingMaterial : NormalMaterial;
			foreach (var image in _allImages)
			{
				image.material = material;
			}
		}

		private Material PulsingMaterial
		{
			get { return _enable ? _pulsingMaterial : _pulsingDesaturateMaterial; }
		}

		private Material NormalMaterial
		{
			get { return _enable ? null : _desaturateMaterial; }
		}

		public bool Enable
		{
			get { return _enable; }
			set
			{
				// _enable starts false, so the images stay desaturated until Enable is first set
				// to true.
				if (_enable != value) 
				{
					_enable = value;
					UpdateImageMaterials();
				}
			}
		}

		public void OnClicked()
		{
			Selected = true;
		}

		private void OnDestroy()
		{
			// Clearing the event drops every subscriber, so handlers no longer reference this
			// button after it is destroyed.
			Select = null;
		}

		
	}
}
