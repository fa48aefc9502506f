/*
 * Answers whether a RestrictionsDef limits content by a map item level (training camp,
 * headquarters, clan headquarters), by player level or by clan level, and whether a given level
 * falls short of that limit. The Has* methods report the required level through an out parameter
 * and return whether a limit exists. The IsRestrictedWith* methods return true only when the limit
 * exists and the given level is strictly below it. A null definition, or a null mapItems
 * dictionary, counts as no restriction.
 */
using lanvetor.evtedor.defData;

namespace Evtedor.Extension
{
    public static class RestrictionExtension
    {
        private const string _trainingCampDefId = "trainingCamp";
        private const string _headquartersDefId = "headquarters";
        private const string _clanHeadquartersDefId = "clanHeadquarters";

        public static bool HasAcademyRestriction(this RestrictionsDef restriction, out int restrictedLevel)
        {
            restrictedLevel = -1;
            // When the key is absent, TryGetValue overwrites restrictedLevel with 0, so -1 remains
            // only when the definition or its mapItems is null.
            return restriction != null && restriction.mapItems != null && restriction.mapItems.TryGetValue(_trainingCampDefId, out restrictedLevel);
        }

        public static bool HasHeadquartersRestriction(this RestrictionsDef restriction, out int restrictedLevel)
        {
            restrictedLevel = -1;
            return restriction != null && restriction.mapItems != null && restriction.mapItems.TryGetValue(_headquartersDefId, out restrictedLevel);
        }

        public static bool HasClanHeadquartersRestriction(this RestrictionsDef restriction, out int restrictedLevel)
        {
            restrictedLevel = -1;
            return restriction != null && restriction.mapItems != null && restriction.mapItems.TryGetValue(_clanHeadquartersDefId, out restrictedLevel);
        }

        public static bool HasPlayerLevelRestriction(this lanvetor.evtedor.defData.RestrictionsDef restriction, out int restrictedLevel)
        {
            if (restriction != null && restriction.playerLevel.HasValue)
            {
                restrictedLevel = restriction.playerLevel.Value;
                return true;
            }
            restrictedLevel = -1;
            return false;
        }

        public static bool IsRestrictedWithHeadquarters(this RestrictionsDef restiction, int level)
        {
            // Example: with a headquarters entry of 5, level 4 is restricted and level 5 is not.
            return restiction != null && restiction.mapItems != null && restiction.mapItems.ContainsKey(_headquartersDefId) && level < restiction.mapItems[_headquartersDefId];
        }

        public static bool IsRestrictedWithAcademy(this RestrictionsDef restiction, int level)
        {
            return restiction != null && restiction.mapItems != null && restiction.mapItems.ContainsKey(_trainingCampDefId) && level < restiction.mapItems[_trainingCampDefId];
        }

        public static bool IsRestrictedWithClanLevel(this lanvetor.evtedor.defData.RestrictionsDef restriction, int level)
        {
            // The HasValue test comes first, so the nullable comparison that follows never sees a
            // missing clan level.
            return restriction != null && restriction.clanLevel.HasValue && level < restriction.clanLevel;
        }

        public static bool IsRestrictedWithPlayerLevel(this lanvetor.evtedor.defData.RestrictionsDef restriction, int level)
        {
            return restriction != null && restriction.playerLevel.HasValue && level < restriction.playerLevel.Value;
        }
    }
}
