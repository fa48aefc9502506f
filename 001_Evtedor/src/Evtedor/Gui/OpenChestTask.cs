/*
 * Runs one chest or pack reward animation through OpenChestManager and raises Complete when the
 * manager reports completion. Callers choose the flow with one of the Init methods, then call
 * Start. Services are not held directly: the constructor has the shared logic pass its service
 * container in, and the logic, GUI manager and data center are looked up in that container on each
 * read.
 */
using System;
using Elravan.Common;
using Evtedor.Fx.Chest;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.gameData;

namespace Evtedor.Gui
{
	public class OpenChestTask : IBattleEndRewardAnimationTask, IContainerDependent
	{
		public Action<IBattleEndRewardAnimationTask> Complete    { get; set; }
		public Action<IBattleEndRewardAnimationTask> Error       { get; set; }
	
		public OpenChestTask(ISharedLogic logic, IGuiManager guiManager = null, IDataCenter dataCenter = null)
		{
			logic.ShareContainer(this);
		}

		ISharedLogic _logic
		{
			get { return _container.Use<ISharedLogic>(); }
		}

		IGuiManager _guiManager
		{
			get { return _container.Use<IGuiManager>(); }
		}

		IDataCenter _dataCenter
		{
			get { return _container.Use<IDataCenter>(); }
		}

		public void InitOpenChest(string chestId)
		{
			_chestId = chestId;
		}

		public void InitShowChestResult(string chestId, OpenChestResult[] chestResult)
		{
			_chestId = chestId;
			_chestResult = chestResult;
		}

		public void InitShowPackResult(string packId, OpenChestResult[] chestResult)
		{
			_packId = packId;
			_chestResult = chestResult;
		}

		public void Start()
		{
			var openChestManager = new OpenChestManager(_logic, _guiManager, _dataCenter);
			openChestManager.Complete += EffectComplete;

			// Branch order matters. A pack id with results wins over a chest id with results,
			// because InitShowPackResult does not clear _chestId; an instance with neither an id
			// nor results throws.
			if (_chestId != null && _chestResult == null)
			{
				openChestManager.OpenChest(_chestId);
			}
			else if (_packId != null && _chestResult != null)
			{
				openChestManager.ShowPackResults(_packId, _chestResult);
			}
			else if (_chestId != null && _chestResult != null)
			{
				openChestManager.ShowChestResult(_chestId, _chestResult, true);
			}
			else if (_chestId == null && _chestResult != null)
			{
				// Results with no id go to the overload that takes only the results.
				openChestManager.ShowChestResult(_chestResult);
			}
			else
			{
				throw new Exception("OpenChestTask not initialized properly. _chestId or _chestResult missing");
			}
		}

		void EffectComplete()
		{
        	if (Complete != null)
				    Complete(this);
		}

		public void Stop()
		{
		}

		public void SetContainer(IServiceContainer container)
		{
			_container = container;
		}

		public void OnContainerSet()
		{
		}
		public void ShareContainer(IContainerDependent to)
		{
			to.SetContainer(_container);
		}

		string _chestId;
		string _packId;
		OpenChestResult[] _chestResult;
		IServiceContainer _container;
	}
}
