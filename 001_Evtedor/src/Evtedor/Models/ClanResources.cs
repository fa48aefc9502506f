using lanvetor.evtedor.gameData;
using System.Collections.Generic;

namespace Evtedor.Models
{
	/// <summary>
	/// Поддерживает только ресурсы указанные в описании данных PlayerResources.ResourceList.
	/// Остальные отвергаются.
	/// Расширяет список новым ресурсом поддержка дополнителных ресурсов.
	/// </summary>
	public class ClanResources : PlayerResources
	{
		/// <summary>
		/// Resource ids that exist only for clans; the clan comparer orders them after iron.
		/// </summary>
		public const string Ammo = "ammo";
		public const string Jewel = "jewel";

		public List<string> DonateableResources = new List<string>() { "bucks", "wood", "stone", "iron" };

		private List<string> _resourceOrder;

		#region Constructor

		private ClanResources(Dictionary<string, int> resources) : base(resources)
		{}

		public static ClanResources Create(Dictionary<string, int> resources)
		{
			ClanResources target = new ClanResources(resources);
			return target;
		}
		#endregion

		/// <summary>
		/// The same comparer instance serves as both sort order and filter, so only ids in its list
		/// are accepted.
		/// </summary>
		public override IComparer<string> ResourceComparer { get { return Comparers.ClanResources; } }
		public override IFilter<string> ResourceFilter { get { return Comparers.ClanResources; } }
	}
}
