/*
 * Feeds clan chest state to the shared event indicator. Both flags return false whenever the
 * feature is disabled in defs; otherwise they ask ClanChestModel. Once its container is set, it
 * listens for chest state changes and raises AllPropertiesChanged; it stops listening on dispose.
 */
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.SharedLogic;

namespace Evtedor.Gui.Controllers.Clans
{
	public class ClanChestIndicatorViewModel : ClanEventStateIndicatorViewModelBase
	{
		public ClanChestIndicatorViewModel(IViewModelFactory factory) : base(factory)
		{
		}

		private ClanChestModel ClanChestModel { get { return Use<IDataCenter>().ClanChestModel;} }

		protected override bool IsRewardAvailable
		{
			get
			{
				if (!Use<ISharedLogic>().Defs.clanChest.enabled)
				{
					return false;
				}
				return ClanChestModel.IsRewardAvailable(Use<ISharedLogic>().Clan);
			}
		}

		protected override bool IsEventActive
		{
			get
			{
				if (!Use<ISharedLogic>().Defs.clanChest.enabled)
				{
					return false;
				}
				return ClanChestModel.IsActive(Clan);
			}
		}

		protected override void OnDispose()
		{
			ClanChestModel.ClanChestStateChanged -= AllPropertiesChanged;
			base.OnDispose();
		}

		public override void OnContainerSet()
		{
			base.OnContainerSet();
			ClanChestModel.ClanChestStateChanged += AllPropertiesChanged;
		}
	}
}
