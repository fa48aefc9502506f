/*
 * A modal dialog where clan members pool "bucks" toward the clan's carrier and, once the pooled
 * amount covers the cost, the carrier is bought. Init reads the cost from the clan definitions,
 * shows a 3D preview of the first clan-base cell in the global map, and subscribes to clan
 * resource, clan and top-view changes. Contributions are clamped to the remaining price and spent
 * through ResourceSpendTool. Every resource change re-runs UpdateRemain, which swaps the
 * contribute controls for the purchase controls once nothing remains. The dialog closes itself
 * when the carrier's map appears or the clan changes, and OnDispose removes the subscriptions.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using Elravan.Locale;
using Elravan.Log;
using Elravan.SharedLogic;

using Evtedor;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Models;
using Evtedor.Tools;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using Evtedor.Gui.Controllers.Elements;

using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.clanData;
using lanvetor.evtedor.gameData;


namespace Evtedor
{
	namespace Gui.Controllers.Clans
	{
		[Resource("Gui/Clans/RestoreCarrierDialog")]
		public class RestoreCarrierDialog : GuiController
		{
			[SerializeField] 
			private GameObject _previewRendererPrefab;
			[SerializeField]
			private Button _contributeButton;
			[SerializeField]
			private Button _purchaseButton;
			[SerializeField]
			private RectTransform _imageRect;
			[SerializeField]
			private GameObject _spinner;
			[SerializeField]
			private Vector3 _previewItemRotation;
			[SerializeField]
			private Text _price;
			[SerializeField]
			private Image _priceIcon;
			[SerializeField]
			private Text _remain;
			[SerializeField]
			private Image _remainIcon;
			[SerializeField]
			private CustomInputField _inputField;
			[SerializeField]
			private Text _contributeHint;
			[SerializeField]
			private Text _purchaseHint;
			[SerializeField]
			private SpritesMap _spritesMap;

			/// <summary>
			/// Full creation cost built once in Init. GetRemainPrice subtracts the clan's current
			/// resources from it on every call.
			/// </summary>
			private PlayerResources _carrierPrice;

			private PreviewRenderer _previewRenderer;

			public void Init()
			{
				_guiManager.TopChanged += OnTopChanged;
				_carrierPrice = PlayerResources.Create(_logic.Defs.clan.carrierCreationCost);

				_price.text = Formatter.SplitNumber((long)_carrierPrice["bucks"]);

				// The price and the remaining amount share the same "bucks" icon.
				_priceIcon.sprite = _remainIcon.sprite = _spritesMap.GetSprite("bucks");

				_logic.Clan.resources.ItemChanged += OnResourceChanged;
				_logic.ClanChanged += OnClanChanged;

				UpdateRemain();

				// The field starts without a positive amount, so the contribute button begins
				// desaturated until OnContributionChanged sees a positive value.
				GuiEffect.Desaturate(_contributeButton.gameObject, this);

				// The preview uses the prefab of the first global-map cell that IsClanBase
				// accepts. If none matches, FirstOrDefault gives null and only an error is logged
				// below.
				var previewPrefab = _logic.Defs.globalMap.cells.Values.Where(GlobalMapExtension.IsClanBase).Select(cell => cell.prefabId).FirstOrDefault();
				
				_inputField.SetAllowedChars("[^0-9]");
				// Removing the handler before adding it keeps a repeated Init from firing
				// OnContributionChanged twice per edit.
				_inputField.Changed -= OnContributionChanged;
				_inputField.Changed += OnContributionChanged;
				
				if (_logic.Clan.map == null)
				{
					//if _logic.Clan.Map == null this means that the game was started during war, so we need to wait until the base is created
					//after the base is created this dialog must be closed
					_logic.Clan.mapChanged += OnCarrierCreated;
				}
				if (!string.IsNullOrEmpty(previewPrefab))
				{
					InitializePreview(previewPrefab);
				}
				else
				{
					Tracer.LogError("Carrier preview prefab is not defined");
				}
			}

			private void InitializePreview(string prefabId)
			{
				// Any earlier renderer is destroyed first, so only one preview instance exists at
				// a time.
				ClearPreviewRenderer();
				_previewRenderer = _previewRendererPrefab.InstantiateInParent<PreviewRenderer>(null, false);
				_previewRenderer.Init(prefabId, _imageRect, _previewItemRotation, false, _spinner.SetActive, OnPreviewLoaded);
			}

			private void OnPreviewLoaded(GameObject go)
			{
				// The preview may finish loading before or after the dialog opens. Both
				// OnPreviewLoaded and OnOpened call ShowPreview, and it acts only once both have
				// happened.
				ShowPreview();
			}

			protected override void OnOpened()
			{
				ShowPreview();
			}

			private void ShowPreview()
			{
				if (!_isDialogOpened)
				{
					return;
				}

				if (_previewRenderer != null)
				{
					_previewRenderer.Show(true);
					// The spinner stays visible while the renderer still reports it is loading.
					_spinner.SetActive(!_previewRenderer.IsLoaded);
				}
			}

			private void ClearPreviewRenderer()
			{
				if (_previewRenderer != null && _previewRenderer.gameObject != null)
				{
					Destroy(_previewRenderer.gameObject);
					_previewRenderer = null;
				}
			}

			public void OnContributeClicked()
			{
				int contribution = 0;
				// Unparsable or empty text leaves contribution at 0, which sends focus back to the
				// field instead of donating.
				int.TryParse(_inputField.Text, out contribution);
				if(contribution <= 0)
				{
					_inputField.SetFocus();
				}
				else
				{
					int remainPrice = GetRemainPrice();
					// Donations never exceed what is still missing. For example, with 2,500
					// remaining, an entry of 4,000 donates 2,500.
					if (contribution > remainPrice)
					{
						contribution = remainPrice;
					}
					_inputField.Text = "0";

					var donate = new Dictionary<string, int>{{"bucks", contribution}};

					ResourceSpendTool.Process(PlayerResources.Create(donate), _guiManager, 
						_dataCenter.PlayerModel.GetResourcesCost,
						_dataCenter.PlayerModel.Resources, 
						(enough, builders) =>
										  {
											  // The donation is sent with !enough as its second
											  // argument. UpdateRemain is passed as the completion
											  // callback so the remaining amount refreshes
											  // afterwards.
											  _dataCenter.ClanManager.DonateResources(donate, !enough, UpdateRemain);
										  },
						() =>
										  {
											  // Closes whichever RestoreCarrierDialog the GUI
											  // manager currently holds, if any.
											  _guiManager.TryGet<RestoreCarrierDialog>(d => d.Close());
										  }, null);
				}
			}

			private void OnContributionChanged(string value)
			{
				int contribution = 0;
				int.TryParse(value, out contribution);
				if(contribution <= 0)
				{
					_inputField.Text = "0";
					GuiEffect.Desaturate(_contributeButton.gameObject, this);
				}
				else
				{
					int remainPrice = GetRemainPrice();
					// The text is clamped as the user types, e.g. 4000 becomes "2500" when 2,500
					// remain. Any positive value re-enables the contribute button.
					_inputField.Text = contribution > remainPrice ? remainPrice.ToString() : contribution.ToString();
					GuiEffect.Reset(_contributeButton.gameObject, this);
				}
			}

			public void OnBuyCarrierClicked()
			{
				PlayerResources playerResources = PlayerResources.Create(_logic.Clan.resources);
				// The check uses the clan's pooled resources, not the player's own.
				if(!playerResources.IsEnough(_carrierPrice))
				{
					_guiManager.ShowAlert(Locale.TryGet("create_carrier_not_enough_resources"));
					return;
				}
				// The button is made non-interactable before the request so it cannot be sent
				// twice. UpdateRemain sets it interactable again when it shows the purchase state.
				_purchaseButton.interactable = false;
				_dataCenter.ClanManager.CreateCarrier();
			}

			private int GetRemainPrice()
			{
				// A null clan is passed to Create as null resources. The "bucks" difference is
				// floored at 0, e.g. price 10,000 minus 7,500 held gives 2,500, and 12,000 held
				// gives 0.
				return Math.Max(0, (_carrierPrice - PlayerResources.Create(_logic.Clan != null ? _logic.Clan.resources : null))["bucks"]);
			}

			private void UpdateRemain()
			{
				// UpdateRemain also runs as a donation callback. Unity's overloaded null check
				// makes it return once this object has been destroyed.
				if(this.gameObject == null)
				{
					return;
				}
				int remainPrice = GetRemainPrice();
				_remain.text = Formatter.SplitNumber((long)remainPrice);
				// Once fully funded, the dialog switches to the purchase layout. It stops
				// listening to resource changes, so it stays in that layout.
				if(remainPrice <= 0)
				{
					_inputField.gameObject.SetActive(false);
					_contributeButton.gameObject.SetActive(false);
					_purchaseButton.gameObject.SetActive(true);
					_purchaseButton.interactable = true;
					_contributeHint.gameObject.SetActive(false);
					_purchaseHint.gameObject.SetActive(true);

					_logic.Clan.resources.ItemChanged -= OnResourceChanged;
				}
			}

			private void OnResourceChanged(string res, int? value)
			{
				UpdateRemain();
			}

			private void OnTopChanged(IGuiView view)
			{
				if (_previewRenderer != null && GameStateManager.GameState != GameState.None)
				{
					// Once the game has started, the 3D preview is shown only while this dialog is the top
					// view, so it does not draw over other windows.
					_previewRenderer.gameObject.SetActive(ReferenceEquals(view, this));
				}
			}

			private void OnCarrierCreated(MapData map)
			{
				// Unsubscribes before closing so a later map change cannot call this again.
				_logic.Clan.mapChanged -= OnCarrierCreated;
				Close();
				// The "built" alert is shown in the callback, after moving to the clan's carrier.
				GameStateManager.GoToOurCarrier(() =>
					_guiManager.ShowAlert(Locale.TryGet("clan_carrier_built"))
				);
			}

			private void OnClanChanged(ClanData clan)
			{
				_logic.ClanChanged -= OnClanChanged;
				Close();
			}

			protected override void OnDispose()
			{
				base.OnDispose();
				// The clan may be gone by disposal time, so the clan-owned events are detached
				// only when it still exists.
				if(_logic.Clan != null)
				{
					_logic.Clan.mapChanged -= OnCarrierCreated;
					_logic.Clan.resources.ItemChanged -= OnResourceChanged;
				}
				_logic.ClanChanged -= OnClanChanged;
				_guiManager.TopChanged -= OnTopChanged;
				ClearPreviewRenderer();
			}
		}
	}
}
