/// <summary>
/// Holds one string constant per achievement: 26 families with tiers I, II and III, plus the single
/// achievement_cartel_dawn, 79 in all. Each value is ACHIEVEMENT_ID_ followed by the field name
/// without its achievement_ prefix, in upper case; for example, achievement_mi_casa_ii holds
/// ACHIEVEMENT_ID_MI_CASA_II. Members follow no family or tier order, so each family's three tiers
/// are scattered through the class. Because these are const, each value is embedded in calling code
/// at compile time, so changing one means rebuilding every caller.
/// </summary>
public static class GPGSIds
{
    public const string achievement_leader_of_the_pack_ii = "ACHIEVEMENT_ID_LEADER_OF_THE_PACK_II";
    public const string achievement_break_my_bank_i = "ACHIEVEMENT_ID_BREAK_MY_BANK_I";
    public const string achievement_racking_the_ranks_i = "ACHIEVEMENT_ID_RACKING_THE_RANKS_I";
    public const string achievement_untouchable_i = "ACHIEVEMENT_ID_UNTOUCHABLE_I";
    public const string achievement_mi_casa_i = "ACHIEVEMENT_ID_MI_CASA_I";
    public const string achievement_out_for_delivery_iii = "ACHIEVEMENT_ID_OUT_FOR_DELIVERY_III";
    public const string achievement_cartel_wars_iii = "ACHIEVEMENT_ID_CARTEL_WARS_III";
    public const string achievement_leader_of_the_pack_iii = "ACHIEVEMENT_ID_LEADER_OF_THE_PACK_III";
    public const string achievement_blood_money_i = "ACHIEVEMENT_ID_BLOOD_MONEY_I";
    public const string achievement_iron_hand_ii = "ACHIEVEMENT_ID_IRON_HAND_II";
    public const string achievement_heavy_metal_i = "ACHIEVEMENT_ID_HEAVY_METAL_I";
    public const string achievement_for_the_people_i = "ACHIEVEMENT_ID_FOR_THE_PEOPLE_I";
    public const string achievement_unbreakable_iii = "ACHIEVEMENT_ID_UNBREAKABLE_III";
    public const string achievement_rocksteady_iii = "ACHIEVEMENT_ID_ROCKSTEADY_III";
    public const string achievement_training_day_i = "ACHIEVEMENT_ID_TRAINING_DAY_I";
    public const string achievement_break_my_bank_ii = "ACHIEVEMENT_ID_BREAK_MY_BANK_II";
    public const string achievement_iron_hand_i = "ACHIEVEMENT_ID_IRON_HAND_I";
    public const string achievement_mine_your_business_i = "ACHIEVEMENT_ID_MINE_YOUR_BUSINESS_I";
    public const string achievement_untouchable_ii = "ACHIEVEMENT_ID_UNTOUCHABLE_II";
    /// <summary>
    /// breakthrough runs I, II, III from here, but other families' constants separate each tier
    /// from the next.
    /// </summary>
    public const string achievement_breakthrough_i = "ACHIEVEMENT_ID_BREAKTHROUGH_I";
    public const string achievement_unbreakable_ii = "ACHIEVEMENT_ID_UNBREAKABLE_II";
    public const string achievement_luck_of_the_draw_iii = "ACHIEVEMENT_ID_LUCK_OF_THE_DRAW_III";
    public const string achievement_fort_narcs_i = "ACHIEVEMENT_ID_FORT_NARCS_I";
    public const string achievement_mine_your_business_iii = "ACHIEVEMENT_ID_MINE_YOUR_BUSINESS_III";
    public const string achievement_heavy_metal_iii = "ACHIEVEMENT_ID_HEAVY_METAL_III";
    public const string achievement_big_spender_i = "ACHIEVEMENT_ID_BIG_SPENDER_I";
    public const string achievement_out_for_delivery_ii = "ACHIEVEMENT_ID_OUT_FOR_DELIVERY_II";
    public const string achievement_heavy_metal_ii = "ACHIEVEMENT_ID_HEAVY_METAL_II";
    public const string achievement_unbreakable_i = "ACHIEVEMENT_ID_UNBREAKABLE_I";
    public const string achievement_out_for_delivery_i = "ACHIEVEMENT_ID_OUT_FOR_DELIVERY_I";
    public const string achievement_rocksteady_ii = "ACHIEVEMENT_ID_ROCKSTEADY_II";
    public const string achievement_iron_hand_iii = "ACHIEVEMENT_ID_IRON_HAND_III";
    public const string achievement_for_the_people_iii = "ACHIEVEMENT_ID_FOR_THE_PEOPLE_III";
    public const string achievement_divide_and_conquer_iii = "ACHIEVEMENT_ID_DIVIDE_AND_CONQUER_III";
    /// <summary>
    /// The family name is spelled timberrr, with three r's, in both the field and the value, so a
    /// lookup with any other spelling will not match.
    /// </summary>
    public const string achievement_timberrr_iii = "ACHIEVEMENT_ID_TIMBERRR_III";
    public const string achievement_power_play_ii = "ACHIEVEMENT_ID_POWER_PLAY_II";
    public const string achievement_divide_and_conquer_i = "ACHIEVEMENT_ID_DIVIDE_AND_CONQUER_I";
    public const string achievement_training_day_ii = "ACHIEVEMENT_ID_TRAINING_DAY_II";
    public const string achievement_breakthrough_ii = "ACHIEVEMENT_ID_BREAKTHROUGH_II";
    public const string achievement_racking_the_ranks_ii = "ACHIEVEMENT_ID_RACKING_THE_RANKS_II";
    public const string achievement_divide_and_conquer_ii = "ACHIEVEMENT_ID_DIVIDE_AND_CONQUER_II";
    public const string achievement_fort_narcs_iii = "ACHIEVEMENT_ID_FORT_NARCS_III";
    public const string achievement_level_playing_field_i = "ACHIEVEMENT_ID_LEVEL_PLAYING_FIELD_I";
    public const string achievement_top_gear_i = "ACHIEVEMENT_ID_TOP_GEAR_I";
    public const string achievement_fort_narcs_ii = "ACHIEVEMENT_ID_FORT_NARCS_II";
    public const string achievement_break_my_bank_iii = "ACHIEVEMENT_ID_BREAK_MY_BANK_III";
    public const string achievement_luck_of_the_draw_i = "ACHIEVEMENT_ID_LUCK_OF_THE_DRAW_I";
    public const string achievement_power_play_i = "ACHIEVEMENT_ID_POWER_PLAY_I";
    /// <summary>
    /// The only achievement without a tier suffix; it has no II or III constant and is separate
    /// from the three cartel_wars tiers.
    /// </summary>
    public const string achievement_cartel_dawn = "ACHIEVEMENT_ID_CARTEL_DAWN";
    public const string achievement_big_spender_iii = "ACHIEVEMENT_ID_BIG_SPENDER_III";
    public const string achievement_breakthrough_iii = "ACHIEVEMENT_ID_BREAKTHROUGH_III";
    public const string achievement_top_gear_iii = "ACHIEVEMENT_ID_TOP_GEAR_III";
    public const string achievement_level_playing_field_iii = "ACHIEVEMENT_ID_LEVEL_PLAYING_FIELD_III";
    public const string achievement_mi_casa_iii = "ACHIEVEMENT_ID_MI_CASA_III";
    public const string achievement_blood_money_ii = "ACHIEVEMENT_ID_BLOOD_MONEY_II";
    /// <summary>
    /// Tier III of mission_creep comes before its tier I, three constants below, and before tier
    /// II, which appears near the end.
    /// </summary>
    public const string achievement_mission_creep_iii = "ACHIEVEMENT_ID_MISSION_CREEP_III";
    public const string achievement_big_spender_ii = "ACHIEVEMENT_ID_BIG_SPENDER_II";
    public const string achievement_mine_your_business_ii = "ACHIEVEMENT_ID_MINE_YOUR_BUSINESS_II";
    public const string achievement_mission_creep_i = "ACHIEVEMENT_ID_MISSION_CREEP_I";
    public const string achievement_luck_of_the_draw_ii = "ACHIEVEMENT_ID_LUCK_OF_THE_DRAW_II";
    public const string achievement_cartel_wars_i = "ACHIEVEMENT_ID_CARTEL_WARS_I";
    public const string achievement_rocksteady_i = "ACHIEVEMENT_ID_ROCKSTEADY_I";
    public const string achievement_timberrr_i = "ACHIEVEMENT_ID_TIMBERRR_I";
    public const string achievement_for_the_people_ii = "ACHIEVEMENT_ID_FOR_THE_PEOPLE_II";
    public const string achievement_cartel_wars_ii = "ACHIEVEMENT_ID_CARTEL_WARS_II";
    public const string achievement_blood_money_iii = "ACHIEVEMENT_ID_BLOOD_MONEY_III";
    /// <summary>
    /// Every expansion tier is in the final quarter of the class, in the order I, III, II.
    /// </summary>
    public const string achievement_expansion_i = "ACHIEVEMENT_ID_EXPANSION_I";
    public const string achievement_timberrr_ii = "ACHIEVEMENT_ID_TIMBERRR_II";
    public const string achievement_mi_casa_ii = "ACHIEVEMENT_ID_MI_CASA_II";
    public const string achievement_power_play_iii = "ACHIEVEMENT_ID_POWER_PLAY_III";
    public const string achievement_untouchable_iii = "ACHIEVEMENT_ID_UNTOUCHABLE_III";
    public const string achievement_expansion_iii = "ACHIEVEMENT_ID_EXPANSION_III";
    public const string achievement_top_gear_ii = "ACHIEVEMENT_ID_TOP_GEAR_II";
    public const string achievement_mission_creep_ii = "ACHIEVEMENT_ID_MISSION_CREEP_II";
    public const string achievement_racking_the_ranks_iii = "ACHIEVEMENT_ID_RACKING_THE_RANKS_III";
    public const string achievement_level_playing_field_ii = "ACHIEVEMENT_ID_LEVEL_PLAYING_FIELD_II";
    public const string achievement_training_day_iii = "ACHIEVEMENT_ID_TRAINING_DAY_III";
    public const string achievement_expansion_ii = "ACHIEVEMENT_ID_EXPANSION_II";
    /// <summary>
    /// The last constant; the other two leader_of_the_pack tiers, II and III, are the first and the
    /// eighth constants of the class.
    /// </summary>
    public const string achievement_leader_of_the_pack_i = "ACHIEVEMENT_ID_LEADER_OF_THE_PACK_I";
}
