/*
 * Shows an event state indicator: a sprite picked by name from a sprite map and an optional shine
 * image, both driven by view model bindings. A null or empty icon name hides the whole object.
 */
using Elravan.Gui;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans {
	public abstract class EventStateIndicatorView<T> : GuiView<T> where T : EventStateIndicatorViewModel {
		[SerializeField]
		private SpritesMap _sprites;
		[SerializeField]
		private Image _iconImage;
		[SerializeField]
		private Image _shine;

		/// <summary>
		/// Binding sink only, since reads give null; when the value is empty the object is
		/// deactivated and the sprite lookup is skipped.
		/// </summary>
		private string IconName {
			get {
				return null;
			}
			set {
				gameObject.SetActive(!string.IsNullOrEmpty(value));
				if (!gameObject.activeSelf) {
					return;
				}

				_iconImage.sprite = _sprites.GetSprite(value);
			}
		}

		private bool ShowShine {
			get {
				return false;
			}
			set {
				_shine.enabled = value;
			}
		}

		protected override void PrepareBindings() {
			base.PrepareBindings();

			Bind(() => IconName, vm => vm.IconName);
			Bind(() => ShowShine, vm => vm.ShowShine);
		}
	}
}
