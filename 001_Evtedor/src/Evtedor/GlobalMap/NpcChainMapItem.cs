/*
 * Map item for the NPC chain entry. It is always enabled, and it is visible only while the
 * player's npcChains list has entries. It relays the model's NpcChainChanged as a parameterless
 * event; the constructor subscribes and Dispose unsubscribes.
 */
using System;
using Elravan.Common;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;
using Evtedor.Models;
using lanvetor.evtedor.gameData;


namespace Evtedor.GlobalMap
{
	public class NpcChainMapItem : GlobalMapItem
	{
		public event Action NpcChainChanged;
		public NpcChainMapItem(NpcChainMapCell cell, ISharedLogic logic, IDataCenter dataCenter, ITickScheduler tickScheduler)
			:base(cell, logic, dataCenter, tickScheduler)
		{
			_dataCenter.NpcChainsModel.NpcChainChanged += OnNpcChainChanged;
		}
		
		public override void Dispose()
		{
			_dataCenter.NpcChainsModel.NpcChainChanged -= OnNpcChainChanged;
		}
		
		public override bool IsEnabled()
		{
			return true;
		}

		public bool IsVisible()
		{
			return _logic.Data.self.npcChains != null && _logic.Data.self.npcChains.Count > 0;
		}

		/// <summary>
		/// Both arguments are dropped, so listeners re-read any state they need.
		/// </summary>
		public void OnNpcChainChanged(string arg1, NpcChainSquadModel arg2)
		{
			if (null != NpcChainChanged) {
				NpcChainChanged();
			}
		}
	}
}
