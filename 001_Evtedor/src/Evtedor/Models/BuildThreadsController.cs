/*
 * Tracks which map items currently occupy a build thread, keyed by item id, against a settable
 * maximum. It raises Changed with the affected item id, or with -1 when the maximum is set.
 * HasFreeBuilders compares the occupied count with the maximum. GetCheapestSpeedUp picks the
 * occupant whose speed-up costs least in one resource.
 */
using System;
using System.Collections.Generic;

namespace Evtedor.Models
{
	public class BuildThreadsController
	{
		public event Action<int> Changed;
		
		public BuildThreadsController()
		{
		}
		
		public int MaxThreads
		{
			get
			{
				return _maxThreads;
			}
			set
			{
				// Raises Changed(-1) on every set, even when the value is unchanged.
				_maxThreads = value;
				if(Changed != null)
					Changed(-1);
			}
		}
		
		public int CurrentThreads
		{
			get { return _items.Count;}
		}
		
		public bool HasFreeBuilders
		{
			get { return CurrentThreads < MaxThreads; }
		}
		
		/// <summary>
		/// Skips items without ticking state. The strict comparison keeps the first item found on a
		/// tie, and the method returns false when no candidate exists.
		/// </summary>
		public bool GetCheapestSpeedUp(string resType, out IMapItemModel model, out PlayerResources cheapestCost)
		{
			model = null;
			cheapestCost = null;
			int cost = Int32.MaxValue;
			foreach (KeyValuePair<int, IMapItemModel> pair in _items)
			{
				if (pair.Value.TickingStateInfo == null) continue;
				PlayerResources curCost = pair.Value.TickingStateInfo.GetSpeedUpCost();
				if(curCost.GetResource(resType) < cost)
				{
					model = pair.Value;
					cheapestCost = curCost;
					cost = cheapestCost.GetResource(resType);
				}
			}
			return model != null;
		}
		
		/// <summary>
		/// A duplicate id is ignored and raises no event.
		/// </summary>
		public void Add(int itemId, IMapItemModel model)
		{
			if(!_items.ContainsKey(itemId))
			{
				_items.Add(itemId, model);
				if(Changed != null)
					Changed(itemId);
			}
		}
		
		/// <summary>
		/// An unknown id is ignored and raises no event.
		/// </summary>
		public void Remove(int itemId)
		{
			if(_items.ContainsKey(itemId))
			{
				_items.Remove(itemId);
				if(Changed != null)
					Changed(itemId);
			}
		}
		
		
		private int _maxThreads;
		private readonly Dictionary<int, IMapItemModel> _items = new Dictionary<int, IMapItemModel>();
	}//class
}//namespace
