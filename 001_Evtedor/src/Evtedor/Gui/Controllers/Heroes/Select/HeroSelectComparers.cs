using System;
using System.Collections.Generic;
using Evtedor.Gui.Data.Heroes;
using Evtedor.Services.ModelServices;
using Evtedor.Utils;

namespace Evtedor.Gui.Controllers.Heroes.Select
{
    /// <summary>
    /// The default order of the hero select list: the add-hero entry, chests, then heroes that
    /// can be picked before the others, higher levels first, then by hero id.
    /// </summary>
    public class HeroSelectEntryComparer : MetaComparer<ScreenHeroSelectData>
    {
        public HeroSelectEntryComparer()
        {
            AddChildComparer(Comparer<ScreenHeroSelectData>.Create((a, b) => Rank(a).CompareTo(Rank(b))));
            AddChildComparer(Comparer<ScreenHeroSelectData>.Create(CompareHeroes));
        }

        private static int Rank(ScreenHeroSelectData entry)
        {
            return entry is AddHeroData ? 0 : entry is ChestData ? 1 : entry is HeroData ? 2 : 3;
        }

        private static int CompareHeroes(ScreenHeroSelectData x, ScreenHeroSelectData y)
        {
            var a = x as HeroData;
            var b = y as HeroData;
            if (a == null || b == null || a.Hero == null || b.Hero == null)
                return 0;
            var result = (a.DisableReason != null).CompareTo(b.DisableReason != null);
            if (result == 0)
                result = b.Hero.Data.level.CompareTo(a.Hero.Data.level);
            return result != 0 ? result : a.HeroId.CompareTo(b.HeroId);
        }
    }

    /// <summary>
    /// Heroes that may be picked before the disabled ones.
    /// </summary>
    public class BoostHeroComparer : IComparer<ScreenHeroSelectData>
    {
        private readonly Func<int?, bool> _isDisabled;

        public BoostHeroComparer(Func<int?, bool> isDisabled)
        {
            _isDisabled = isDisabled;
        }

        public int Compare(ScreenHeroSelectData x, ScreenHeroSelectData y)
        {
            var a = x as HeroData;
            var b = y as HeroData;
            if (a == null || b == null)
                return 0;
            return _isDisabled(a.HeroId).CompareTo(_isDisabled(b.HeroId));
        }
    }

    /// <summary>
    /// Rare heroes: those the disabler lets be picked first.
    /// </summary>
    public class RareHeroComparer : BoostHeroComparer
    {
        public RareHeroComparer(IDataCenter dataCenter, HeroDisabler disabler) : base(id => disabler.IsDisabled(id))
        {
        }
    }

    /// <summary>
    /// Heroes for a clan war squad: the squad's current hero first, then heroes already chosen
    /// for this war's squads, then free heroes, heroes used up in this war last.
    /// </summary>
    public class ClanWarHeroComparer : IComparer<ScreenHeroSelectData>
    {
        private readonly Dictionary<int, bool> _usedHeroes;
        private readonly Dictionary<int, bool> _selectedHeroes;
        private readonly int? _currentSquadHero;

        public ClanWarHeroComparer(Dictionary<int, bool> usedHeroes, Dictionary<int, bool> selectedHeroes, int? currentSquadHero)
        {
            _usedHeroes = usedHeroes;
            _selectedHeroes = selectedHeroes;
            _currentSquadHero = currentSquadHero;
        }

        public int Compare(ScreenHeroSelectData x, ScreenHeroSelectData y)
        {
            var a = x as HeroData;
            var b = y as HeroData;
            return a == null || b == null ? 0 : Rank(a.HeroId).CompareTo(Rank(b.HeroId));
        }

        private int Rank(int heroId)
        {
            return heroId == _currentSquadHero ? 0 : _selectedHeroes.ContainsKey(heroId) ? 1 : _usedHeroes.ContainsKey(heroId) ? 3 : 2;
        }
    }
}
