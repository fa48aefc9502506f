/*
 * Displays the black market lots, the player's reputation values, the cost of a forced refresh and
 * a countdown to the next automatic refresh. Init subscribes to the player data events, then
 * either asks the server for a fresh state or renders the state it already has.
 * OnBlackMarketStateChanged rebuilds the lot elements, schedules a map tick at the auto refresh
 * time, and restarts a timer coroutine. A lot click opens a confirmation, builds the price from
 * the lot's cost tiers, runs ResourceSpendTool, then sends the buy command and shows any chest
 * result. OnDispose removes the data subscriptions and stops the timers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Extension;
using Elravan.Locale;
using Evtedor.Utils;
using Elravan.Log;
using Evtedor.Models;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Gui.Controllers.Elements.Tooltips;
using Evtedor.Tools;
using Evtedor.Fx.Chest;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;
using UnityEngine.UI;


namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/BlackMarket/BlackMarketDialog")]
	public class BlackMarketDialog : GuiController
	{
		#region Fields

		[SerializeField] Button				_refreshButton;
		[SerializeField] Text				_refreshCost;
		[SerializeField] Text				_force;
		[SerializeField] Text				_loyality;
		[SerializeField] Text				_refreshTime;
		[SerializeField] BlackMarketElement	_itemPrefab;
		[SerializeField] RectTransform		_itemsContainer;

		/// <summary>
		/// Elements now in the container, searched by lot id when a single lot count changes.
		/// </summary>
		List<BlackMarketElement>			_items = new List<BlackMarketElement>();
		/// <summary>
		/// Scheduled map tick for the auto refresh; replaced on every state change.
		/// </summary>
		Elravan.Common.ITickEvent			_tickEvent;
		/// <summary>
		/// Maps the reputation keys to their text fields; reputation handlers iterate it, so it
		/// must exist before they run.
		/// </summary>
		Dictionary<string, Text>			_reputations;
		
		#endregion Fields

		#region Constructors

		public BlackMarketDialog ()
		{
		}
		
		#endregion Constructors

		#region Methods & Events

		public void	Init ()
		{
			// Built first because OnReputationChanged on the next line iterates these keys.
			_reputations = new Dictionary<string, Text>
			{
				{ "force", _force },
				{ "loyality", _loyality },
			};

			OnReputationChanged (_logic.Data.self.reputation);
			_logic.Data.self.reputationChanged		+= OnReputationChanged;
			_logic.Data.self.blackMarketStateChanged += OnBlackMarketStateChanged;

			var blackMarketState = _logic.Data.self.blackMarketState;
			// A refresh is requested when there is no state, it is past its time, or it no longer
			// matches the defs; the answer comes back through blackMarketStateChanged, which is
			// why that subscription is made above.
			if (blackMarketState == null || blackMarketState.IsOutdated (_logic.TimeProvider.GetTime ()) || blackMarketState.IsObsolete (_logic.Defs))
				_logic.Commands.RefreshBlackMarket (false, null);
			else
				OnBlackMarketStateChanged (blackMarketState);
		}

		/// <summary>
		/// Shows the current value, 0 when absent, and puts the sum of the headquarters limit and
		/// the first black market's limit in the tooltip, e.g. 500 + 300 gives 800. Every call adds
		/// one more OnTooltipCreated handler.
		/// </summary>
		void	SetReputationValue (string reputationType, Text _field)
		{
			var reputationValue = 0;
			if (_logic.Data.self.reputation != null)
				_logic.Data.self.reputation.TryGetValue (reputationType, out reputationValue);

			_field.text = Formatter.SplitNumber (reputationValue);
			var maxValue = 0;
			var max = 0;
			var headquartersModel = (HeadquartersModel) _dataCenter.MapModel.HeadquartersModel;
			headquartersModel.LevelDef.reputationLimits.TryGetValue (reputationType, out max);
			maxValue += max;
			var smuggler = _dataCenter.MapModel.GetMapItems<BlackMarketModel> ().FirstOrDefault ();
			if (smuggler != null)
			{
				smuggler.LevelDef.reputationLimits.TryGetValue (reputationType, out max);
				maxValue += max;
			}
			else
			{
				Tracer.LogError ("No black market on the map o_O!", TagType.Gui);
			}

			// The tooltip component is looked up on the text field or its parents.
			var growthReputationTooltip = _field.GetComponentInParent<ButtonHelpTooltip> ();
			growthReputationTooltip.OnTooltipCreated += tooltip =>
			{
				tooltip
					.GetTooltipBehaviour<ReputationTooltip> ()
					.Init (
						Locale.TryGet (reputationType + "_points"),
						maxValue,
						Locale.TryGet (reputationType + "_blackmarket_desc")
					);
			};
		}
		
		public void	OnForceRefreshClicked ()
		{
			// Refresh count is clamped to the last cost: with 3 costs and refreshNumber 5, index
			// is 2.
			var index = Mathf.Min (_logic.Defs.blackMarketSettings.forceRefreshCosts.Length - 1, _logic.Data.self.blackMarketState.refreshNumber);
			var forceRefreshCost = _logic.Defs.blackMarketSettings.forceRefreshCosts [index];
			var cost = PlayerResources.Create (new Dictionary<string, int> { { "real", forceRefreshCost } });
			
			var dialog = _guiManager.ShowDialog<SimpleDialog> (true);
			dialog.InitOkDialog ("blackmarket_title", "blackmarket_force_refresh_confirm", forceRefreshCost.ToString (), false);
			dialog.InitCostCheck (cost);
			
			dialog.OnOkCallback += () =>
			{
				// true marks a paid, forced refresh, unlike the automatic one.
				_logic.Commands.RefreshBlackMarket (true, null);
			};
			dialog.OnCloseCallback += () =>
			{
				dialog = null;
			};
		}

		void	OnBlackMarketStateChanged (BlackMarketState state)
		{
			// If the lot dictionary is present, per-lot changes are tracked and it is drawn now;
			// otherwise the dialog waits for the whole dictionary to arrive.
			if (state.items != null)
			{
				_logic.Data.self.blackMarketState.items.ItemChanged += OnItemChanged;
				OnItemsChanged (state.items);
			}
			else
				_logic.Data.self.blackMarketState.itemsChanged += OnItemsChanged;

			// The old tick is dropped first so only one auto refresh is scheduled.
			DisposeTickEvent ();
			_tickEvent = _logic.MapTicks.AddAt (state.autoRefreshTime, OnAutoRefreshTime);

			_refreshButton.gameObject.SetActive (true);
			var costs = _logic.Defs.blackMarketSettings.forceRefreshCosts;
			_refreshCost.text = costs [Math.Min (state.refreshNumber, costs.Length - 1)].ToString ();

			// Stops the previous countdown chain before starting a new one, so only one chain
			// updates the text.
			StopAllCoroutines ();
			StartCoroutine (UpdateRefreshTime (0f));
		}

		/// <summary>
		/// Each pass sets the remaining time, then starts a new coroutine half a second later; the
		/// chain ends only through StopAllCoroutines.
		/// </summary>
		IEnumerator	UpdateRefreshTime (float delay)
		{
			yield return new WaitForSeconds (delay);
			_refreshTime.text = Converter.MsToFormatedString (_logic.Data.self.blackMarketState.autoRefreshTime - _logic.TimeProvider.GetTime ());
			StartCoroutine (UpdateRefreshTime (0.5f));
		}

		void	OnReputationChanged (Dictionary<string, int> reputation)
		{
			// Per-key tracking is added only when the dictionary exists.
			if (reputation != null)
				_logic.Data.self.reputation.ItemChanged += OnReputationItemChanged;
			
			// Every tracked key is redrawn, with 0 for a missing key.
			foreach (var key in _reputations.Keys)
				OnReputationItemChanged (key, reputation != null && reputation.ContainsKey (key) ? reputation [key] : 0);
		}

		void	OnReputationItemChanged (string type, int? value)
		{
			// The value argument is unused; SetReputationValue reads the data again. Any type
			// other than "force" writes to the loyality field.
			SetReputationValue (type, type == "force" ? _force : _loyality);
		}
		
		void	OnAutoRefreshTime ()
		{
			_logic.Commands.RefreshBlackMarket (false, null);
		}

		void	OnItemChanged (string id, int? count)
		{
			var item = _items.FirstOrDefault (i => i.Id == id);
			if (item != null)
				item.Refresh (count ?? 0);
		}

		void	OnItemsChanged (Dictionary<string, int> items)
		{
			// Full rebuild: old elements are destroyed and the list emptied before new ones are
			// created.
			_itemsContainer.RemoveAllChildren ();
			_items.Clear ();

			foreach (var item in items)
			{
				var element = _itemPrefab.gameObject.InstantiateInParent<BlackMarketElement> (_itemsContainer, false);
				element.Init (_logic, item.Key, item.Value);
				element.Clicked += OnItemClicked;
				element.HeroInfoClicked += OnHeroInfoClicked;
				_items.Add (element);
			}
		}

		void OnHeroInfoClicked (string heroDefId)
		{
			_guiManager.ShowDialog<InfoHeroDialog> (true).Init (heroDefId, null);
		}

		void	OnItemClicked (string id, bool isSoldOut)
		{
			if (isSoldOut)
			{
				_guiManager.ShowAlert (Locale.TryGet ("blackmarket_item_sold_out"));
				return;
			}
			
			// How many times this lot was sold selects its cost tier; 0 if never sold.
			var costIndex = _logic.Data.self.blackMarketState.itemsSold != null && _logic.Data.self.blackMarketState.itemsSold.ContainsKey (id) ? _logic.Data.self.blackMarketState.itemsSold[id] : 0;
			
			Dictionary<string, int> playerResources = new Dictionary<string, int> ();
			// Resources and reputation are merged into one dictionary for the affordability check;
			// Add throws if a key appears in both.
			_dataCenter.PlayerModel.Resources.GetData().ForEach (z => playerResources.Add (z.Key, z.Value));
			if (_logic.Data.self.reputation != null)
			{
				foreach (var reputation in _logic.Data.self.reputation)
                {
                    playerResources.Add(reputation.Key, reputation.Value);
                }
			}

			var lotName = _logic.Defs.blackMarketLots [id].GetBlackMarketLotName (_logic.Defs);
			var buySimpleDialog = _guiManager.ShowDialog<SimpleDialog> (true);
			buySimpleDialog.InitYesNoDialog ("blackmarket_title", Locale.TryGet ("blackmarket_purchase_confirm", Locale.TryGet (lotName)), "yes_button", "no_button");
			buySimpleDialog.OnYesCallback += () =>
			{
				var totalCost = new Dictionary<string, int> ();
				// The tier index is clamped to the last tier, e.g. 2 tiers and costIndex 4 use
				// tier 1. Resource cost is optional, reputation cost is read without a null check.
				if (_logic.Defs.blackMarketLots [id].resourcesCost != null)
					_logic.Defs.blackMarketLots [id].resourcesCost[costIndex > _logic.Defs.blackMarketLots [id].resourcesCost.Length - 1 ? _logic.Defs.blackMarketLots [id].resourcesCost.Length - 1 : costIndex].ForEach (z => totalCost.Add (z.Key, z.Value));
				_logic.Defs.blackMarketLots [id].reputationCost[costIndex > _logic.Defs.blackMarketLots [id].reputationCost.Length - 1 ? _logic.Defs.blackMarketLots [id].reputationCost.Length - 1 : costIndex].ForEach (z => totalCost.Add (z.Key, z.Value));

				var totalCostResource = PlayerResources.Create (totalCost);
				ResourceSpendTool.Process (
					totalCostResource,
					_guiManager,
					_dataCenter.PlayerModel.GetResourcesCost,
					PlayerResources.Create (playerResources),
					(enough, canceled) =>
				{
					// When resources are short, spendReal is passed as true.
					BuyMlackMarketItem (id, !enough);
				});
			};
		}

		void	BuyMlackMarketItem (string id, bool spendReal)
		{
			// Checked again at purchase time, since the market may have expired or the lot
			// vanished while the dialogs were open.
			if (_logic.TimeProvider.GetTime () > _logic.Data.self.blackMarketState.autoRefreshTime || !_logic.Data.self.blackMarketState.items.ContainsKey (id))
			{
				var simpleDialog = _guiManager.ShowDialog<SimpleDialog> (true);
				simpleDialog.InitOkDialog ("blackmarket_title", "blackmarket_lot_notavailable", "ok_button", false);
				return;
			}

			_logic.Commands.BuyBlackMarketItem (id, 1, spendReal,
				openChestResult =>
				{
					var openChestManager = new OpenChestManager (_logic, _guiManager, _dataCenter);

					if (openChestResult != null)
					{
						// The chest result screen is shown only when a hero was added.
						if (openChestResult.heroPart.result.addedHero != null)
						{
							openChestManager.ShowChestResult (new [] { openChestResult });
						}
					}

					// Lots that contain a chest also open it through the chest manager.
					if (_logic.Defs.blackMarketLots[id].id.chest != null)
					{
						var chestId = _logic.Defs.blackMarketLots[id].id.chest;
						openChestManager.OpenChest (chestId);
					}
				});
		}
		
		protected override void	OnDispose ()
		{
			if (_items != null)
			{
				// Clearing the list does not destroy the elements; they go with the container.
				_items.Clear ();
				_items = null;
			}

			if (_reputations != null)
			{
				_reputations.Clear ();
				_reputations = null;
			}
			
			StopAllCoroutines ();
			DisposeTickEvent ();

			// Both possible item subscriptions are removed, matching the two branches in
			// OnBlackMarketStateChanged.
			if (_logic.Data.self.blackMarketState != null)
			{
				_logic.Data.self.blackMarketState.itemsChanged -= OnItemsChanged;
				if (_logic.Data.self.blackMarketState.items != null)
					_logic.Data.self.blackMarketState.items.ItemChanged -= OnItemChanged;
			}

			if (_logic.Data.self.reputation != null)
				_logic.Data.self.reputation.ItemChanged -= OnReputationItemChanged;
			_logic.Data.self.reputationChanged -= OnReputationChanged;

			_logic.Data.self.blackMarketStateChanged -= OnBlackMarketStateChanged;
			
			base.OnDispose ();
		}

		/// <summary>
		/// Can be called when no tick is scheduled.
		/// </summary>
		void	DisposeTickEvent ()
		{
			if (_tickEvent != null)
			{
				_tickEvent.Dispose ();
				_tickEvent = null;
			}
		}
		
		#endregion Methods & Events
	}
}
