/*
 * Holds localization keys, grouped into nested static classes. Each member is a LocaleString that
 * remembers only its key, so these statics can be built when the type loads and still give text
 * for whichever locale is current when Value is read. Two lookup dictionaries map short resource
 * identifiers to entries, one for battle-end tooltips and one for resource names. Code holding an
 * identifier such as "wood" can therefore fetch either text with the same string.
 */
using System.Collections.Generic;

namespace Evtedor.Locales
{
    public static class LocaleDictionary
    {
        #region WorkshopLocale

        /// <summary>
        /// Keys mostly prefixed workshop_, mixed with a few upgrade_dialog_, hero_, rank_ and
        /// abilities_ keys. Members are plain key holders: whether a text takes arguments or a
        /// count is decided by the caller, through GetValueWithArgs or GetPluralForm.
        /// </summary>
        public static class WorkshopLocale
        {
            /// <summary>
            /// Field names do not always echo their keys (NewAbilityLevel against
            /// upgrade_dialog_ability_level_unlock), so trace displayed text by the key string
            /// rather than the field name.
            /// </summary>
            public static readonly LocaleString NewAbilityLevelName = new LocaleString("upgrade_dialog_ability_level_unlock_name");
            public static readonly LocaleString NewAbilityLevelDesc = new LocaleString("upgrade_dialog_ability_level_unlock_desc");
            
            public static readonly LocaleString AbilitiesTabLockedWarning = new LocaleString("workshop_abilities_tab_locked_warning");
            public static readonly LocaleString AbilitiesLevelupMaxWarning = new LocaleString("workshop_abilities_levelup_max_warning");
            public static readonly LocaleString AbilitiesNotEenoughCardsWarning = new LocaleString("workshop_abilities_not_enough_cards_warning");
            public static readonly LocaleString AbilitiesTransformActionButton = new LocaleString("workshop_abilities_transform_action_button");
            public static readonly LocaleString AbilitiesNotEnoughMaterialsMessage = new LocaleString("workshop_abilities_not_enough_materials_message");
            public static readonly LocaleString AbilitiesTransformConfirmationTitle = new LocaleString("workshop_abilities_transform_confirmation_title");
            public static readonly LocaleString AbilitiesTransformConfirmationMessage = new LocaleString("workshop_abilities_transform_confirmation_message");
            public static readonly LocaleString AbilitiesLevelupConfirmationTitle = new LocaleString("workshop_abilities_levelup_confirmation_title");
            public static readonly LocaleString AbilitiesLevelupConfirmationMessage = new LocaleString("workshop_abilities_levelup_confirmation_message");
            public static readonly LocaleString AbilitiesLevelupLockedWarning = new LocaleString("workshop_abilities_levelup_locked_warning");
            public static readonly LocaleString AbilitiesLevelupActionButton = new LocaleString("workshop_abilities_levelup_action_button");
            public static readonly LocaleString AbilitiesBonusTab            = new LocaleString("workshop_abilities_bonus_tab");
            public static readonly LocaleString WorkshopAbilitiesNotEnoughToFillWarning  = new LocaleString("workshop_abilities_not_enough_to_fill_warning");

            public static readonly LocaleString BonusGotoUpgradeAbility   = new LocaleString("workshop_bonus_goto_upgrade_ability");
            public static readonly LocaleString BonusGotoShopForAbilities = new LocaleString("workshop_bonus_goto_shop_for_abilities");
            /// <summary>
            /// BonusRanksSingle and BonusRanksPlural are two separate keys; nothing here chooses
            /// between them, so the caller must pick one by count.
            /// </summary>
            public static readonly LocaleString BonusRanksSingle          = new LocaleString("workshop_bonus_ranks_single");
            public static readonly LocaleString BonusRanksPlural          = new LocaleString("workshop_bonus_ranks_plural");
            public static readonly LocaleString BonusGotoHeroes           = new LocaleString("workshop_bonus_goto_heroes");
            public static readonly LocaleString BonusNoHeroes             = new LocaleString("workshop_bonus_no_heroes"); 
            public static readonly LocaleString BonusHeroAbilitiesChangePrompt = new LocaleString("workshop_bonus_hero_abilities_change_prompt");
            public static readonly LocaleString BonusGotoShopForBonus          = new LocaleString("workshop_bonus_goto_shop_for_bonus");
            
            public static readonly LocaleString WorkshopUpgradeRequired     = new LocaleString("workshop_upgrade_required");
            public static readonly LocaleString AvailableOnlyDuringClanWar  = new LocaleString("workshop_available_only_during_clan_war");
            public static readonly LocaleString AvailableOnlyDuringClanHh  = new LocaleString("workshop_available_only_during_clan_hh");
            public static readonly LocaleString WorkshopWarningInProgress   = new LocaleString("workshop_warning_in_progress");
            public static readonly LocaleString NotEnoughMaterial           = new LocaleString("workshop_not_enough_material");
            /// <summary>
            /// The key starts with hero_ rather than workshop_, as do the rank_ and abilities_ keys
            /// further down; the grouping of fields here does not follow key prefixes.
            /// </summary>
            public static readonly LocaleString AbilitiesChangesSaved       = new LocaleString("hero_abilities_changes_saved");

            public static readonly LocaleString WorkshopAbilitiesRemove                    = new LocaleString("workshop_abilities_remove");
            public static readonly LocaleString WorkshopAbilitiesInsert                    = new LocaleString("workshop_abilities_insert");
            public static readonly LocaleString WorkshopAbilitiesNotEnoughSlotTypesTitle   = new LocaleString("workshop_abilities_not_enough_slot_types_title");
            public static readonly LocaleString WorkshopAbilitiesNotEnoughSlotTypes        = new LocaleString("workshop_abilities_not_enough_slot_types");

            /// <summary>
            /// Value returns the text as stored; filling any placeholders needs GetValueWithArgs.
            /// </summary>
            public static readonly LocaleString RankRangeFormat = new LocaleString("rank_range_format");
            public static readonly LocaleString AbilitiesTransferedIntoStorage = new LocaleString("abilities_transfered_into_storage");
            public static readonly LocaleString AbilitiesTransferedIntoHeroSlot = new LocaleString("abilities_transfered_into_hero_slot");
        }

        #endregion

        /// <summary>
        /// The tooltip keys are reachable only through Dictionary, since the fields are private.
        /// Identifiers are case-sensitive under the default comparer, and an unknown identifier
        /// makes the indexer throw KeyNotFoundException. TryGetValue suits identifiers that may
        /// have no tooltip.
        /// </summary>
        public static class BattleEndTooltipsLibrary
        {
            /// <summary>
            /// These fields must stay above Dictionary. Static initialisers run in textual order,
            /// so if they moved below, the dictionary would be filled with default LocaleString
            /// values whose key is null.
            /// </summary>
            private static readonly LocaleString _bucks = new LocaleString("bucks_end_dialog_tooltip");
            private static readonly LocaleString _wood = new LocaleString("wood_end_dialog_tooltip");
            private static readonly LocaleString _stone = new LocaleString("stone_end_dialog_tooltip");
            private static readonly LocaleString _iron = new LocaleString("iron_end_dialog_tooltip");
            private static readonly LocaleString _rating = new LocaleString("rating_tooltip_label");
            private static readonly LocaleString _product = new LocaleString("product_end_dialog_tooltip");
            private static readonly LocaleString _force = new LocaleString("force_end_dialog_tooltip");
            private static readonly LocaleString _loyality = new LocaleString("loyality_end_dialog_tooltip");
            private static readonly LocaleString _ammo = new LocaleString("ammo_end_dialog_tooltip");
            private static readonly LocaleString _jewel = new LocaleString("jewel_end_dialog_tooltip");
            private static readonly LocaleString _freespeedup = new LocaleString("free_speedup_end_dialog_tooltip");

            private static readonly LocaleString _clanChestPoints = new LocaleString("clan_chest_points_desc");
            private static readonly LocaleString _clanHeadhuntingPoints = new LocaleString("clan_headhunting_points_desc");


            /// <summary>
            /// Built once when the type initialises; a duplicate identifier in this initializer
            /// would throw there and show up as a TypeInitializationException on first use of the
            /// class. Ten identifiers, including the "loyality" spelling, match
            /// ResourcesLocaleLibrary.Dictionary. freespeedup and the two clan entries exist only
            /// here.
            /// </summary>
            public static readonly Dictionary<string, LocaleString> Dictionary = new Dictionary<string, LocaleString>
            {
                { "bucks", _bucks },
                { "wood", _wood },
                { "stone", _stone },
                { "iron", _iron },
                { "rating", _rating },
                { "product", _product },
                { "force", _force },
                { "loyality", _loyality },
                { "ammo", _ammo },
                { "jewel", _jewel },
                { "freespeedup", _freespeedup },
                { "clanChestPoints", _clanChestPoints },
                { "clanHeadhuntingPoints", _clanHeadhuntingPoints },
            };
        }


        /// <summary>
        /// Four tooltip keys for hero selection counters, exposed as public fields with no lookup
        /// dictionary.
        /// </summary>
        public static class HeroCountersLocale
        {
            public static readonly LocaleString HeroesSelectCounterTooltipMine      = new LocaleString("heroes_select_counter_tooltip_mine");
            public static readonly LocaleString HeroesSelectCounterTooltipSquad      = new LocaleString("heroes_select_counter_tooltip_squad");
            public static readonly LocaleString HeroesSelectCounterTooltipBase      = new LocaleString("heroes_select_counter_tooltip_base");
            public static readonly LocaleString HeroesSelectCounterTooltipCarrier      = new LocaleString("heroes_select_counter_tooltip_carrier");
        }

        /// <summary>
        /// Resource name keys exposed both as public fields and through Dictionary; each of the 15
        /// fields appears exactly once in Dictionary.
        /// </summary>
        public static class ResourcesLocaleLibrary
        {
            public static readonly LocaleString Wood = new LocaleString("wood");
            public static readonly LocaleString Stone = new LocaleString("stone");
            public static readonly LocaleString Real = new LocaleString("real");
            public static readonly LocaleString Iron = new LocaleString("iron");
            public static readonly LocaleString Time = new LocaleString("time");
            public static readonly LocaleString Product = new LocaleString("product");
            public static readonly LocaleString Bucks = new LocaleString("bucks");
            public static readonly LocaleString Timber = new LocaleString("timber");
            public static readonly LocaleString Bust = new LocaleString("bust");
            public static readonly LocaleString Loyalty = new LocaleString("loyalty");
            public static readonly LocaleString Force = new LocaleString("force");
            public static readonly LocaleString LotteryToken = new LocaleString("lotteryToken");
            public static readonly LocaleString Jewel = new LocaleString("jewel");
            public static readonly LocaleString Ammo = new LocaleString("ammo");
            public static readonly LocaleString Rating = new LocaleString("rating");

            /// <summary>
            /// The identifier equals the locale key for every entry except "loyality", which maps
            /// to Loyalty with key "loyalty"; lookups must use the "loyality" spelling, as in
            /// BattleEndTooltipsLibrary. The fields above must be initialised before this line
            /// runs. Values are struct copies, but since a LocaleString stores only its key, a copy
            /// resolves the same text.
            /// </summary>
            public static readonly Dictionary<string, LocaleString> Dictionary = new Dictionary<string, LocaleString>
            {
                { "bucks", Bucks },
                { "wood", Wood },
                { "stone", Stone },
                { "iron", Iron },
                { "rating", Rating },
                { "product", Product },
                { "force", Force },
                { "loyality", Loyalty },
                { "ammo", Ammo },
                { "jewel", Jewel },
                { "lotteryToken", LotteryToken },
                { "bust", Bust },
                { "timber", Timber },
                { "real", Real },
                { "time", Time },

            };
        }
    }
}
