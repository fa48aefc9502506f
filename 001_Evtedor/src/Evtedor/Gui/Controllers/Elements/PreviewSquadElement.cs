/*
 * Shows a squad preview with a hero icon, a unit icon and a unit count, loaded through
 * ResourceStorage. Init decides whether any units are chosen and shows either the count or an
 * "empty" text. It releases the sprites from the previous call before loading new ones, and
 * OnDestroy releases whatever is still held. Subclasses can override SetUnitsCount to change which
 * fields change when the count changes, and Clicked is raised through OnClicked.
 */
using System;
using Elravan.Resources;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class PreviewSquadElement : MonoBehaviour
	{
		[SerializeField] private Image _heroIcon;
		[SerializeField] private Image _unitIcon;
		[SerializeField] protected Text _coundField;
		[SerializeField] protected Text _emptyUnitsText;
		[SerializeField] private GameObject _heroCooldownObject;
		[SerializeField] private Image _healthBar;

		/// <summary>
		/// Set by Init and read by SetEmptyField and SetCountField, so Init must set it before it
		/// calls SetUnitsCount.
		/// </summary>
		private bool _noChoosenUnits;
		/// <summary>
		/// These hold the Dispose of each loaded sprite resource so ReleaseIcons can free it later,
		/// and they stay null when no resource was loaded.
		/// </summary>
		private Action _releaseUnitIcon;
		private Action _releaseHeroIcon;

		public event Action Clicked;

		/// <summary>
		/// The default heroHealth of -1 hides the health bar, and any value above -1 shows the bar
		/// filled to that amount.
		/// </summary>
		public void Init(string heroIconId, string unitIconId, int count, bool heroOnCooldown, float heroHealth = -1f)
		{
			_noChoosenUnits = unitIconId == null || unitIconId == string.Empty;
			// In the carrier game state a count of 0 also counts as no units chosen, even when an
			// icon id is given.
			if (GameStateTools.IsCarrier(GameStateManager.GameState)) _noChoosenUnits |= count == 0;

			SetUnitsCount(count);

			// Resources loaded by an earlier Init are released here, before they are replaced, so
			// each call holds at most one unit sprite and one hero sprite.
			ReleaseIcons();

			if(!_noChoosenUnits)
			{
				var unitIcon = ResourceStorage.Instance.Get<Sprite>(unitIconId);
				if (unitIcon != null)
				{
					// The release action is stored only when the resource was found. A missing
					// resource leaves the unit icon as it was, and still hidden if it was hidden
					// before.
					_releaseUnitIcon = unitIcon.Dispose;
					OnSpriteLoaded(unitIcon.Asset, _unitIcon);
					_unitIcon.gameObject.SetActive(true);
				}
			}
			else
			{
				_unitIcon.gameObject.SetActive(false);
			}

			var heroIcon = ResourceStorage.Instance.Get<Sprite>(heroIconId);
			if(heroIcon != null)
			{
				_releaseHeroIcon = heroIcon.Dispose;
				OnSpriteLoaded(heroIcon.Asset, _heroIcon);
			}

			if(_heroCooldownObject != null)
			{
				_heroCooldownObject.SetActive(heroOnCooldown);
			}

			if(heroOnCooldown)
			{
				// Nothing in Init undoes the desaturation, so an element reused for a hero that is
				// no longer on cooldown keeps the grey look.
				GuiEffect.Desaturate(_heroIcon.gameObject, this);
			}

			if (_healthBar != null)
			{
				// The bar's parent is toggled so the frame hides along with the fill. For example,
				// heroHealth 0.4 shows a 40% fill, and -1 hides it.
				_healthBar.transform.parent.gameObject.SetActive(heroHealth > -1);
				_healthBar.fillAmount = heroHealth;
			}
		}

		private void OnSpriteLoaded(Sprite sprite, Image image)
		{
			if(sprite != null)
			{
				image.sprite = sprite;
				image.SetNativeSize();
			}
		}

		/// <summary>
		/// In the base version this updates both the empty text and the count field.
		/// ReplaySquadElement overrides it to update only the count.
		/// </summary>
		protected virtual void SetUnitsCount(int count)
		{
			SetEmptyField();
			SetCountField(count);
		}

		protected void SetEmptyField()
		{
			_emptyUnitsText.gameObject.SetActive(_noChoosenUnits);
		}

		protected void SetCountField(int count)
		{
			_coundField.gameObject.SetActive(!_noChoosenUnits);
			// The char and the string join into one string, so a count of 5 shows as "×5".
			_coundField.text = '×' + count.ToString();
		}


		public void OnClicked()
		{
			if (Clicked != null) Clicked();
	    }

		protected virtual void OnDestroy()
		{
			ReleaseIcons();
		}

		/// <summary>
		/// Each action is cleared after it runs, so a second call, such as Init followed by
		/// OnDestroy, does not dispose the same resource twice.
		/// </summary>
		private void ReleaseIcons()
		{
			if (_releaseUnitIcon != null) _releaseUnitIcon();
			if (_releaseHeroIcon != null) _releaseHeroIcon();
			_releaseUnitIcon = null;
			_releaseHeroIcon = null;
		}
	}
}
