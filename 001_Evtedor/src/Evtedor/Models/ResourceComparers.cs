using System.Collections.Generic;
using Evtedor.SharedLogic;


namespace Evtedor.Models
{
	/// <summary>
	/// Прелоад всех сравнивателей.
	/// </summary>
	public static class Comparers
	{
		#region Static Methods

		/// <summary>
		/// Возвращает сравниватель ресурсов используемый для ресурсов игрока.
		/// </summary>
		public static ResourceComparer PlayerResources { get { return _playerResources; } }

		/// <summary>
		/// Возвращает сравниватель ресурсов используемый для ресурсов клана.
		/// </summary>
		public static ClanResourceComparer ClanResources { get { return _clanResources; } }

		/// <summary>
		/// Возвращает сравниватель ресурсов используемый для ресурсов клана и игрока.
		/// </summary>
		public static MixedResourceComparer MixedResources { get { return _mixedResources; } }

		#endregion

		private static readonly ResourceComparer _playerResources = new ResourceComparer();
		private static readonly ClanResourceComparer _clanResources = new ClanResourceComparer();
		private static readonly MixedResourceComparer _mixedResources = new MixedResourceComparer();
	}

	/// <summary>
	/// Определяет порядок для каждого отдельного типа общих ресурсов.
	/// </summary>
	public class ResourceComparer : IComparer<string>, IFilter<string>
	{
		/// <summary>
		/// Display order of player resources; ids not listed get index -1 and are rejected by
		/// IsAvailable.
		/// </summary>
		private static readonly List<string> _resOrder = new List<string> { "product", "bucks",
			"wood", "stone", "iron",
			"real", "time", "force", "loyality", "lotteryToken"};
		public ResourceComparer() { }
		protected virtual int GetResourceIndex(string id) { return _resOrder.IndexOf(id); }

		/// <summary>
		/// Nulls sort first. Ids with equal index, including two unknown ones at -1, fall back to
		/// ordinal string order so sorting stays stable; unknown ids sort before known ones.
		/// </summary>
		public int Compare(string x, string y)
		{
			if (x == null) { return y == null ? 0 : -1; }
			if (y == null) { return 1; }
			int xOrder = GetResourceIndex(x);
			int yOrder = GetResourceIndex(y);
			if (xOrder == yOrder) { return System.StringComparer.Ordinal.Compare(x, y); }
			return xOrder.CompareTo(yOrder);
		}

		public bool IsAvailable(string val)
		{
			return GetResourceIndex(val) > -1;
		}
	}

	/// <summary>
	/// Сравниватель общих ресурсов для клана.
	/// </summary>
	public class ClanResourceComparer :ResourceComparer
	{
		/// <summary>
		/// Clan order inserts ammo and jewel after iron and drops the player-only resources.
		/// </summary>
		private static readonly List<string> _resOrder = new List<string> { "product", "bucks",
			"wood", "stone", "iron", ClanResources.Ammo, ClanResources.Jewel, "real", "time" };

		public ClanResourceComparer() { }
		protected override int GetResourceIndex(string id) { return _resOrder.IndexOf(id); }
	}

	/// <summary>
	/// Сравниватель общих ресурсов для клана и игрока.
	/// </summary>
	public class MixedResourceComparer : ResourceComparer
	{
		/// <summary>
		/// Union of player and clan orders, used where both kinds appear together.
		/// </summary>
		private static readonly List<string> _resOrder = new List<string> { "product", "bucks",
			"wood", "stone", "iron", ClanResources.Ammo, ClanResources.Jewel, "real", "time",
			"force", "loyality", "lotteryToken" };

		public MixedResourceComparer() { }
		protected override int GetResourceIndex(string id) { return _resOrder.IndexOf(id); }
	}
}
