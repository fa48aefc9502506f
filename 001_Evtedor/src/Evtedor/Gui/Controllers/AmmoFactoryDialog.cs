/*
 * Lets the player pay to speed up the clan ammo factory. Init creates one item for each configured
 * speed-up count, and each item's click returns that count to SpeedUpClicked. SpeedUpClicked
 * computes the ammo profit and cost, refuses when storage is already full and shrinks the count
 * when the profit would overflow capacity. It then opens a confirmation dialog whose callback
 * performs the speed-up. If the player enters the shop from that dialog, this dialog closes and is
 * rebuilt when the market closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Data;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/AmmoFactoryDialog")]
	public class AmmoFactoryDialog : GuiController
	{
		#region Unity Editor Fields

		[SerializeField] private AmmoFactoryDialogItem _itemPrefab;
		[SerializeField] private Image _delimiter;
		[SerializeField] private RectTransform _itemsContainer;

		#endregion

		#region Controller methods

		public void Init()
		{
			var speedupVariants = _dataCenter.Defs.clan.factorySpeedUpCounts;

			for (var i = 0; i < speedupVariants.Length; i++)
			{
				PlayerResources cost;
				ClanResources profit;

				GetSpeedUpParams(speedupVariants[i], out profit, out cost);

				var item = _itemPrefab.gameObject.InstantiateInParent<AmmoFactoryDialogItem>(_itemsContainer);

				// A delimiter follows every item except the last, so n variants produce n−1
				// delimiters.
				if (i < speedupVariants.Length - 1)
				{
					_delimiter.gameObject.InstantiateInParent<Image>(_itemsContainer);
				}

				// The speed-up count itself is passed as the item's index, so a click reports the
				// count back to SpeedUpClicked.
				item.Init(cost, profit.FirstOrDefault().Value, speedupVariants[i]);
				item.ButtonClicked += SpeedUpClicked;
			}
		}

		private void SpeedUpClicked(int speedUpsCount)
		{
			PlayerResources cost;
			ClanResources profit;

			GetSpeedUpParams(speedUpsCount, out profit, out cost);

			var resCapacity = _dataCenter.ClanManager.GetResourceCapacity("ammo");

			var curResCount = _dataCenter.ClanManager.OwnClan.resources.ContainsKey("ammo") ?
					_dataCenter.ClanManager.OwnClan.resources["ammo"] : 0;

			//ПФР переполнен
			if (curResCount >= resCapacity)
			{
				var dialog = _guiManager.ShowDialog<SimpleDialog>();

				dialog.InitOkDialog("speedup_factory_dialog_title", "speedup_factory_full_dialog_part_desc");
				return;
			}

			StringsEntry entry;
			//ПФР переполниться
			if (curResCount + profit["ammo"] > resCapacity)
			{
				PlayerResources costToShow;
				ClanResources profitToShow;

				var visualCount = speedUpsCount;

				GetSpeedUpParams(speedUpsCount, out profitToShow, out costToShow);

				// Lowers the count to the smallest one whose profit still reaches capacity.
				// Example with capacity 1000, 850 stored and 100 ammo per tick: count 3 gives
				// 1150, count 2 gives 1050 and count 1 gives 950, which is below capacity, so the
				// loop settles on count 2.
				while (curResCount + profitToShow["ammo"] > resCapacity)
				{
					cost = costToShow;

					visualCount--;

					GetSpeedUpParams(visualCount, out profitToShow, out costToShow);

					if (curResCount + profitToShow["ammo"] < resCapacity)
					{
						visualCount++;
						break;
					}
				}


				speedUpsCount = visualCount;
				GetSpeedUpParams(speedUpsCount, out profit, out cost);
				// The reward shown is capped to the free space, 150 in that example, while the
				// callback still uses the lowered count.
				profit = ClanResources.Create(new Dictionary<string, int>{{"ammo", (int)(resCapacity - curResCount)}});

				entry = new StringsEntry("speedup_factory_dialog_title",
				                         Locale.TryGet("speedup_factory_almost_full_dialog_part_desc", cost["real"]),
				                         GetFactoryName());
			}
			else
			{
				var tickDelay = _dataCenter.Defs.clan.factoryTickTimeout;

				entry = new StringsEntry("speedup_factory_dialog_title", 
				                         Locale.TryGet("speedup_factory_dialog_part_desc", 
				                                       Converter.MsToFormatedString((long)(speedUpsCount * tickDelay), false), 
				                                       cost["real"], 
				                                       profit["ammo"]),
				                         GetFactoryName());
			}
			ShowFactorySpeedUpDialog(cost, profit, entry,
			                         () => _dataCenter.ClanManager.SpeedUpFactoryAmmoWithoutOverhead(speedUpsCount));
		}

		private void ShowFactorySpeedUpDialog(PlayerResources cost, PlayerResources reward, StringsEntry entry, Action callback)
		{
			var dialog = SpeedupDialog.Show(_guiManager, entry, cost, callback);

			dialog.OnShopEntered += () =>
			{
			    Close();
				
				// When the market closes, its close callback restores the clan GUI and opens a new
				// copy of this dialog, rebuilt through Init.
				_guiManager.TryGet<ScreenPlayerMarket>(market =>
				    market.CloseCallback += () =>
				    {
				        GuiManagerTools.ShowGui(_guiManager, _dataCenter, _logic.Clan);
						
				        _guiManager.ShowDialog<AmmoFactoryDialog>().Init();
				    });
			};

			dialog.InitResView(reward, "real");
		}

		private void GetSpeedUpParams(int speedUpsCount, out ClanResources profit, out PlayerResources cost)
		{
			var tickDelay = _dataCenter.Defs.clan.factoryTickTimeout;
			cost = _dataCenter.ClanManager.GetFactoryAmmoSpeedUpCost(speedUpsCount);

			var ammoPerHourRate = _dataCenter.ClanManager.GetFactoryAmmoRate();

			var factoryProduceMs = speedUpsCount * tickDelay;
			// Converts milliseconds to hours. Each profit entry is the hourly rate times those
			// hours, truncated to int; for example, 3 ticks of 600000 ms at 100 per hour give 0.5
			// h and 50 ammo.
			var factoryProduceHours = (float)factoryProduceMs / 3600000;

			var profitValues = new Dictionary<string, int>();

			foreach (var key in ammoPerHourRate.Keys)
			{
				profitValues[key] = (int)(ammoPerHourRate[key] * factoryProduceHours);
			}

			profit = ClanResources.Create(profitValues);
		}

		private string GetFactoryName()
		{
			return _dataCenter.Defs.mapItems["clanFactory"].name;
		}
		#endregion
	}
}
