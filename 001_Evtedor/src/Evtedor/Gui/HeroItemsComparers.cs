using System;
using System.Collections.Generic;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;

namespace Evtedor.Gui
{
    /// <summary>
    /// Heroes to offer as sacrifice: free heroes first, then those in squads, in bases or mines,
    /// and locked ones last; among equals the least fused first.
    /// </summary>
    public class SacrificeHeroItemsComparer : MetaComparer<int>
    {
        public SacrificeHeroItemsComparer(IDataCenter dataCenter)
        {
            AddChildComparer(new LockedHeroesItemComparer(dataCenter, true));
            AddChildComparer(new InactiveHeroesItemComparer(dataCenter));
            AddChildComparer(new SquadHeroesItemComparer(dataCenter, true));
            AddChildComparer(new BasesMinesHeroesItemComparer(dataCenter, true));
            AddChildComparer(new FuseHeroesItemComparer(dataCenter, true));
        }
    }

    /// <summary>
    /// Sacrifice order for creating a rare hero: heroes of the rare hero's def come first.
    /// </summary>
    public class SacrificeHeroItemsForRareComparer : SacrificeHeroItemsComparer
    {
        public SacrificeHeroItemsForRareComparer(IDataCenter dataCenter, string defId) : base(dataCenter)
        {
            AddChildAsFirst(Comparer<int>.Create((a, b) =>
                (dataCenter.HeroesModel.Heroes[b].Data.defId == defId).CompareTo(dataCenter.HeroesModel.Heroes[a].Data.defId == defId)));
        }
    }

    /// <summary>
    /// Rare hero defs: those the player can create now first, then by def id.
    /// </summary>
    public class RareHeroDefsComparer : IComparer<string>
    {
        private readonly IDataCenter _dataCenter;

        public RareHeroDefsComparer(IDataCenter dataCenter)
        {
            _dataCenter = dataCenter;
        }

        public int Compare(string a, string b)
        {
            var result = _dataCenter.HeroesModel.CheckRareHero(b, false).CompareTo(_dataCenter.HeroesModel.CheckRareHero(a, false));
            return result != 0 ? result : string.CompareOrdinal(a, b);
        }
    }
}
