/*
 * Shows a dialog that previews the deploy unit used at clan bases and shows clan war attack
 * counts, the player's remaining attacks and a consumable icon. Init fills the texts, starts an
 * asynchronous 3D preview and subscribes to top-view changes. The preview appears only once the
 * dialog is open, and it is hidden while another view is on top. Closing and disposal destroy the
 * preview renderer, and OnDispose removes the TopChanged subscription.
 */
using System.Linq;
using Elravan.Common.Resources;
using Elravan.Gui;
using Elravan.Resources;
using Elravan.SharedLogic;
using Evtedor.Battle.Visualization;
using Evtedor.Common;

using Evtedor.SharedLogic;

using lanvetor;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans {
	[Resource("Gui/Clans/DeployTransportDialog")]
	public class DeployTransportDialog : GuiController {
		[SerializeField]
		private GameObject _previewRendererPrefab;
		[SerializeField]
		private RectTransform _imageRect;
		[SerializeField]
		private GameObject _spinner;
		[SerializeField]
		private Vector3 _previewItemRotation;
		[SerializeField]
		private Text _availableValue;
		[SerializeField]
		private Text _firstPeriodCount;
		[SerializeField]
		private Text _secondPeriodCount;
		[SerializeField]
		private Image _materialImage;
		private PreviewRenderer _previewRenderer;

		public void Init(Evtedor.Models.DeployTransportModel model) {
			_guiManager.TopChanged += OnTopChanged;
			
			// The prefab id comes from a chain of lookups: the first level of "lockedArea", then
			// its clanBaseLocation, that location's deployType, and that deploy definition's
			// defaultType.
			var levelDef = (LockedAreaLevelDef)_logic.Defs.mapItems["lockedArea"].levels.First();
			InitializePreview(_logic.Defs.deploy[_logic.Defs.locations[levelDef.clanBaseLocation].deployType].defaultType);

			// With a default of 3 attacks and a maximum of 5, the texts read "+3" and "+2".
			_firstPeriodCount.text = "+" + _logic.Defs.clanWar.defaultAttacksCount; ;
			_secondPeriodCount.text = "+" + (_logic.Defs.clanWar.maxAttacksCount - _logic.Defs.clanWar.defaultAttacksCount); ;

			// Remaining attacks for the current player's own userId.
			_availableValue.text = _dataCenter.ClanManager.GetRemainingAttacks(_logic.Data.self.userId).ToString();

			var consumableIndentifier = "clanwarconsumable";

			// The icon is loaded asynchronously, and only when the consumable definition and its
			// sprite resource exist; otherwise the image keeps its current sprite.
			if (_logic.Defs.heroBoostConsumables.ContainsKey(consumableIndentifier)) {
				var consumable = _logic.Defs.heroBoostConsumables[consumableIndentifier];
				var resource = ResourceStorage.Instance.Get<Sprite>(consumable.icon);
				if (resource != null) {
					resource.GetAsset(sprite => {
						_materialImage.sprite = sprite;
					});
				}
			}
		}

		private void InitializePreview(string prefabId) {
			// Any earlier renderer is destroyed first, so a repeated Init leaves only one preview.
			DestroyPreviewRenderer();

			_previewRenderer = _previewRendererPrefab.InstantiateInParent<PreviewRenderer>();
			// The renderer toggles the spinner through _spinner.SetActive and calls
			// OnPreviewLoaded once the model is ready.
			_previewRenderer.Init(prefabId, _imageRect, _previewItemRotation, false, _spinner.SetActive, OnPreviewLoaded);
		}

		/// <summary>
		/// The idle animation plays only if the loaded model has an animator that has it.
		/// </summary>
		private void OnPreviewLoaded(GameObject go) {
			var animator = _previewRenderer.PreviewGameObject.GetComponentInChildren<AnimatorBase>();
			if (animator != null && animator.HasAnimation(AnimationType.Idle)) {
				animator.PlayAnimation(AnimationType.Idle);
			}

			ShowPreview();
		}

		protected override void OnOpened() {
			ShowPreview();
		}

		/// <summary>
		/// Called from both OnOpened and load completion; whichever comes last actually shows the
		/// preview, because it does nothing before the dialog is open.
		/// </summary>
		private void ShowPreview() {
			if (!_isDialogOpened) {
				return;
			}

			if (_previewRenderer != null) {
				_previewRenderer.Show(true);
				// The spinner stays visible until the renderer reports it is loaded.
				_spinner.SetActive(!_previewRenderer.IsLoaded);
			}
		}

		public void OnCloseClicked() {
			DestroyPreviewRenderer();
			_guiManager.Close(this);
		}

		private void DestroyPreviewRenderer() {
			// The renderer's gameObject is also checked, so a renderer whose object is already
			// gone is not destroyed twice; the field is cleared only when destruction happens.
			if (_previewRenderer != null && _previewRenderer.gameObject != null) {
				Destroy(_previewRenderer.gameObject);
				_previewRenderer = null;
			}
		}

		private void OnTopChanged(IGuiView view) {
			// While the home location is shown the preview is left as it is; otherwise it is visible
			// only while this dialog is the top view.
			if (_previewRenderer != null && GameStateManager.GameState != GameState.Location) {
				_previewRenderer.gameObject.SetActive(ReferenceEquals(view, this));
			}
		}

		protected override void OnDispose() {
			// Unsubscribing here keeps OnTopChanged from running after disposal, and the
			// separately instantiated preview object is destroyed along with the dialog.
			base.OnDispose();
			_guiManager.TopChanged -= OnTopChanged;
			DestroyPreviewRenderer();
		}
	}
}
