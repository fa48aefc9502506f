/*
 * Holds one player's game state as typed fields built from a loosely typed object, and applies
 * later changes that are addressed by a path of field names. The constructor reads each entry out
 * of the dynamic value through the Haxe runtime. Nested records go to their own types, maps become
 * DispatchingDictionary instances, and entries guarded by hasField stay null when they are
 * missing. Readers use read-only properties that return the backing fields through protected
 * getter methods. Dispatch pops the next name off a path stack, then either replaces that field
 * and raises its Changed event or hands the rest of the path to the child that owns deeper data.
 */
namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Implements IDispatcher through Dispatch. State lives in protected fields exposed only by
	/// read-only properties. Within this class, only the constructor and Dispatch write those
	/// fields, and Dispatch is the only place the public Changed events are raised.
	/// </summary>
	public class PlayerData : IDispatcher {
		public PlayerData(object value) {
			// Entries wrapped in hasField are the ones the input may omit. When the name is
			// missing, the nullable field keeps its default null, so null here means the entry was
			// absent, not zero.
			if (haxe.root.Reflect.hasField(value, "accurateSessionStartTime")) {
				this._accurateSessionStartTime = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "accurateSessionStartTime", 998280301, true)));
			}
			// Read with no hasField check, like every entry here that Dispatch also rebuilds
			// without a null branch. The Func<string, string> delegate turns string keys into the
			// key type, and the Func<object, AchievementState> delegate builds each element. Each
			// helper object is created the first time it is needed, stored in its static
			// __hx_current field and reused by later constructions.
			this._achievements = new DispatchingDictionary<string, AchievementState, AchievementState>(new System.Func<string, string>((PlayerData_new_711__Fun_92.__hx_current ?? (PlayerData_new_711__Fun_92.__hx_current = new PlayerData_new_711__Fun_92())).Delegate), new System.Func<object, AchievementState>((PlayerData_new_711__Fun_91.__hx_current ?? (PlayerData_new_711__Fun_91.__hx_current = new PlayerData_new_711__Fun_91())).Delegate), haxe.lang.Runtime.getField(value, "achievements", 107716900, true));
			// Same shape as achievements, with ResearchItem elements. mines and units share that
			// element type, but each map takes its delegates from its own helper classes, and
			// Dispatch uses a separate set of helper classes. A conversion change for one map
			// therefore has to be made both here and in its Dispatch case.
			this._actions = new DispatchingDictionary<string, ResearchItem, ResearchItem>(new System.Func<string, string>((PlayerData_new_711__Fun_90.__hx_current ?? (PlayerData_new_711__Fun_90.__hx_current = new PlayerData_new_711__Fun_90())).Delegate), new System.Func<object, ResearchItem>((PlayerData_new_711__Fun_89.__hx_current ?? (PlayerData_new_711__Fun_89.__hx_current = new PlayerData_new_711__Fun_89())).Delegate), haxe.lang.Runtime.getField(value, "actions", 1731068925, true));
			// Required nested record: AirportData gets the raw sub-object with no guard, so the
			// field is set on every construction that completes. Dispatch later replaces it the
			// same way, without a null test.
			this._airport = new global::lanvetor.evtedor.gameData.AirportData(haxe.lang.Runtime.getField(value, "airport", 723879691, true));
			// Optional strings are converted with toString only when present. An absent entry
			// leaves null, which is also what Dispatch stores when it is sent null for this name.
			if (haxe.root.Reflect.hasField(value, "appsFlyerCampaign")) {
				this._appsFlyerCampaign = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "appsFlyerCampaign", 1993939646, true));
			}
			// Set independently of the campaign entry above, so either one can be null while the
			// other holds a value.
			if (haxe.root.Reflect.hasField(value, "appsFlyerSource")) {
				this._appsFlyerSource = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "appsFlyerSource", 955497737, true));
			}
			// Converted only when present. After construction, within this class, only the authKey
			// case of Dispatch writes this field.
			if (haxe.root.Reflect.hasField(value, "authKey")) {
				this._authKey = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "authKey", 416674583, true));
			}
			// Optional nested records are built from their sub-object only when present and
			// otherwise stay null. Dispatch forwards deeper paths through the baseSkin property
			// with no null check, so such a path needs this field to be set first.
			if (haxe.root.Reflect.hasField(value, "baseSkin")) {
				this._baseSkin = new global::lanvetor.evtedor.gameData.BaseSkinData(haxe.lang.Runtime.getField(value, "baseSkin", 10684206, true));
			}
			// Optional string, converted with toString when present and null otherwise.
			if (haxe.root.Reflect.hasField(value, "battleOfferId")) {
				this._battleOfferId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleOfferId", 1308474943, true));
			}
			// Integer-keyed map: the key delegate is a Func<string, int>, so keys that arrive as
			// strings are turned into ints, and the element delegate builds a BattleReport from
			// each raw value. There is no guard, so the map is always constructed from what the
			// runtime returns for this name.
			this._battleReports = new DispatchingDictionary<int, lanvetor.evtedor.battleReport.BattleReport, lanvetor.evtedor.battleReport.BattleReport>(new System.Func<string, int>((PlayerData_new_711__Fun_88.__hx_current ?? (PlayerData_new_711__Fun_88.__hx_current = new PlayerData_new_711__Fun_88())).Delegate), new System.Func<object, lanvetor.evtedor.battleReport.BattleReport>((PlayerData_new_711__Fun_87.__hx_current ?? (PlayerData_new_711__Fun_87.__hx_current = new PlayerData_new_711__Fun_87())).Delegate), haxe.lang.Runtime.getField(value, "battleReports", 755030759, true));
			// Optional nested state. Absent input leaves null, and a null sent later through
			// Dispatch clears it again.
			if (haxe.root.Reflect.hasField(value, "blackMarketState")) {
				this._blackMarketState = new global::lanvetor.evtedor.gameData.BlackMarketState(haxe.lang.Runtime.getField(value, "blackMarketState", 704762678, true));
			}
			// String-to-double map. For maps of value types the third type argument is the
			// nullable form (double? here, int? or bool? elsewhere); for maps of reference types
			// it repeats the element type.
			if (haxe.root.Reflect.hasField(value, "buffs")) {
				this._buffs = new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_new_711__Fun_86.__hx_current ?? (PlayerData_new_711__Fun_86.__hx_current = new PlayerData_new_711__Fun_86())).Delegate), new System.Func<object, double>((PlayerData_new_711__Fun_85.__hx_current ?? (PlayerData_new_711__Fun_85.__hx_current = new PlayerData_new_711__Fun_85())).Delegate), haxe.lang.Runtime.getField(value, "buffs", 988319552, true));
			}
			// Optional string-to-double map with its own helper pair. When the entry is absent the
			// field is null rather than an empty map, so readers have to test for null before
			// enumerating it.
			if (haxe.root.Reflect.hasField(value, "chestRandomSeeds")) {
				this._chestRandomSeeds = new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_new_711__Fun_84.__hx_current ?? (PlayerData_new_711__Fun_84.__hx_current = new PlayerData_new_711__Fun_84())).Delegate), new System.Func<object, double>((PlayerData_new_711__Fun_83.__hx_current ?? (PlayerData_new_711__Fun_83.__hx_current = new PlayerData_new_711__Fun_83())).Delegate), haxe.lang.Runtime.getField(value, "chestRandomSeeds", 1163704222, true));
			}
			// Three-level map: string keys lead to int-keyed maps whose values are string-to-int
			// maps. Only the outer map is built here; its element delegate produces each
			// middle-level map from the matching raw value, and Dispatch hands any segments after
			// chestUrns to this outer map.
			if (haxe.root.Reflect.hasField(value, "chestUrns")) {
				this._chestUrns = new DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>>(new System.Func<string, string>((PlayerData_new_711__Fun_82.__hx_current ?? (PlayerData_new_711__Fun_82.__hx_current = new PlayerData_new_711__Fun_82())).Delegate), new System.Func<object, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>>((PlayerData_new_711__Fun_77.__hx_current ?? (PlayerData_new_711__Fun_77.__hx_current = new PlayerData_new_711__Fun_77())).Delegate), haxe.lang.Runtime.getField(value, "chestUrns", 903716675, true));
			}
			// Optional string-to-int map; its third type argument is int?, following the
			// value-type rule noted at buffs.
			if (haxe.root.Reflect.hasField(value, "chests")) {
				this._chests = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_76.__hx_current ?? (PlayerData_new_711__Fun_76.__hx_current = new PlayerData_new_711__Fun_76())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_75.__hx_current ?? (PlayerData_new_711__Fun_75.__hx_current = new PlayerData_new_711__Fun_75())).Delegate), haxe.lang.Runtime.getField(value, "chests", 974865042, true));
			}
			// The toInt result is cast to int?, so present entries give a number and absent ones
			// leave null.
			if (haxe.root.Reflect.hasField(value, "clanDonateLimitResets")) {
				this._clanDonateLimitResets = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "clanDonateLimitResets", 782726010, true)));
			}
			// Optional string-to-int map built through its own helper pair; null when the input
			// omits it.
			if (haxe.root.Reflect.hasField(value, "clanDonateResources")) {
				this._clanDonateResources = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_74.__hx_current ?? (PlayerData_new_711__Fun_74.__hx_current = new PlayerData_new_711__Fun_74())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_73.__hx_current ?? (PlayerData_new_711__Fun_73.__hx_current = new PlayerData_new_711__Fun_73())).Delegate), haxe.lang.Runtime.getField(value, "clanDonateResources", 1731559744, true));
			}
			// Optional double time value; null when the input omits it.
			if (haxe.root.Reflect.hasField(value, "clanDonateTime")) {
				this._clanDonateTime = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "clanDonateTime", 533635218, true)));
			}
			// Optional string, null when absent; Dispatch can also clear it with null later.
			if (haxe.root.Reflect.hasField(value, "clanId")) {
				this._clanId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanId", 84724049, true));
			}
			// Optional map of ClanJoinCooldownData records keyed by string. The element delegate
			// builds each record from its raw value.
			if (haxe.root.Reflect.hasField(value, "clanJoinCooldowns")) {
				this._clanJoinCooldowns = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData>(new System.Func<string, string>((PlayerData_new_711__Fun_72.__hx_current ?? (PlayerData_new_711__Fun_72.__hx_current = new PlayerData_new_711__Fun_72())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ClanJoinCooldownData>((PlayerData_new_711__Fun_71.__hx_current ?? (PlayerData_new_711__Fun_71.__hx_current = new PlayerData_new_711__Fun_71())).Delegate), haxe.lang.Runtime.getField(value, "clanJoinCooldowns", 58590056, true));
			}
			// Two-level map: each string key leads to a string-to-int map that the element
			// delegate builds from the raw nested value.
			if (haxe.root.Reflect.hasField(value, "clanPerksTrees")) {
				this._clanPerksTrees = new DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>(new System.Func<string, string>((PlayerData_new_711__Fun_70.__hx_current ?? (PlayerData_new_711__Fun_70.__hx_current = new PlayerData_new_711__Fun_70())).Delegate), new System.Func<object, DispatchingDictionary<string, int, int?>>((PlayerData_new_711__Fun_67.__hx_current ?? (PlayerData_new_711__Fun_67.__hx_current = new PlayerData_new_711__Fun_67())).Delegate), haxe.lang.Runtime.getField(value, "clanPerksTrees", 1311026886, true));
			}
			// Optional string, null when absent.
			if (haxe.root.Reflect.hasField(value, "clanRequestId")) {
				this._clanRequestId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanRequestId", 1665310292, true));
			}
			// Optional string, converted with toString when present.
			if (haxe.root.Reflect.hasField(value, "clanRole")) {
				this._clanRole = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "clanRole", 2127176300, true));
			}
			// Optional nested record built from its sub-object only when present.
			if (haxe.root.Reflect.hasField(value, "clanWarFirstPeriod")) {
				this._clanWarFirstPeriod = new global::lanvetor.evtedor.gameData.ClanWarFirstPeriod(haxe.lang.Runtime.getField(value, "clanWarFirstPeriod", 988155775, true));
			}
			// Two-level map with int keys at the outer level and int-keyed ClanWarSquad maps as
			// values. The outer key delegate is Func<string, int>, so outer keys arrive as strings
			// and are converted.
			if (haxe.root.Reflect.hasField(value, "clanWarSquads")) {
				this._clanWarSquads = new DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>>(new System.Func<string, int>((PlayerData_new_711__Fun_66.__hx_current ?? (PlayerData_new_711__Fun_66.__hx_current = new PlayerData_new_711__Fun_66())).Delegate), new System.Func<object, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>>((PlayerData_new_711__Fun_63.__hx_current ?? (PlayerData_new_711__Fun_63.__hx_current = new PlayerData_new_711__Fun_63())).Delegate), haxe.lang.Runtime.getField(value, "clanWarSquads", 414590219, true));
			}
			// Optional count stored as int?; null when absent.
			if (haxe.root.Reflect.hasField(value, "counterIapPurchased")) {
				this._counterIapPurchased = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "counterIapPurchased", 1033356775, true)));
			}
			// Optional nested AdviceData, null when absent.
			if (haxe.root.Reflect.hasField(value, "currentAdvice")) {
				this._currentAdvice = new global::lanvetor.evtedor.gameData.AdviceData(haxe.lang.Runtime.getField(value, "currentAdvice", 240890897, true));
			}
			// Optional nested BattleData, null when absent. Dispatch can later replace it, clear
			// it with null, or forward deeper paths into it.
			if (haxe.root.Reflect.hasField(value, "currentBattle")) {
				this._currentBattle = new global::lanvetor.evtedor.gameData.BattleData(haxe.lang.Runtime.getField(value, "currentBattle", 960054865, true));
			}
			// Optional nested record, built only when present.
			if (haxe.root.Reflect.hasField(value, "dailyRewardsChainData")) {
				this._dailyRewardsChainData = new global::lanvetor.evtedor.gameData.DailyRewardsChainData(haxe.lang.Runtime.getField(value, "dailyRewardsChainData", 532406016, true));
			}
			// getField_f yields a double, and the (int) cast truncates it toward zero: 4.9 becomes
			// 4 and -4.9 becomes -4. There is no guard and the field is a plain int, so it cannot
			// record an absent entry.
			this._dailySession = ((int)(haxe.lang.Runtime.getField_f(value, "dailySession", 1228020861, true)));
			// Optional string-to-int map, null when absent.
			if (haxe.root.Reflect.hasField(value, "deepLinkCampaignCount")) {
				this._deepLinkCampaignCount = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_62.__hx_current ?? (PlayerData_new_711__Fun_62.__hx_current = new PlayerData_new_711__Fun_62())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_61.__hx_current ?? (PlayerData_new_711__Fun_61.__hx_current = new PlayerData_new_711__Fun_61())).Delegate), haxe.lang.Runtime.getField(value, "deepLinkCampaignCount", 1838052217, true));
			}
			// Optional string-to-double map, null when absent.
			if (haxe.root.Reflect.hasField(value, "deepLinkCampaignTimes")) {
				this._deepLinkCampaignTimes = new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_new_711__Fun_60.__hx_current ?? (PlayerData_new_711__Fun_60.__hx_current = new PlayerData_new_711__Fun_60())).Delegate), new System.Func<object, double>((PlayerData_new_711__Fun_59.__hx_current ?? (PlayerData_new_711__Fun_59.__hx_current = new PlayerData_new_711__Fun_59())).Delegate), haxe.lang.Runtime.getField(value, "deepLinkCampaignTimes", 861990512, true));
			}
			// Optional double, wrapped in double? when present.
			if (haxe.root.Reflect.hasField(value, "deserterRejoinExpireTime")) {
				this._deserterRejoinExpireTime = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "deserterRejoinExpireTime", 469230507, true)));
			}
			// Optional string-to-int map with its own helper pair.
			if (haxe.root.Reflect.hasField(value, "dockResources")) {
				this._dockResources = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_58.__hx_current ?? (PlayerData_new_711__Fun_58.__hx_current = new PlayerData_new_711__Fun_58())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_57.__hx_current ?? (PlayerData_new_711__Fun_57.__hx_current = new PlayerData_new_711__Fun_57())).Delegate), haxe.lang.Runtime.getField(value, "dockResources", 1373166194, true));
			}
			// The toBool result is cast to bool?, so the field has three states: true, false, or
			// null for an absent entry.
			if (haxe.root.Reflect.hasField(value, "facebookRewardReceived")) {
				this._facebookRewardReceived = (bool?)(haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "facebookRewardReceived", 505246102, true)));
			}
			// Required nested record, built without a guard like airport and globalMap.
			this._freeChest = new global::lanvetor.evtedor.gameData.FreeChestData(haxe.lang.Runtime.getField(value, "freeChest", 663620213, true));
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "freeExpertisePoints")) {
				this._freeExpertisePoints = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "freeExpertisePoints", 552114760, true)));
			}
			// Optional double, null when absent.
			if (haxe.root.Reflect.hasField(value, "gemSaleCooldown")) {
				this._gemSaleCooldown = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "gemSaleCooldown", 1139331201, true)));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "gemSalePeriodIndex")) {
				this._gemSalePeriodIndex = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "gemSalePeriodIndex", 733612859, true)));
			}
			// String-to-string map. Because the values are a reference type, the third type
			// argument is string as well.
			if (haxe.root.Reflect.hasField(value, "gifts")) {
				this._gifts = new DispatchingDictionary<string, string, string>(new System.Func<string, string>((PlayerData_new_711__Fun_56.__hx_current ?? (PlayerData_new_711__Fun_56.__hx_current = new PlayerData_new_711__Fun_56())).Delegate), new System.Func<object, string>((PlayerData_new_711__Fun_55.__hx_current ?? (PlayerData_new_711__Fun_55.__hx_current = new PlayerData_new_711__Fun_55())).Delegate), haxe.lang.Runtime.getField(value, "gifts", 335213187, true));
			}
			// Required nested record: GlobalMap receives the raw sub-object without a guard.
			this._globalMap = new global::lanvetor.evtedor.gameData.GlobalMap(haxe.lang.Runtime.getField(value, "globalMap", 1487753465, true));
			// Outer map keyed by string whose values are int-to-int maps. Only the outer level is
			// constructed here; the element delegate builds each inner map.
			if (haxe.root.Reflect.hasField(value, "heroAbilityCards")) {
				this._heroAbilityCards = new DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>>(new System.Func<string, string>((PlayerData_new_711__Fun_54.__hx_current ?? (PlayerData_new_711__Fun_54.__hx_current = new PlayerData_new_711__Fun_54())).Delegate), new System.Func<object, DispatchingDictionary<int, int, int?>>((PlayerData_new_711__Fun_51.__hx_current ?? (PlayerData_new_711__Fun_51.__hx_current = new PlayerData_new_711__Fun_51())).Delegate), haxe.lang.Runtime.getField(value, "heroAbilityCards", 143020467, true));
			}
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "heroBoostConsumables")) {
				this._heroBoostConsumables = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_50.__hx_current ?? (PlayerData_new_711__Fun_50.__hx_current = new PlayerData_new_711__Fun_50())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_49.__hx_current ?? (PlayerData_new_711__Fun_49.__hx_current = new PlayerData_new_711__Fun_49())).Delegate), haxe.lang.Runtime.getField(value, "heroBoostConsumables", 758636583, true));
			}
			// Optional map of HeroCellRewardAbilitiesRecord values keyed by string.
			if (haxe.root.Reflect.hasField(value, "heroCellRewardAbilitiesRecord")) {
				this._heroCellRewardAbilitiesRecord = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord>(new System.Func<string, string>((PlayerData_new_711__Fun_48.__hx_current ?? (PlayerData_new_711__Fun_48.__hx_current = new PlayerData_new_711__Fun_48())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord>((PlayerData_new_711__Fun_47.__hx_current ?? (PlayerData_new_711__Fun_47.__hx_current = new PlayerData_new_711__Fun_47())).Delegate), haxe.lang.Runtime.getField(value, "heroCellRewardAbilitiesRecord", 517831214, true));
			}
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "heroParts")) {
				this._heroParts = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_46.__hx_current ?? (PlayerData_new_711__Fun_46.__hx_current = new PlayerData_new_711__Fun_46())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_45.__hx_current ?? (PlayerData_new_711__Fun_45.__hx_current = new PlayerData_new_711__Fun_45())).Delegate), haxe.lang.Runtime.getField(value, "heroParts", 2041093830, true));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "heroTombsGenerated")) {
				this._heroTombsGenerated = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "heroTombsGenerated", 2047583174, true)));
			}
			// Optional double, null when absent.
			if (haxe.root.Reflect.hasField(value, "heroTombsGeneratedResetTime")) {
				this._heroTombsGeneratedResetTime = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "heroTombsGeneratedResetTime", 1161586902, true)));
			}
			// Required int-keyed map of Hero records; the key delegate converts string keys to
			// int. There is no guard here, and Dispatch has no null branch for it either.
			this._heroes = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>(new System.Func<string, int>((PlayerData_new_711__Fun_44.__hx_current ?? (PlayerData_new_711__Fun_44.__hx_current = new PlayerData_new_711__Fun_44())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Hero>((PlayerData_new_711__Fun_43.__hx_current ?? (PlayerData_new_711__Fun_43.__hx_current = new PlayerData_new_711__Fun_43())).Delegate), haxe.lang.Runtime.getField(value, "heroes", 138740456, true));
			// Required string-keyed map of InboxMessage records, built without a guard.
			this._inboxMessages = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage>(new System.Func<string, string>((PlayerData_new_711__Fun_42.__hx_current ?? (PlayerData_new_711__Fun_42.__hx_current = new PlayerData_new_711__Fun_42())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.InboxMessage>((PlayerData_new_711__Fun_41.__hx_current ?? (PlayerData_new_711__Fun_41.__hx_current = new PlayerData_new_711__Fun_41())).Delegate), haxe.lang.Runtime.getField(value, "inboxMessages", 24930866, true));
			// Optional nested InformersData, null when absent.
			if (haxe.root.Reflect.hasField(value, "informers")) {
				this._informers = new global::lanvetor.evtedor.gameData.InformersData(haxe.lang.Runtime.getField(value, "informers", 2011358045, true));
			}
			// Optional flag stored as bool?; null when absent, which is distinct from false.
			if (haxe.root.Reflect.hasField(value, "isTermsOfUseAccepted")) {
				this._isTermsOfUseAccepted = (bool?)(haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "isTermsOfUseAccepted", 1284990842, true)));
			}
			// Optional nested BattleResult, null when absent.
			if (haxe.root.Reflect.hasField(value, "lastBattleResult")) {
				this._lastBattleResult = new global::lanvetor.evtedor.gameData.BattleResult(haxe.lang.Runtime.getField(value, "lastBattleResult", 1339677611, true));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "lastClanWarId")) {
				this._lastClanWarId = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lastClanWarId", 1209087543, true)));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "lastHeroId")) {
				this._lastHeroId = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "lastHeroId", 1394593131, true)));
			}
			// Required string-to-int map, read with no guard.
			this._levels = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_40.__hx_current ?? (PlayerData_new_711__Fun_40.__hx_current = new PlayerData_new_711__Fun_40())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_39.__hx_current ?? (PlayerData_new_711__Fun_39.__hx_current = new PlayerData_new_711__Fun_39())).Delegate), haxe.lang.Runtime.getField(value, "levels", 609205871, true));
			// Optional nested LotteryDataDef, null when absent.
			if (haxe.root.Reflect.hasField(value, "lotteryData")) {
				this._lotteryData = new global::lanvetor.evtedor.gameData.LotteryDataDef(haxe.lang.Runtime.getField(value, "lotteryData", 331232083, true));
			}
			// Optional nested LayoutData, null when absent.
			if (haxe.root.Reflect.hasField(value, "mapLayouts")) {
				this._mapLayouts = new global::lanvetor.evtedor.gameData.LayoutData(haxe.lang.Runtime.getField(value, "mapLayouts", 1769017165, true));
			}
			// Optional nested record of type PlayerData_matchmakingCooldownedIds, built from its
			// sub-object when present.
			if (haxe.root.Reflect.hasField(value, "matchmakingCooldownedIds")) {
				this._matchmakingCooldownedIds = new global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds(haxe.lang.Runtime.getField(value, "matchmakingCooldownedIds", 1068576190, true));
			}
			// Optional string, null when absent. It is kept separate from the structured
			// maxIapPurchasedData record read next, and the two are set independently.
			if (haxe.root.Reflect.hasField(value, "maxIapPurchased")) {
				this._maxIapPurchased = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "maxIapPurchased", 1694498191, true));
			}
			// Optional nested IapPurchasedPriceData record.
			if (haxe.root.Reflect.hasField(value, "maxIapPurchasedData")) {
				this._maxIapPurchasedData = new global::lanvetor.evtedor.gameData.IapPurchasedPriceData(haxe.lang.Runtime.getField(value, "maxIapPurchasedData", 885781337, true));
			}
			// Required map of ResearchItem values keyed by string, read without a guard.
			this._mines = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>(new System.Func<string, string>((PlayerData_new_711__Fun_38.__hx_current ?? (PlayerData_new_711__Fun_38.__hx_current = new PlayerData_new_711__Fun_38())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ResearchItem>((PlayerData_new_711__Fun_37.__hx_current ?? (PlayerData_new_711__Fun_37.__hx_current = new PlayerData_new_711__Fun_37())).Delegate), haxe.lang.Runtime.getField(value, "mines", 141062784, true));
			// Optional nested MissionsData, null when absent.
			if (haxe.root.Reflect.hasField(value, "missions")) {
				this._missions = new global::lanvetor.evtedor.gameData.MissionsData(haxe.lang.Runtime.getField(value, "missions", 1621328551, true));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "moneySpentIapPurchased")) {
				this._moneySpentIapPurchased = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "moneySpentIapPurchased", 1884821241, true)));
			}
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "npcChainEventStageProgressRecords")) {
				this._npcChainEventStageProgressRecords = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_36.__hx_current ?? (PlayerData_new_711__Fun_36.__hx_current = new PlayerData_new_711__Fun_36())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_35.__hx_current ?? (PlayerData_new_711__Fun_35.__hx_current = new PlayerData_new_711__Fun_35())).Delegate), haxe.lang.Runtime.getField(value, "npcChainEventStageProgressRecords", 889925937, true));
			}
			// Optional int-keyed map of NpcChainEventReward values; keys go through a Func<string,
			// int> delegate.
			if (haxe.root.Reflect.hasField(value, "npcChainRewards")) {
				this._npcChainRewards = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward>(new System.Func<string, int>((PlayerData_new_711__Fun_34.__hx_current ?? (PlayerData_new_711__Fun_34.__hx_current = new PlayerData_new_711__Fun_34())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.NpcChainEventReward>((PlayerData_new_711__Fun_33.__hx_current ?? (PlayerData_new_711__Fun_33.__hx_current = new PlayerData_new_711__Fun_33())).Delegate), haxe.lang.Runtime.getField(value, "npcChainRewards", 651198116, true));
			}
			// Optional map of NpcChainScore values keyed by string.
			if (haxe.root.Reflect.hasField(value, "npcChainScores")) {
				this._npcChainScores = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore>(new System.Func<string, string>((PlayerData_new_711__Fun_32.__hx_current ?? (PlayerData_new_711__Fun_32.__hx_current = new PlayerData_new_711__Fun_32())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.NpcChainScore>((PlayerData_new_711__Fun_31.__hx_current ?? (PlayerData_new_711__Fun_31.__hx_current = new PlayerData_new_711__Fun_31())).Delegate), haxe.lang.Runtime.getField(value, "npcChainScores", 730950753, true));
			}
			// Optional map of ChainEvent values keyed by string.
			if (haxe.root.Reflect.hasField(value, "npcChains")) {
				this._npcChains = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent>(new System.Func<string, string>((PlayerData_new_711__Fun_30.__hx_current ?? (PlayerData_new_711__Fun_30.__hx_current = new PlayerData_new_711__Fun_30())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ChainEvent>((PlayerData_new_711__Fun_29.__hx_current ?? (PlayerData_new_711__Fun_29.__hx_current = new PlayerData_new_711__Fun_29())).Delegate), haxe.lang.Runtime.getField(value, "npcChains", 714946835, true));
			}
			// Required nested OffersData, built without a guard.
			this._offers = new global::lanvetor.evtedor.gameData.OffersData(haxe.lang.Runtime.getField(value, "offers", 1614086999, true));
			// Arrays are converted element by element instead of being handed to one constructor.
			// The entry is cast to haxe.root.Array, so a present entry of any other type throws
			// InvalidCastException and aborts construction.
			if (haxe.root.Reflect.hasField(value, "openChestResults")) {
				haxe.root.Array items = ((haxe.root.Array)(haxe.lang.Runtime.getField(value, "openChestResults", 635206431, true)));
				// length is read once, and the loop below uses this copy as its counter.
				int count = items.length;
				// The result has the source's length, so an empty source gives a zero-length
				// array, not null. The field stays null only when the entry is absent.
				global::lanvetor.evtedor.gameData.OpenChestResultInfo[] results = new global::lanvetor.evtedor.gameData.OpenChestResultInfo[count];
				// Post-decrement fills from the end. With 3 items the test sees 3, 2 and 1 and
				// writes indices 2, 1 and 0, then sees 0 and stops with count at -1. The result
				// keeps the source's index order; only the fill runs backward.
				while (((count--) > 0)) {
					// Each element goes to the OpenChestResultInfo constructor. An exception from
					// any element leaves the loop and the whole PlayerData constructor.
					results[count] = new global::lanvetor.evtedor.gameData.OpenChestResultInfo(items.__get(count));
				}
				// Stored only after the loop has converted every element.
				this._openChestResults = results;
			}
			// Required nested options record of type PlayerData_options, built without a guard.
			this._options = new global::lanvetor.evtedor.gameData.PlayerData_options(haxe.lang.Runtime.getField(value, "options", 1610494814, true));
			// Optional int-keyed map of PendingPaymentData; string keys are converted through a
			// Func<string, int> delegate.
			if (haxe.root.Reflect.hasField(value, "pendingPayments")) {
				this._pendingPayments = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData>(new System.Func<string, int>((PlayerData_new_711__Fun_28.__hx_current ?? (PlayerData_new_711__Fun_28.__hx_current = new PlayerData_new_711__Fun_28())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.PendingPaymentData>((PlayerData_new_711__Fun_27.__hx_current ?? (PlayerData_new_711__Fun_27.__hx_current = new PlayerData_new_711__Fun_27())).Delegate), haxe.lang.Runtime.getField(value, "pendingPayments", 111623716, true));
			}
			// Required nested Player record, built without a guard.
			this._player = new global::lanvetor.evtedor.gameData.Player(haxe.lang.Runtime.getField(value, "player", 934865761, true));
			// Optional double, null when absent.
			if (haxe.root.Reflect.hasField(value, "previousSessionStartTime")) {
				this._previousSessionStartTime = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "previousSessionStartTime", 2033854896, true)));
			}
			// Required string converted with toString and no guard. Dispatch converts it the same
			// way, with no null branch.
			this._primaryLocation = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "primaryLocation", 1648163863, true));
			// Required string, read the same way as primaryLocation.
			this._primaryMap = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "primaryMap", 1995130874, true));
			// Required double read with getField_f and stored as is, with no cast.
			this._randomSeed = haxe.lang.Runtime.getField_f(value, "randomSeed", 1009094932, true);
			// Optional double, null when absent.
			if (haxe.root.Reflect.hasField(value, "recentIapPurchasedTime")) {
				this._recentIapPurchasedTime = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "recentIapPurchasedTime", 380164403, true)));
			}
			// Required double read with getField_f and stored without conversion.
			this._registerDate = haxe.lang.Runtime.getField_f(value, "registerDate", 1045599793, true);
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "reputation")) {
				this._reputation = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_26.__hx_current ?? (PlayerData_new_711__Fun_26.__hx_current = new PlayerData_new_711__Fun_26())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_25.__hx_current ?? (PlayerData_new_711__Fun_25.__hx_current = new PlayerData_new_711__Fun_25())).Delegate), haxe.lang.Runtime.getField(value, "reputation", 1779036217, true));
			}
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "resourceLimits")) {
				this._resourceLimits = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_24.__hx_current ?? (PlayerData_new_711__Fun_24.__hx_current = new PlayerData_new_711__Fun_24())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_23.__hx_current ?? (PlayerData_new_711__Fun_23.__hx_current = new PlayerData_new_711__Fun_23())).Delegate), haxe.lang.Runtime.getField(value, "resourceLimits", 404853830, true));
			}
			// Optional nested ResourceSaleData record.
			if (haxe.root.Reflect.hasField(value, "resourceSale")) {
				this._resourceSale = new global::lanvetor.evtedor.gameData.ResourceSaleData(haxe.lang.Runtime.getField(value, "resourceSale", 330336885, true));
			}
			// Optional double, null when absent.
			if (haxe.root.Reflect.hasField(value, "resourceSaleCooldown")) {
				this._resourceSaleCooldown = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "resourceSaleCooldown", 569610048, true)));
			}
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "resourceSalePickupRes")) {
				this._resourceSalePickupRes = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_22.__hx_current ?? (PlayerData_new_711__Fun_22.__hx_current = new PlayerData_new_711__Fun_22())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_21.__hx_current ?? (PlayerData_new_711__Fun_21.__hx_current = new PlayerData_new_711__Fun_21())).Delegate), haxe.lang.Runtime.getField(value, "resourceSalePickupRes", 1664973839, true));
			}
			// Required string-to-int map read with no guard, unlike the other resource maps around
			// it.
			this._resourcesRate = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_20.__hx_current ?? (PlayerData_new_711__Fun_20.__hx_current = new PlayerData_new_711__Fun_20())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_19.__hx_current ?? (PlayerData_new_711__Fun_19.__hx_current = new PlayerData_new_711__Fun_19())).Delegate), haxe.lang.Runtime.getField(value, "resourcesRate", 162049381, true));
			// Optional nested RewardedVideoData record.
			if (haxe.root.Reflect.hasField(value, "rewardedVideoData")) {
				this._rewardedVideoData = new global::lanvetor.evtedor.gameData.RewardedVideoData(haxe.lang.Runtime.getField(value, "rewardedVideoData", 679231703, true));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "sacrificedHeroesCount")) {
				this._sacrificedHeroesCount = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "sacrificedHeroesCount", 79233012, true)));
			}
			// Optional map of SaleData values keyed by string.
			if (haxe.root.Reflect.hasField(value, "sales")) {
				this._sales = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData>(new System.Func<string, string>((PlayerData_new_711__Fun_18.__hx_current ?? (PlayerData_new_711__Fun_18.__hx_current = new PlayerData_new_711__Fun_18())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.SaleData>((PlayerData_new_711__Fun_17.__hx_current ?? (PlayerData_new_711__Fun_17.__hx_current = new PlayerData_new_711__Fun_17())).Delegate), haxe.lang.Runtime.getField(value, "sales", 2005185548, true));
			}
			// getField_f gives a double that is cast to int, which truncates any fraction toward
			// zero: 12.7 becomes 12. The plain int field cannot hold null.
			this._sessionNumber = ((int)(haxe.lang.Runtime.getField_f(value, "sessionNumber", 294139583, true)));
			// Required double, stored without conversion.
			this._sessionStartTime = haxe.lang.Runtime.getField_f(value, "sessionStartTime", 720663385, true);
			// Required int-keyed map of Squad records; keys go through a Func<string, int>
			// delegate.
			this._squads = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(new System.Func<string, int>((PlayerData_new_711__Fun_16.__hx_current ?? (PlayerData_new_711__Fun_16.__hx_current = new PlayerData_new_711__Fun_16())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Squad>((PlayerData_new_711__Fun_15.__hx_current ?? (PlayerData_new_711__Fun_15.__hx_current = new PlayerData_new_711__Fun_15())).Delegate), haxe.lang.Runtime.getField(value, "squads", 1492251769, true));
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "srPaymentSlotId")) {
				this._srPaymentSlotId = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "srPaymentSlotId", 1778332928, true)));
			}
			// Optional string, null when absent.
			if (haxe.root.Reflect.hasField(value, "srPaymentWallId")) {
				this._srPaymentWallId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "srPaymentWallId", 738365196, true));
			}
			// Optional map of SrPaymentWall values keyed by string.
			if (haxe.root.Reflect.hasField(value, "srPayments")) {
				this._srPayments = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall>(new System.Func<string, string>((PlayerData_new_711__Fun_14.__hx_current ?? (PlayerData_new_711__Fun_14.__hx_current = new PlayerData_new_711__Fun_14())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.SrPaymentWall>((PlayerData_new_711__Fun_13.__hx_current ?? (PlayerData_new_711__Fun_13.__hx_current = new PlayerData_new_711__Fun_13())).Delegate), haxe.lang.Runtime.getField(value, "srPayments", 1498190444, true));
			}
			// Optional map of Statue values keyed by string.
			if (haxe.root.Reflect.hasField(value, "statues")) {
				this._statues = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>(new System.Func<string, string>((PlayerData_new_711__Fun_12.__hx_current ?? (PlayerData_new_711__Fun_12.__hx_current = new PlayerData_new_711__Fun_12())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Statue>((PlayerData_new_711__Fun_11.__hx_current ?? (PlayerData_new_711__Fun_11.__hx_current = new PlayerData_new_711__Fun_11())).Delegate), haxe.lang.Runtime.getField(value, "statues", 913201359, true));
			}
			// Optional nested SubscriptionData record.
			if (haxe.root.Reflect.hasField(value, "subscription")) {
				this._subscription = new global::lanvetor.evtedor.gameData.SubscriptionData(haxe.lang.Runtime.getField(value, "subscription", 906034973, true));
			}
			// Two-level map: string keys lead to string-keyed maps of OfferData, each built by the
			// element delegate from its raw value.
			if (haxe.root.Reflect.hasField(value, "tempIapOffers")) {
				this._tempIapOffers = new DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>>(new System.Func<string, string>((PlayerData_new_711__Fun_10.__hx_current ?? (PlayerData_new_711__Fun_10.__hx_current = new PlayerData_new_711__Fun_10())).Delegate), new System.Func<object, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>>((PlayerData_new_711__Fun_7.__hx_current ?? (PlayerData_new_711__Fun_7.__hx_current = new PlayerData_new_711__Fun_7())).Delegate), haxe.lang.Runtime.getField(value, "tempIapOffers", 606655835, true));
			}
			// ProductSaleType comes from the defData namespace, unlike the gameData records around
			// it. It is built only when present.
			if (haxe.root.Reflect.hasField(value, "tempIapSale")) {
				this._tempIapSale = new lanvetor.evtedor.defData.ProductSaleType(haxe.lang.Runtime.getField(value, "tempIapSale", 1900678027, true));
			}
			// Optional nested Tournament record.
			if (haxe.root.Reflect.hasField(value, "tournament")) {
				this._tournament = new global::lanvetor.evtedor.gameData.Tournament(haxe.lang.Runtime.getField(value, "tournament", 1585520105, true));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "tutorDoneSessionNumber")) {
				this._tutorDoneSessionNumber = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "tutorDoneSessionNumber", 1077213255, true)));
			}
			// Optional int, null when absent.
			if (haxe.root.Reflect.hasField(value, "tutorialBattleCnt")) {
				this._tutorialBattleCnt = (int?)(haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "tutorialBattleCnt", 2135749011, true)));
			}
			// Optional string, null when absent.
			if (haxe.root.Reflect.hasField(value, "tutorialCapturedCellId")) {
				this._tutorialCapturedCellId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "tutorialCapturedCellId", 1522355737, true));
			}
			// Optional string-to-int map.
			if (haxe.root.Reflect.hasField(value, "tutorialSessionListeners")) {
				this._tutorialSessionListeners = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_new_711__Fun_6.__hx_current ?? (PlayerData_new_711__Fun_6.__hx_current = new PlayerData_new_711__Fun_6())).Delegate), new System.Func<object, int>((PlayerData_new_711__Fun_5.__hx_current ?? (PlayerData_new_711__Fun_5.__hx_current = new PlayerData_new_711__Fun_5())).Delegate), haxe.lang.Runtime.getField(value, "tutorialSessionListeners", 873241351, true));
			}
			// Optional string, null when absent.
			if (haxe.root.Reflect.hasField(value, "tutorialStage")) {
				this._tutorialStage = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "tutorialStage", 1499459136, true));
			}
			// String array built the same way as openChestResults: the entry is cast to
			// haxe.root.Array, so a non-array entry throws InvalidCastException, and then each
			// element is converted.
			if (haxe.root.Reflect.hasField(value, "tutorialStageQueue")) {
				haxe.root.Array stages = ((haxe.root.Array)(haxe.lang.Runtime.getField(value, "tutorialStageQueue", 1175480113, true)));
				// Counter for the backward fill below.
				int stageCount = stages.length;
				// Same length as the source, so zero items give an empty array rather than null.
				string[] queue = new string[stageCount];
				// Counts down as in the chest loop: 2 items write index 1 and then index 0, which
				// keeps the source order.
				while (((stageCount--) > 0)) {
					// toString is applied to each element, so every slot holds a string.
					queue[stageCount] = haxe.lang.Runtime.toString(stages.__get(stageCount));
				}
				// Assigned once every element has been converted.
				this._tutorialStageQueue = queue;
			}
			// Optional string-to-bool map with bool? as its third type argument.
			if (haxe.root.Reflect.hasField(value, "tutorialStagesDone")) {
				this._tutorialStagesDone = new DispatchingDictionary<string, bool, bool?>(new System.Func<string, string>((PlayerData_new_711__Fun_4.__hx_current ?? (PlayerData_new_711__Fun_4.__hx_current = new PlayerData_new_711__Fun_4())).Delegate), new System.Func<object, bool>((PlayerData_new_711__Fun_3.__hx_current ?? (PlayerData_new_711__Fun_3.__hx_current = new PlayerData_new_711__Fun_3())).Delegate), haxe.lang.Runtime.getField(value, "tutorialStagesDone", 961821781, true));
			}
			// Optional double, null when absent.
			if (haxe.root.Reflect.hasField(value, "tzOffset")) {
				this._tzOffset = (double?)(haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "tzOffset", 1357535673, true)));
			}
			// Optional string-to-double map.
			if (haxe.root.Reflect.hasField(value, "unitMutators")) {
				this._unitMutators = new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_new_711__Fun_2.__hx_current ?? (PlayerData_new_711__Fun_2.__hx_current = new PlayerData_new_711__Fun_2())).Delegate), new System.Func<object, double>((PlayerData_new_711__Fun_1.__hx_current ?? (PlayerData_new_711__Fun_1.__hx_current = new PlayerData_new_711__Fun_1())).Delegate), haxe.lang.Runtime.getField(value, "unitMutators", 499058165, true));
			}
			// Required map of ResearchItem values keyed by string, built without a guard.
			this._units = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>(new System.Func<string, string>((PlayerData_new_711__Fun_0.__hx_current ?? (PlayerData_new_711__Fun_0.__hx_current = new PlayerData_new_711__Fun_0())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ResearchItem>((PlayerData_new_711__Fun.__hx_current ?? (PlayerData_new_711__Fun.__hx_current = new PlayerData_new_711__Fun())).Delegate), haxe.lang.Runtime.getField(value, "units", 652700015, true));
			// Required string, read last and with no guard.
			this._userId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "userId", 1106197254, true));
		}
		
		/// <summary>
		/// Each public Changed event is raised only by Dispatch, right after the matching field has
		/// been replaced, and receives the new value. The invocation runs synchronously inside
		/// Dispatch, so a handler that throws leaves the field already updated and the exception
		/// reaches the Dispatch caller. Events are declared in reverse name order.
		/// </summary>
		public event System.Action<string> userIdChanged;
		
		/// <summary>
		/// Raised with the newly built units map when the whole map is replaced. Changes forwarded
		/// into the existing map do not raise it.
		/// </summary>
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>> unitsChanged;
		
		/// <summary>
		/// Receives null when Dispatch is sent null for unitMutators, because that case clears the
		/// field.
		/// </summary>
		public event System.Action<DispatchingDictionary<string, double, double?>> unitMutatorsChanged;
		
		/// <summary>
		/// The argument type double? matches the field, so subscribers also see a null assignment.
		/// </summary>
		public event System.Action<double?> tzOffsetChanged;
		
		/// <summary>
		/// Raised only when tutorialStagesDone is replaced as a whole map.
		/// </summary>
		public event System.Action<DispatchingDictionary<string, bool, bool?>> tutorialStagesDoneChanged;
		
		/// <summary>
		/// Receives the newly converted array, or null when Dispatch was sent null.
		/// </summary>
		public event System.Action<string[]> tutorialStageQueueChanged;
		
		/// <summary>
		/// Receives the new tutorial stage string, or null.
		/// </summary>
		public event System.Action<string> tutorialStageChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> tutorialSessionListenersChanged;
		
		public event System.Action<string> tutorialCapturedCellIdChanged;
		
		public event System.Action<int?> tutorialBattleCntChanged;
		
		public event System.Action<int?> tutorDoneSessionNumberChanged;
		
		/// <summary>
		/// Raised only when the whole Tournament is replaced or cleared. Updates forwarded into the
		/// existing Tournament leave it silent.
		/// </summary>
		public event System.Action<global::lanvetor.evtedor.gameData.Tournament> tournamentChanged;
		
		public event System.Action<lanvetor.evtedor.defData.ProductSaleType> tempIapSaleChanged;
		
		public event System.Action<DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>>> tempIapOffersChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.SubscriptionData> subscriptionChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>> statuesChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall>> srPaymentsChanged;
		
		public event System.Action<string> srPaymentWallIdChanged;
		
		public event System.Action<int?> srPaymentSlotIdChanged;
		
		public event System.Action<DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>> squadsChanged;
		
		/// <summary>
		/// The argument is not nullable because sessionStartTime is a required double and its
		/// Dispatch case has no null branch.
		/// </summary>
		public event System.Action<double> sessionStartTimeChanged;
		
		/// <summary>
		/// int argument; Dispatch converts the incoming value with toInt before raising it.
		/// </summary>
		public event System.Action<int> sessionNumberChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData>> salesChanged;
		
		public event System.Action<int?> sacrificedHeroesCountChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.RewardedVideoData> rewardedVideoDataChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> resourcesRateChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> resourceSalePickupResChanged;
		
		public event System.Action<double?> resourceSaleCooldownChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.ResourceSaleData> resourceSaleChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> resourceLimitsChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> reputationChanged;
		
		public event System.Action<double> registerDateChanged;
		
		public event System.Action<double?> recentIapPurchasedTimeChanged;
		
		public event System.Action<double> randomSeedChanged;
		
		public event System.Action<string> primaryMapChanged;
		
		public event System.Action<string> primaryLocationChanged;
		
		public event System.Action<double?> previousSessionStartTimeChanged;
		
		/// <summary>
		/// Raised when Dispatch replaces the Player record, not when a deeper path is forwarded
		/// into it.
		/// </summary>
		public event System.Action<global::lanvetor.evtedor.gameData.Player> playerChanged;
		
		public event System.Action<DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData>> pendingPaymentsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.PlayerData_options> optionsChanged;
		
		/// <summary>
		/// Receives the converted array; changes to its elements made through the getter never
		/// raise it.
		/// </summary>
		public event System.Action<global::lanvetor.evtedor.gameData.OpenChestResultInfo[]> openChestResultsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.OffersData> offersChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent>> npcChainsChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore>> npcChainScoresChanged;
		
		public event System.Action<DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward>> npcChainRewardsChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> npcChainEventStageProgressRecordsChanged;
		
		public event System.Action<int?> moneySpentIapPurchasedChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.MissionsData> missionsChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>> minesChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.IapPurchasedPriceData> maxIapPurchasedDataChanged;
		
		public event System.Action<string> maxIapPurchasedChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds> matchmakingCooldownedIdsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.LayoutData> mapLayoutsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.LotteryDataDef> lotteryDataChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> levelsChanged;
		
		public event System.Action<int?> lastHeroIdChanged;
		
		public event System.Action<int?> lastClanWarIdChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.BattleResult> lastBattleResultChanged;
		
		public event System.Action<bool?> isTermsOfUseAcceptedChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.InformersData> informersChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage>> inboxMessagesChanged;
		
		/// <summary>
		/// Raised with the new heroes map on replacement. Updates to individual heroes go to the
		/// existing map and do not raise this event.
		/// </summary>
		public event System.Action<DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>> heroesChanged;
		
		public event System.Action<double?> heroTombsGeneratedResetTimeChanged;
		
		public event System.Action<int?> heroTombsGeneratedChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> heroPartsChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord>> heroCellRewardAbilitiesRecordChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> heroBoostConsumablesChanged;
		
		public event System.Action<DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>>> heroAbilityCardsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.GlobalMap> globalMapChanged;
		
		public event System.Action<DispatchingDictionary<string, string, string>> giftsChanged;
		
		public event System.Action<int?> gemSalePeriodIndexChanged;
		
		public event System.Action<double?> gemSaleCooldownChanged;
		
		public event System.Action<int?> freeExpertisePointsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.FreeChestData> freeChestChanged;
		
		public event System.Action<bool?> facebookRewardReceivedChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> dockResourcesChanged;
		
		public event System.Action<double?> deserterRejoinExpireTimeChanged;
		
		public event System.Action<DispatchingDictionary<string, double, double?>> deepLinkCampaignTimesChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> deepLinkCampaignCountChanged;
		
		/// <summary>
		/// int argument, matching the non-nullable dailySession field.
		/// </summary>
		public event System.Action<int> dailySessionChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.DailyRewardsChainData> dailyRewardsChainDataChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.BattleData> currentBattleChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.AdviceData> currentAdviceChanged;
		
		public event System.Action<int?> counterIapPurchasedChanged;
		
		public event System.Action<DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>>> clanWarSquadsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.ClanWarFirstPeriod> clanWarFirstPeriodChanged;
		
		public event System.Action<string> clanRoleChanged;
		
		public event System.Action<string> clanRequestIdChanged;
		
		public event System.Action<DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>> clanPerksTreesChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData>> clanJoinCooldownsChanged;
		
		public event System.Action<string> clanIdChanged;
		
		public event System.Action<double?> clanDonateTimeChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> clanDonateResourcesChanged;
		
		public event System.Action<int?> clanDonateLimitResetsChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> chestsChanged;
		
		public event System.Action<DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>>> chestUrnsChanged;
		
		public event System.Action<DispatchingDictionary<string, double, double?>> chestRandomSeedsChanged;
		
		public event System.Action<DispatchingDictionary<string, double, double?>> buffsChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.BlackMarketState> blackMarketStateChanged;
		
		public event System.Action<DispatchingDictionary<int, lanvetor.evtedor.battleReport.BattleReport, lanvetor.evtedor.battleReport.BattleReport>> battleReportsChanged;
		
		public event System.Action<string> battleOfferIdChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.BaseSkinData> baseSkinChanged;
		
		public event System.Action<string> authKeyChanged;
		
		public event System.Action<string> appsFlyerSourceChanged;
		
		public event System.Action<string> appsFlyerCampaignChanged;
		
		public event System.Action<global::lanvetor.evtedor.gameData.AirportData> airportChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>> actionsChanged;
		
		public event System.Action<DispatchingDictionary<string, global::lanvetor.evtedor.gameData.AchievementState, global::lanvetor.evtedor.gameData.AchievementState>> achievementsChanged;
		
		/// <summary>
		/// Declared last, although its field is the first one the constructor reads.
		/// </summary>
		public event System.Action<double?> accurateSessionStartTimeChanged;
		
		/// <summary>
		/// Backing fields are protected and, within this class, are written only by the constructor
		/// and Dispatch. A nullable type marks an entry the input may omit: null means the
		/// constructor found no entry or Dispatch was sent null.
		/// </summary>
		protected double? _accurateSessionStartTime;
		
		/// <summary>
		/// Never set to null by code in this class: the constructor and Dispatch both assign it
		/// from a new expression.
		/// </summary>
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.AchievementState, global::lanvetor.evtedor.gameData.AchievementState> _achievements;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> _actions;
		
		/// <summary>
		/// Like the other records read without a guard, it is assigned only from new expressions
		/// here, so it is never null after construction.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.AirportData _airport;
		
		protected string _appsFlyerCampaign;
		
		protected string _appsFlyerSource;
		
		protected string _authKey;
		
		protected global::lanvetor.evtedor.gameData.BaseSkinData _baseSkin;
		
		protected string _battleOfferId;
		
		protected DispatchingDictionary<int, lanvetor.evtedor.battleReport.BattleReport, lanvetor.evtedor.battleReport.BattleReport> _battleReports;
		
		protected global::lanvetor.evtedor.gameData.BlackMarketState _blackMarketState;
		
		protected DispatchingDictionary<string, double, double?> _buffs;
		
		protected DispatchingDictionary<string, double, double?> _chestRandomSeeds;
		
		protected DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>> _chestUrns;
		
		protected DispatchingDictionary<string, int, int?> _chests;
		
		protected int? _clanDonateLimitResets;
		
		protected DispatchingDictionary<string, int, int?> _clanDonateResources;
		
		protected double? _clanDonateTime;
		
		protected string _clanId;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData> _clanJoinCooldowns;
		
		protected DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> _clanPerksTrees;
		
		protected string _clanRequestId;
		
		protected string _clanRole;
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriod _clanWarFirstPeriod;
		
		protected DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>> _clanWarSquads;
		
		protected int? _counterIapPurchased;
		
		protected global::lanvetor.evtedor.gameData.AdviceData _currentAdvice;
		
		protected global::lanvetor.evtedor.gameData.BattleData _currentBattle;
		
		protected global::lanvetor.evtedor.gameData.DailyRewardsChainData _dailyRewardsChainData;
		
		/// <summary>
		/// Plain int, filled by truncating a double in the constructor and by toInt in Dispatch.
		/// </summary>
		protected int _dailySession;
		
		protected DispatchingDictionary<string, int, int?> _deepLinkCampaignCount;
		
		protected DispatchingDictionary<string, double, double?> _deepLinkCampaignTimes;
		
		protected double? _deserterRejoinExpireTime;
		
		protected DispatchingDictionary<string, int, int?> _dockResources;
		
		protected bool? _facebookRewardReceived;
		
		protected global::lanvetor.evtedor.gameData.FreeChestData _freeChest;
		
		protected int? _freeExpertisePoints;
		
		protected double? _gemSaleCooldown;
		
		protected int? _gemSalePeriodIndex;
		
		protected DispatchingDictionary<string, string, string> _gifts;
		
		protected global::lanvetor.evtedor.gameData.GlobalMap _globalMap;
		
		protected DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>> _heroAbilityCards;
		
		protected DispatchingDictionary<string, int, int?> _heroBoostConsumables;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord> _heroCellRewardAbilitiesRecord;
		
		protected DispatchingDictionary<string, int, int?> _heroParts;
		
		protected int? _heroTombsGenerated;
		
		protected double? _heroTombsGeneratedResetTime;
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> _heroes;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage> _inboxMessages;
		
		protected global::lanvetor.evtedor.gameData.InformersData _informers;
		
		protected bool? _isTermsOfUseAccepted;
		
		protected global::lanvetor.evtedor.gameData.BattleResult _lastBattleResult;
		
		protected int? _lastClanWarId;
		
		protected int? _lastHeroId;
		
		protected DispatchingDictionary<string, int, int?> _levels;
		
		protected global::lanvetor.evtedor.gameData.LotteryDataDef _lotteryData;
		
		protected global::lanvetor.evtedor.gameData.LayoutData _mapLayouts;
		
		protected global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds _matchmakingCooldownedIds;
		
		protected string _maxIapPurchased;
		
		protected global::lanvetor.evtedor.gameData.IapPurchasedPriceData _maxIapPurchasedData;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> _mines;
		
		protected global::lanvetor.evtedor.gameData.MissionsData _missions;
		
		protected int? _moneySpentIapPurchased;
		
		protected DispatchingDictionary<string, int, int?> _npcChainEventStageProgressRecords;
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward> _npcChainRewards;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore> _npcChainScores;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent> _npcChains;
		
		protected global::lanvetor.evtedor.gameData.OffersData _offers;
		
		/// <summary>
		/// Null only when the entry was absent or Dispatch was sent null; otherwise it holds an
		/// array of the source's length.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.OpenChestResultInfo[] _openChestResults;
		
		protected global::lanvetor.evtedor.gameData.PlayerData_options _options;
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData> _pendingPayments;
		
		protected global::lanvetor.evtedor.gameData.Player _player;
		
		protected double? _previousSessionStartTime;
		
		protected string _primaryLocation;
		
		protected string _primaryMap;
		
		/// <summary>
		/// Plain double that is never null; both the constructor and Dispatch store it without a
		/// null branch.
		/// </summary>
		protected double _randomSeed;
		
		protected double? _recentIapPurchasedTime;
		
		protected double _registerDate;
		
		protected DispatchingDictionary<string, int, int?> _reputation;
		
		protected DispatchingDictionary<string, int, int?> _resourceLimits;
		
		protected global::lanvetor.evtedor.gameData.ResourceSaleData _resourceSale;
		
		protected double? _resourceSaleCooldown;
		
		protected DispatchingDictionary<string, int, int?> _resourceSalePickupRes;
		
		protected DispatchingDictionary<string, int, int?> _resourcesRate;
		
		protected global::lanvetor.evtedor.gameData.RewardedVideoData _rewardedVideoData;
		
		protected int? _sacrificedHeroesCount;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData> _sales;
		
		protected int _sessionNumber;
		
		protected double _sessionStartTime;
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _squads;
		
		protected int? _srPaymentSlotId;
		
		protected string _srPaymentWallId;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall> _srPayments;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue> _statues;
		
		protected global::lanvetor.evtedor.gameData.SubscriptionData _subscription;
		
		protected DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>> _tempIapOffers;
		
		protected lanvetor.evtedor.defData.ProductSaleType _tempIapSale;
		
		protected global::lanvetor.evtedor.gameData.Tournament _tournament;
		
		protected int? _tutorDoneSessionNumber;
		
		protected int? _tutorialBattleCnt;
		
		protected string _tutorialCapturedCellId;
		
		protected DispatchingDictionary<string, int, int?> _tutorialSessionListeners;
		
		protected string _tutorialStage;
		
		/// <summary>
		/// String array field with the same null rules as _openChestResults.
		/// </summary>
		protected string[] _tutorialStageQueue;
		
		protected DispatchingDictionary<string, bool, bool?> _tutorialStagesDone;
		
		protected double? _tzOffset;
		
		protected DispatchingDictionary<string, double, double?> _unitMutators;
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> _units;
		
		/// <summary>
		/// Required string; the constructor and Dispatch both convert it with toString and no null
		/// branch.
		/// </summary>
		protected string _userId;
		
		/// <summary>
		/// Public properties are read-only. Each one returns its field through a protected _get_
		/// method that adds nothing, so a read always gives the current field reference.
		/// </summary>
		public string userId {
			get {
				return this._get_userId();
			}
		}
		
		
		/// <summary>
		/// Dispatch forwards deeper unit paths through this property, which returns the same map as
		/// _units.
		/// </summary>
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> units {
			get {
				return this._get_units();
			}
		}
		
		
		public DispatchingDictionary<string, double, double?> unitMutators {
			get {
				return this._get_unitMutators();
			}
		}
		
		
		public double? tzOffset {
			get {
				return this._get_tzOffset();
			}
		}
		
		
		public DispatchingDictionary<string, bool, bool?> tutorialStagesDone {
			get {
				return this._get_tutorialStagesDone();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array itself, not a copy.
		/// </summary>
		public string[] tutorialStageQueue {
			get {
				return this._get_tutorialStageQueue();
			}
		}
		
		
		public string tutorialStage {
			get {
				return this._get_tutorialStage();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> tutorialSessionListeners {
			get {
				return this._get_tutorialSessionListeners();
			}
		}
		
		
		public string tutorialCapturedCellId {
			get {
				return this._get_tutorialCapturedCellId();
			}
		}
		
		
		public int? tutorialBattleCnt {
			get {
				return this._get_tutorialBattleCnt();
			}
		}
		
		
		public int? tutorDoneSessionNumber {
			get {
				return this._get_tutorDoneSessionNumber();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.Tournament tournament {
			get {
				return this._get_tournament();
			}
		}
		
		
		public lanvetor.evtedor.defData.ProductSaleType tempIapSale {
			get {
				return this._get_tempIapSale();
			}
		}
		
		
		public DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>> tempIapOffers {
			get {
				return this._get_tempIapOffers();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.SubscriptionData subscription {
			get {
				return this._get_subscription();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue> statues {
			get {
				return this._get_statues();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall> srPayments {
			get {
				return this._get_srPayments();
			}
		}
		
		
		public string srPaymentWallId {
			get {
				return this._get_srPaymentWallId();
			}
		}
		
		
		public int? srPaymentSlotId {
			get {
				return this._get_srPaymentSlotId();
			}
		}
		
		
		public DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> squads {
			get {
				return this._get_squads();
			}
		}
		
		
		/// <summary>
		/// Plain double property, so readers have no null case to handle.
		/// </summary>
		public double sessionStartTime {
			get {
				return this._get_sessionStartTime();
			}
		}
		
		
		public int sessionNumber {
			get {
				return this._get_sessionNumber();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData> sales {
			get {
				return this._get_sales();
			}
		}
		
		
		public int? sacrificedHeroesCount {
			get {
				return this._get_sacrificedHeroesCount();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.RewardedVideoData rewardedVideoData {
			get {
				return this._get_rewardedVideoData();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> resourcesRate {
			get {
				return this._get_resourcesRate();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> resourceSalePickupRes {
			get {
				return this._get_resourceSalePickupRes();
			}
		}
		
		
		public double? resourceSaleCooldown {
			get {
				return this._get_resourceSaleCooldown();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.ResourceSaleData resourceSale {
			get {
				return this._get_resourceSale();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> resourceLimits {
			get {
				return this._get_resourceLimits();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> reputation {
			get {
				return this._get_reputation();
			}
		}
		
		
		public double registerDate {
			get {
				return this._get_registerDate();
			}
		}
		
		
		public double? recentIapPurchasedTime {
			get {
				return this._get_recentIapPurchasedTime();
			}
		}
		
		
		public double randomSeed {
			get {
				return this._get_randomSeed();
			}
		}
		
		
		public string primaryMap {
			get {
				return this._get_primaryMap();
			}
		}
		
		
		public string primaryLocation {
			get {
				return this._get_primaryLocation();
			}
		}
		
		
		public double? previousSessionStartTime {
			get {
				return this._get_previousSessionStartTime();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.Player player {
			get {
				return this._get_player();
			}
		}
		
		
		public DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData> pendingPayments {
			get {
				return this._get_pendingPayments();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.PlayerData_options options {
			get {
				return this._get_options();
			}
		}
		
		
		/// <summary>
		/// Returns the stored array itself; callers that write into it change this object's state
		/// without raising any event.
		/// </summary>
		public global::lanvetor.evtedor.gameData.OpenChestResultInfo[] openChestResults {
			get {
				return this._get_openChestResults();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.OffersData offers {
			get {
				return this._get_offers();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent> npcChains {
			get {
				return this._get_npcChains();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore> npcChainScores {
			get {
				return this._get_npcChainScores();
			}
		}
		
		
		public DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward> npcChainRewards {
			get {
				return this._get_npcChainRewards();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> npcChainEventStageProgressRecords {
			get {
				return this._get_npcChainEventStageProgressRecords();
			}
		}
		
		
		public int? moneySpentIapPurchased {
			get {
				return this._get_moneySpentIapPurchased();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.MissionsData missions {
			get {
				return this._get_missions();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> mines {
			get {
				return this._get_mines();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.IapPurchasedPriceData maxIapPurchasedData {
			get {
				return this._get_maxIapPurchasedData();
			}
		}
		
		
		public string maxIapPurchased {
			get {
				return this._get_maxIapPurchased();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds matchmakingCooldownedIds {
			get {
				return this._get_matchmakingCooldownedIds();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.LayoutData mapLayouts {
			get {
				return this._get_mapLayouts();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.LotteryDataDef lotteryData {
			get {
				return this._get_lotteryData();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> levels {
			get {
				return this._get_levels();
			}
		}
		
		
		public int? lastHeroId {
			get {
				return this._get_lastHeroId();
			}
		}
		
		
		public int? lastClanWarId {
			get {
				return this._get_lastClanWarId();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.BattleResult lastBattleResult {
			get {
				return this._get_lastBattleResult();
			}
		}
		
		
		public bool? isTermsOfUseAccepted {
			get {
				return this._get_isTermsOfUseAccepted();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.InformersData informers {
			get {
				return this._get_informers();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage> inboxMessages {
			get {
				return this._get_inboxMessages();
			}
		}
		
		
		public DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> heroes {
			get {
				return this._get_heroes();
			}
		}
		
		
		public double? heroTombsGeneratedResetTime {
			get {
				return this._get_heroTombsGeneratedResetTime();
			}
		}
		
		
		public int? heroTombsGenerated {
			get {
				return this._get_heroTombsGenerated();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> heroParts {
			get {
				return this._get_heroParts();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord> heroCellRewardAbilitiesRecord {
			get {
				return this._get_heroCellRewardAbilitiesRecord();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> heroBoostConsumables {
			get {
				return this._get_heroBoostConsumables();
			}
		}
		
		
		public DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>> heroAbilityCards {
			get {
				return this._get_heroAbilityCards();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.GlobalMap globalMap {
			get {
				return this._get_globalMap();
			}
		}
		
		
		public DispatchingDictionary<string, string, string> gifts {
			get {
				return this._get_gifts();
			}
		}
		
		
		public int? gemSalePeriodIndex {
			get {
				return this._get_gemSalePeriodIndex();
			}
		}
		
		
		public double? gemSaleCooldown {
			get {
				return this._get_gemSaleCooldown();
			}
		}
		
		
		public int? freeExpertisePoints {
			get {
				return this._get_freeExpertisePoints();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.FreeChestData freeChest {
			get {
				return this._get_freeChest();
			}
		}
		
		
		public bool? facebookRewardReceived {
			get {
				return this._get_facebookRewardReceived();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> dockResources {
			get {
				return this._get_dockResources();
			}
		}
		
		
		public double? deserterRejoinExpireTime {
			get {
				return this._get_deserterRejoinExpireTime();
			}
		}
		
		
		public DispatchingDictionary<string, double, double?> deepLinkCampaignTimes {
			get {
				return this._get_deepLinkCampaignTimes();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> deepLinkCampaignCount {
			get {
				return this._get_deepLinkCampaignCount();
			}
		}
		
		
		public int dailySession {
			get {
				return this._get_dailySession();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.DailyRewardsChainData dailyRewardsChainData {
			get {
				return this._get_dailyRewardsChainData();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.BattleData currentBattle {
			get {
				return this._get_currentBattle();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.AdviceData currentAdvice {
			get {
				return this._get_currentAdvice();
			}
		}
		
		
		public int? counterIapPurchased {
			get {
				return this._get_counterIapPurchased();
			}
		}
		
		
		public DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>> clanWarSquads {
			get {
				return this._get_clanWarSquads();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.ClanWarFirstPeriod clanWarFirstPeriod {
			get {
				return this._get_clanWarFirstPeriod();
			}
		}
		
		
		public string clanRole {
			get {
				return this._get_clanRole();
			}
		}
		
		
		public string clanRequestId {
			get {
				return this._get_clanRequestId();
			}
		}
		
		
		public DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> clanPerksTrees {
			get {
				return this._get_clanPerksTrees();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData> clanJoinCooldowns {
			get {
				return this._get_clanJoinCooldowns();
			}
		}
		
		
		public string clanId {
			get {
				return this._get_clanId();
			}
		}
		
		
		public double? clanDonateTime {
			get {
				return this._get_clanDonateTime();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> clanDonateResources {
			get {
				return this._get_clanDonateResources();
			}
		}
		
		
		public int? clanDonateLimitResets {
			get {
				return this._get_clanDonateLimitResets();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> chests {
			get {
				return this._get_chests();
			}
		}
		
		
		public DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>> chestUrns {
			get {
				return this._get_chestUrns();
			}
		}
		
		
		public DispatchingDictionary<string, double, double?> chestRandomSeeds {
			get {
				return this._get_chestRandomSeeds();
			}
		}
		
		
		public DispatchingDictionary<string, double, double?> buffs {
			get {
				return this._get_buffs();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.BlackMarketState blackMarketState {
			get {
				return this._get_blackMarketState();
			}
		}
		
		
		public DispatchingDictionary<int, lanvetor.evtedor.battleReport.BattleReport, lanvetor.evtedor.battleReport.BattleReport> battleReports {
			get {
				return this._get_battleReports();
			}
		}
		
		
		public string battleOfferId {
			get {
				return this._get_battleOfferId();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.BaseSkinData baseSkin {
			get {
				return this._get_baseSkin();
			}
		}
		
		
		public string authKey {
			get {
				return this._get_authKey();
			}
		}
		
		
		public string appsFlyerSource {
			get {
				return this._get_appsFlyerSource();
			}
		}
		
		
		public string appsFlyerCampaign {
			get {
				return this._get_appsFlyerCampaign();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.AirportData airport {
			get {
				return this._get_airport();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> actions {
			get {
				return this._get_actions();
			}
		}
		
		
		public DispatchingDictionary<string, global::lanvetor.evtedor.gameData.AchievementState, global::lanvetor.evtedor.gameData.AchievementState> achievements {
			get {
				return this._get_achievements();
			}
		}
		
		
		public double? accurateSessionStartTime {
			get {
				return this._get_accurateSessionStartTime();
			}
		}
		
		
		/// <summary>
		/// The _get_ methods return their fields unchanged. Nothing is copied, so a caller that
		/// mutates a returned map, record or array changes this object's state without raising a
		/// Changed event.
		/// </summary>
		protected double? _get_accurateSessionStartTime() {
			return this._accurateSessionStartTime;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.AchievementState, global::lanvetor.evtedor.gameData.AchievementState> _get_achievements() {
			return this._achievements;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> _get_actions() {
			return this._actions;
		}
		
		
		protected global::lanvetor.evtedor.gameData.AirportData _get_airport() {
			return this._airport;
		}
		
		
		protected string _get_appsFlyerCampaign() {
			return this._appsFlyerCampaign;
		}
		
		
		protected string _get_appsFlyerSource() {
			return this._appsFlyerSource;
		}
		
		
		protected string _get_authKey() {
			return this._authKey;
		}
		
		
		protected global::lanvetor.evtedor.gameData.BaseSkinData _get_baseSkin() {
			return this._baseSkin;
		}
		
		
		protected string _get_battleOfferId() {
			return this._battleOfferId;
		}
		
		
		protected DispatchingDictionary<int, lanvetor.evtedor.battleReport.BattleReport, lanvetor.evtedor.battleReport.BattleReport> _get_battleReports() {
			return this._battleReports;
		}
		
		
		protected global::lanvetor.evtedor.gameData.BlackMarketState _get_blackMarketState() {
			return this._blackMarketState;
		}
		
		
		protected DispatchingDictionary<string, double, double?> _get_buffs() {
			return this._buffs;
		}
		
		
		protected DispatchingDictionary<string, double, double?> _get_chestRandomSeeds() {
			return this._chestRandomSeeds;
		}
		
		
		protected DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>> _get_chestUrns() {
			return this._chestUrns;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_chests() {
			return this._chests;
		}
		
		
		protected int? _get_clanDonateLimitResets() {
			return this._clanDonateLimitResets;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_clanDonateResources() {
			return this._clanDonateResources;
		}
		
		
		protected double? _get_clanDonateTime() {
			return this._clanDonateTime;
		}
		
		
		protected string _get_clanId() {
			return this._clanId;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData> _get_clanJoinCooldowns() {
			return this._clanJoinCooldowns;
		}
		
		
		protected DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>> _get_clanPerksTrees() {
			return this._clanPerksTrees;
		}
		
		
		protected string _get_clanRequestId() {
			return this._clanRequestId;
		}
		
		
		protected string _get_clanRole() {
			return this._clanRole;
		}
		
		
		protected global::lanvetor.evtedor.gameData.ClanWarFirstPeriod _get_clanWarFirstPeriod() {
			return this._clanWarFirstPeriod;
		}
		
		
		protected DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>> _get_clanWarSquads() {
			return this._clanWarSquads;
		}
		
		
		protected int? _get_counterIapPurchased() {
			return this._counterIapPurchased;
		}
		
		
		protected global::lanvetor.evtedor.gameData.AdviceData _get_currentAdvice() {
			return this._currentAdvice;
		}
		
		
		protected global::lanvetor.evtedor.gameData.BattleData _get_currentBattle() {
			return this._currentBattle;
		}
		
		
		protected global::lanvetor.evtedor.gameData.DailyRewardsChainData _get_dailyRewardsChainData() {
			return this._dailyRewardsChainData;
		}
		
		
		/// <summary>
		/// Returns the int set at construction or by the most recent dailySession dispatch.
		/// </summary>
		protected int _get_dailySession() {
			return this._dailySession;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_deepLinkCampaignCount() {
			return this._deepLinkCampaignCount;
		}
		
		
		protected DispatchingDictionary<string, double, double?> _get_deepLinkCampaignTimes() {
			return this._deepLinkCampaignTimes;
		}
		
		
		protected double? _get_deserterRejoinExpireTime() {
			return this._deserterRejoinExpireTime;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_dockResources() {
			return this._dockResources;
		}
		
		
		protected bool? _get_facebookRewardReceived() {
			return this._facebookRewardReceived;
		}
		
		
		protected global::lanvetor.evtedor.gameData.FreeChestData _get_freeChest() {
			return this._freeChest;
		}
		
		
		protected int? _get_freeExpertisePoints() {
			return this._freeExpertisePoints;
		}
		
		
		protected double? _get_gemSaleCooldown() {
			return this._gemSaleCooldown;
		}
		
		
		protected int? _get_gemSalePeriodIndex() {
			return this._gemSalePeriodIndex;
		}
		
		
		protected DispatchingDictionary<string, string, string> _get_gifts() {
			return this._gifts;
		}
		
		
		protected global::lanvetor.evtedor.gameData.GlobalMap _get_globalMap() {
			return this._globalMap;
		}
		
		
		protected DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>> _get_heroAbilityCards() {
			return this._heroAbilityCards;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_heroBoostConsumables() {
			return this._heroBoostConsumables;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord> _get_heroCellRewardAbilitiesRecord() {
			return this._heroCellRewardAbilitiesRecord;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_heroParts() {
			return this._heroParts;
		}
		
		
		protected int? _get_heroTombsGenerated() {
			return this._heroTombsGenerated;
		}
		
		
		protected double? _get_heroTombsGeneratedResetTime() {
			return this._heroTombsGeneratedResetTime;
		}
		
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero> _get_heroes() {
			return this._heroes;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage> _get_inboxMessages() {
			return this._inboxMessages;
		}
		
		
		protected global::lanvetor.evtedor.gameData.InformersData _get_informers() {
			return this._informers;
		}
		
		
		protected bool? _get_isTermsOfUseAccepted() {
			return this._isTermsOfUseAccepted;
		}
		
		
		protected global::lanvetor.evtedor.gameData.BattleResult _get_lastBattleResult() {
			return this._lastBattleResult;
		}
		
		
		protected int? _get_lastClanWarId() {
			return this._lastClanWarId;
		}
		
		
		protected int? _get_lastHeroId() {
			return this._lastHeroId;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_levels() {
			return this._levels;
		}
		
		
		protected global::lanvetor.evtedor.gameData.LotteryDataDef _get_lotteryData() {
			return this._lotteryData;
		}
		
		
		protected global::lanvetor.evtedor.gameData.LayoutData _get_mapLayouts() {
			return this._mapLayouts;
		}
		
		
		protected global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds _get_matchmakingCooldownedIds() {
			return this._matchmakingCooldownedIds;
		}
		
		
		protected string _get_maxIapPurchased() {
			return this._maxIapPurchased;
		}
		
		
		protected global::lanvetor.evtedor.gameData.IapPurchasedPriceData _get_maxIapPurchasedData() {
			return this._maxIapPurchasedData;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> _get_mines() {
			return this._mines;
		}
		
		
		protected global::lanvetor.evtedor.gameData.MissionsData _get_missions() {
			return this._missions;
		}
		
		
		protected int? _get_moneySpentIapPurchased() {
			return this._moneySpentIapPurchased;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_npcChainEventStageProgressRecords() {
			return this._npcChainEventStageProgressRecords;
		}
		
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward> _get_npcChainRewards() {
			return this._npcChainRewards;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore> _get_npcChainScores() {
			return this._npcChainScores;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent> _get_npcChains() {
			return this._npcChains;
		}
		
		
		protected global::lanvetor.evtedor.gameData.OffersData _get_offers() {
			return this._offers;
		}
		
		
		/// <summary>
		/// Hands out the stored array reference.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.OpenChestResultInfo[] _get_openChestResults() {
			return this._openChestResults;
		}
		
		
		protected global::lanvetor.evtedor.gameData.PlayerData_options _get_options() {
			return this._options;
		}
		
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData> _get_pendingPayments() {
			return this._pendingPayments;
		}
		
		
		protected global::lanvetor.evtedor.gameData.Player _get_player() {
			return this._player;
		}
		
		
		protected double? _get_previousSessionStartTime() {
			return this._previousSessionStartTime;
		}
		
		
		protected string _get_primaryLocation() {
			return this._primaryLocation;
		}
		
		
		protected string _get_primaryMap() {
			return this._primaryMap;
		}
		
		
		protected double _get_randomSeed() {
			return this._randomSeed;
		}
		
		
		protected double? _get_recentIapPurchasedTime() {
			return this._recentIapPurchasedTime;
		}
		
		
		protected double _get_registerDate() {
			return this._registerDate;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_reputation() {
			return this._reputation;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_resourceLimits() {
			return this._resourceLimits;
		}
		
		
		protected global::lanvetor.evtedor.gameData.ResourceSaleData _get_resourceSale() {
			return this._resourceSale;
		}
		
		
		protected double? _get_resourceSaleCooldown() {
			return this._resourceSaleCooldown;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_resourceSalePickupRes() {
			return this._resourceSalePickupRes;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_resourcesRate() {
			return this._resourcesRate;
		}
		
		
		protected global::lanvetor.evtedor.gameData.RewardedVideoData _get_rewardedVideoData() {
			return this._rewardedVideoData;
		}
		
		
		protected int? _get_sacrificedHeroesCount() {
			return this._sacrificedHeroesCount;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData> _get_sales() {
			return this._sales;
		}
		
		
		protected int _get_sessionNumber() {
			return this._sessionNumber;
		}
		
		
		protected double _get_sessionStartTime() {
			return this._sessionStartTime;
		}
		
		
		protected DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad> _get_squads() {
			return this._squads;
		}
		
		
		protected int? _get_srPaymentSlotId() {
			return this._srPaymentSlotId;
		}
		
		
		protected string _get_srPaymentWallId() {
			return this._srPaymentWallId;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall> _get_srPayments() {
			return this._srPayments;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue> _get_statues() {
			return this._statues;
		}
		
		
		protected global::lanvetor.evtedor.gameData.SubscriptionData _get_subscription() {
			return this._subscription;
		}
		
		
		protected DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>> _get_tempIapOffers() {
			return this._tempIapOffers;
		}
		
		
		protected lanvetor.evtedor.defData.ProductSaleType _get_tempIapSale() {
			return this._tempIapSale;
		}
		
		
		protected global::lanvetor.evtedor.gameData.Tournament _get_tournament() {
			return this._tournament;
		}
		
		
		protected int? _get_tutorDoneSessionNumber() {
			return this._tutorDoneSessionNumber;
		}
		
		
		protected int? _get_tutorialBattleCnt() {
			return this._tutorialBattleCnt;
		}
		
		
		protected string _get_tutorialCapturedCellId() {
			return this._tutorialCapturedCellId;
		}
		
		
		protected DispatchingDictionary<string, int, int?> _get_tutorialSessionListeners() {
			return this._tutorialSessionListeners;
		}
		
		
		protected string _get_tutorialStage() {
			return this._tutorialStage;
		}
		
		
		protected string[] _get_tutorialStageQueue() {
			return this._tutorialStageQueue;
		}
		
		
		protected DispatchingDictionary<string, bool, bool?> _get_tutorialStagesDone() {
			return this._tutorialStagesDone;
		}
		
		
		protected double? _get_tzOffset() {
			return this._tzOffset;
		}
		
		
		protected DispatchingDictionary<string, double, double?> _get_unitMutators() {
			return this._unitMutators;
		}
		
		
		protected DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem> _get_units() {
			return this._units;
		}
		
		
		/// <summary>
		/// Returns the userId string as last stored.
		/// </summary>
		protected string _get_userId() {
			return this._userId;
		}
		
		/// <summary>
		/// Applies one change addressed by path, whose top element names a field of this object. If
		/// no segments remain after that name, value replaces the field and the matching Changed
		/// event fires. If segments remain, nested types receive the rest of the path through their
		/// own Dispatch, and scalars, arrays and tempIapSale throw. Returns true when the name
		/// matched a case, and false with the stack restored when it did not.
		/// </summary>
		public virtual bool Dispatch(System.Collections.Generic.Stack<string> path, object value) {
			// Stack.Pop throws InvalidOperationException on an empty stack, so callers must pass
			// at least one segment.
			string subDispatch = path.Pop();
			// last is true when segments remain below the popped name. For a stack with "heroes"
			// on top of "7", popping leaves Count at 1, so last is true and the heroes case
			// forwards. For a stack holding only "userId", Count becomes 0, last is false and the
			// field is replaced.
			bool last = (path.Count > 0);
			// Cases follow ordinal name order, as in the constructor. The fields that accept a
			// null value here are exactly those the constructor guards with hasField; the rest
			// pass value straight to a converter or constructor.
			switch (subDispatch) {
				// Scalar case: at the final segment, value is stored as double?, with null kept as
				// null.
				case "accurateSessionStartTime":
				{
					if (!last) {
						this._accurateSessionStartTime = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						// The null test lets Dispatch run when there are no subscribers. The event
						// fires after the field is written, so handlers that read
						// accurateSessionStartTime see the new value.
						if ((this.accurateSessionStartTimeChanged != null)) {
							this.accurateSessionStartTimeChanged(this._accurateSessionStartTime);
						}
					}
					else {
						// Scalars have no children, so a longer path is rejected. The name has
						// already been popped and is not pushed back, so the caller's stack is one
						// segment shorter when the exception arrives.
						throw new System.Exception("Invalid change dispatch: accurateSessionStartTime");
					}
					
					break;
				}
				
				
				// Required map case: the final segment always builds a new map from value, with no
				// null branch, and drops the old map from the field. References held elsewhere
				// still point at the old map.
				case "achievements":
				{
					if (!last) {
						this._achievements = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.AchievementState, global::lanvetor.evtedor.gameData.AchievementState>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_92.__hx_current ?? (PlayerData_Dispatch_711__Fun_92.__hx_current = new PlayerData_Dispatch_711__Fun_92())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.AchievementState>((PlayerData_Dispatch_711__Fun_91.__hx_current ?? (PlayerData_Dispatch_711__Fun_91.__hx_current = new PlayerData_Dispatch_711__Fun_91())).Delegate), value);
						if ((this.achievementsChanged != null)) {
							this.achievementsChanged(this._achievements);
						}
					}
					else {
						// With more segments, the rest of the path goes to the existing map's own
						// Dispatch, and achievementsChanged stays silent because this field is not
						// replaced.
						this.achievements.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Same handling as achievements: rebuild at the final segment, forward otherwise.
				case "actions":
				{
					if (!last) {
						// Uses the Dispatch-side helper classes, which are separate from those the
						// constructor uses for the same map.
						this._actions = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_90.__hx_current ?? (PlayerData_Dispatch_711__Fun_90.__hx_current = new PlayerData_Dispatch_711__Fun_90())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ResearchItem>((PlayerData_Dispatch_711__Fun_89.__hx_current ?? (PlayerData_Dispatch_711__Fun_89.__hx_current = new PlayerData_Dispatch_711__Fun_89())).Delegate), value);
						if ((this.actionsChanged != null)) {
							this.actionsChanged(this._actions);
						}
					}
					else {
						this.actions.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required record: replacement calls the AirportData constructor even when value
				// is null.
				case "airport":
				{
					if (!last) {
						this._airport = new global::lanvetor.evtedor.gameData.AirportData(value);
						if ((this.airportChanged != null)) {
							this.airportChanged(this._airport);
						}
					}
					else {
						// Deeper paths go to the current AirportData, which is never null because
						// construction and replacement both use new.
						this.airport.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string: null is stored as null, and anything else goes through
				// toString.
				case "appsFlyerCampaign":
				{
					if (!last) {
						this._appsFlyerCampaign = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.appsFlyerCampaignChanged != null)) {
							this.appsFlyerCampaignChanged(this._appsFlyerCampaign);
						}
					}
					else {
						// A longer path is rejected here, as in the other scalar cases.
						throw new System.Exception("Invalid change dispatch: appsFlyerCampaign");
					}
					
					break;
				}
				
				
				// Same optional-string handling as appsFlyerCampaign.
				case "appsFlyerSource":
				{
					if (!last) {
						this._appsFlyerSource = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.appsFlyerSourceChanged != null)) {
							this.appsFlyerSourceChanged(this._appsFlyerSource);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: appsFlyerSource");
					}
					
					break;
				}
				
				
				// Optional string; a null value clears the stored key.
				case "authKey":
				{
					if (!last) {
						this._authKey = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.authKeyChanged != null)) {
							this.authKeyChanged(this._authKey);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: authKey");
					}
					
					break;
				}
				
				
				// Optional record: null clears the field, and any other value builds a new
				// BaseSkinData.
				case "baseSkin":
				{
					if (!last) {
						this._baseSkin = ((value == null) ? ((global::lanvetor.evtedor.gameData.BaseSkinData)(null)) : new global::lanvetor.evtedor.gameData.BaseSkinData(value));
						if ((this.baseSkinChanged != null)) {
							this.baseSkinChanged(this._baseSkin);
						}
					}
					else {
						// Forwarding reads baseSkin with no null test, so this line throws
						// NullReferenceException while the field is null; a nested path needs the
						// record to be set first.
						this.baseSkin.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string case.
				case "battleOfferId":
				{
					if (!last) {
						this._battleOfferId = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.battleOfferIdChanged != null)) {
							this.battleOfferIdChanged(this._battleOfferId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: battleOfferId");
					}
					
					break;
				}
				
				
				// Required int-keyed map, rebuilt without a null branch.
				case "battleReports":
				{
					if (!last) {
						this._battleReports = new DispatchingDictionary<int, lanvetor.evtedor.battleReport.BattleReport, lanvetor.evtedor.battleReport.BattleReport>(new System.Func<string, int>((PlayerData_Dispatch_711__Fun_88.__hx_current ?? (PlayerData_Dispatch_711__Fun_88.__hx_current = new PlayerData_Dispatch_711__Fun_88())).Delegate), new System.Func<object, lanvetor.evtedor.battleReport.BattleReport>((PlayerData_Dispatch_711__Fun_87.__hx_current ?? (PlayerData_Dispatch_711__Fun_87.__hx_current = new PlayerData_Dispatch_711__Fun_87())).Delegate), value);
						if ((this.battleReportsChanged != null)) {
							this.battleReportsChanged(this._battleReports);
						}
					}
					else {
						// The remaining string segments go to the map's own Dispatch.
						this.battleReports.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional record; null clears it.
				case "blackMarketState":
				{
					if (!last) {
						this._blackMarketState = ((value == null) ? ((global::lanvetor.evtedor.gameData.BlackMarketState)(null)) : new global::lanvetor.evtedor.gameData.BlackMarketState(value));
						if ((this.blackMarketStateChanged != null)) {
							this.blackMarketStateChanged(this._blackMarketState);
						}
					}
					else {
						// Needs blackMarketState to be non-null, because the property is used
						// directly.
						this.blackMarketState.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional map: null clears the field; otherwise a fresh map replaces the old one.
				case "buffs":
				{
					if (!last) {
						this._buffs = ((value == null) ? ((DispatchingDictionary<string, double, double?>)(null)) : new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_86.__hx_current ?? (PlayerData_Dispatch_711__Fun_86.__hx_current = new PlayerData_Dispatch_711__Fun_86())).Delegate), new System.Func<object, double>((PlayerData_Dispatch_711__Fun_85.__hx_current ?? (PlayerData_Dispatch_711__Fun_85.__hx_current = new PlayerData_Dispatch_711__Fun_85())).Delegate), value));
						if ((this.buffsChanged != null)) {
							this.buffsChanged(this._buffs);
						}
					}
					else {
						// Forwarding requires buffs to be non-null.
						this.buffs.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string-to-double map, handled like buffs.
				case "chestRandomSeeds":
				{
					if (!last) {
						this._chestRandomSeeds = ((value == null) ? ((DispatchingDictionary<string, double, double?>)(null)) : new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_84.__hx_current ?? (PlayerData_Dispatch_711__Fun_84.__hx_current = new PlayerData_Dispatch_711__Fun_84())).Delegate), new System.Func<object, double>((PlayerData_Dispatch_711__Fun_83.__hx_current ?? (PlayerData_Dispatch_711__Fun_83.__hx_current = new PlayerData_Dispatch_711__Fun_83())).Delegate), value));
						if ((this.chestRandomSeedsChanged != null)) {
							this.chestRandomSeedsChanged(this._chestRandomSeeds);
						}
					}
					else {
						this.chestRandomSeeds.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional three-level map: the final segment rebuilds every level from value, or
				// clears the field on null.
				case "chestUrns":
				{
					if (!last) {
						this._chestUrns = ((value == null) ? ((DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>>)(null)) : new DispatchingDictionary<string, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_82.__hx_current ?? (PlayerData_Dispatch_711__Fun_82.__hx_current = new PlayerData_Dispatch_711__Fun_82())).Delegate), new System.Func<object, DispatchingDictionary<int, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>>((PlayerData_Dispatch_711__Fun_77.__hx_current ?? (PlayerData_Dispatch_711__Fun_77.__hx_current = new PlayerData_Dispatch_711__Fun_77())).Delegate), value));
						if ((this.chestUrnsChanged != null)) {
							this.chestUrnsChanged(this._chestUrns);
						}
					}
					else {
						// Deeper segments start at the outer map; any further levels are handled
						// by that map.
						this.chestUrns.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string-to-int map case.
				case "chests":
				{
					if (!last) {
						this._chests = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_76.__hx_current ?? (PlayerData_Dispatch_711__Fun_76.__hx_current = new PlayerData_Dispatch_711__Fun_76())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_75.__hx_current ?? (PlayerData_Dispatch_711__Fun_75.__hx_current = new PlayerData_Dispatch_711__Fun_75())).Delegate), value));
						if ((this.chestsChanged != null)) {
							this.chestsChanged(this._chests);
						}
					}
					else {
						this.chests.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int: null is kept, otherwise the value goes through toInt.
				case "clanDonateLimitResets":
				{
					if (!last) {
						this._clanDonateLimitResets = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.clanDonateLimitResetsChanged != null)) {
							this.clanDonateLimitResetsChanged(this._clanDonateLimitResets);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: clanDonateLimitResets");
					}
					
					break;
				}
				
				
				// Optional map case; null clears it.
				case "clanDonateResources":
				{
					if (!last) {
						this._clanDonateResources = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_74.__hx_current ?? (PlayerData_Dispatch_711__Fun_74.__hx_current = new PlayerData_Dispatch_711__Fun_74())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_73.__hx_current ?? (PlayerData_Dispatch_711__Fun_73.__hx_current = new PlayerData_Dispatch_711__Fun_73())).Delegate), value));
						if ((this.clanDonateResourcesChanged != null)) {
							this.clanDonateResourcesChanged(this._clanDonateResources);
						}
					}
					else {
						this.clanDonateResources.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional double case.
				case "clanDonateTime":
				{
					if (!last) {
						this._clanDonateTime = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.clanDonateTimeChanged != null)) {
							this.clanDonateTimeChanged(this._clanDonateTime);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: clanDonateTime");
					}
					
					break;
				}
				
				
				// Optional string case; null clears the stored clan id.
				case "clanId":
				{
					if (!last) {
						this._clanId = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.clanIdChanged != null)) {
							this.clanIdChanged(this._clanId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: clanId");
					}
					
					break;
				}
				
				
				// Optional map of ClanJoinCooldownData.
				case "clanJoinCooldowns":
				{
					if (!last) {
						this._clanJoinCooldowns = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ClanJoinCooldownData, global::lanvetor.evtedor.gameData.ClanJoinCooldownData>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_72.__hx_current ?? (PlayerData_Dispatch_711__Fun_72.__hx_current = new PlayerData_Dispatch_711__Fun_72())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ClanJoinCooldownData>((PlayerData_Dispatch_711__Fun_71.__hx_current ?? (PlayerData_Dispatch_711__Fun_71.__hx_current = new PlayerData_Dispatch_711__Fun_71())).Delegate), value));
						if ((this.clanJoinCooldownsChanged != null)) {
							this.clanJoinCooldownsChanged(this._clanJoinCooldowns);
						}
					}
					else {
						this.clanJoinCooldowns.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional two-level map; replacing it rebuilds both levels.
				case "clanPerksTrees":
				{
					if (!last) {
						this._clanPerksTrees = ((value == null) ? ((DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>)(null)) : new DispatchingDictionary<string, DispatchingDictionary<string, int, int?>, DispatchingDictionary<string, int, int?>>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_70.__hx_current ?? (PlayerData_Dispatch_711__Fun_70.__hx_current = new PlayerData_Dispatch_711__Fun_70())).Delegate), new System.Func<object, DispatchingDictionary<string, int, int?>>((PlayerData_Dispatch_711__Fun_67.__hx_current ?? (PlayerData_Dispatch_711__Fun_67.__hx_current = new PlayerData_Dispatch_711__Fun_67())).Delegate), value));
						if ((this.clanPerksTreesChanged != null)) {
							this.clanPerksTreesChanged(this._clanPerksTrees);
						}
					}
					else {
						this.clanPerksTrees.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string case.
				case "clanRequestId":
				{
					if (!last) {
						this._clanRequestId = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.clanRequestIdChanged != null)) {
							this.clanRequestIdChanged(this._clanRequestId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: clanRequestId");
					}
					
					break;
				}
				
				
				// Optional string case.
				case "clanRole":
				{
					if (!last) {
						this._clanRole = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.clanRoleChanged != null)) {
							this.clanRoleChanged(this._clanRole);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: clanRole");
					}
					
					break;
				}
				
				
				// Optional record; forwarding needs it to be non-null.
				case "clanWarFirstPeriod":
				{
					if (!last) {
						this._clanWarFirstPeriod = ((value == null) ? ((global::lanvetor.evtedor.gameData.ClanWarFirstPeriod)(null)) : new global::lanvetor.evtedor.gameData.ClanWarFirstPeriod(value));
						if ((this.clanWarFirstPeriodChanged != null)) {
							this.clanWarFirstPeriodChanged(this._clanWarFirstPeriod);
						}
					}
					else {
						this.clanWarFirstPeriod.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional two-level int-keyed map.
				case "clanWarSquads":
				{
					if (!last) {
						this._clanWarSquads = ((value == null) ? ((DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>>)(null)) : new DispatchingDictionary<int, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>>(new System.Func<string, int>((PlayerData_Dispatch_711__Fun_66.__hx_current ?? (PlayerData_Dispatch_711__Fun_66.__hx_current = new PlayerData_Dispatch_711__Fun_66())).Delegate), new System.Func<object, DispatchingDictionary<int, global::lanvetor.evtedor.gameData.ClanWarSquad, global::lanvetor.evtedor.gameData.ClanWarSquad>>((PlayerData_Dispatch_711__Fun_63.__hx_current ?? (PlayerData_Dispatch_711__Fun_63.__hx_current = new PlayerData_Dispatch_711__Fun_63())).Delegate), value));
						if ((this.clanWarSquadsChanged != null)) {
							this.clanWarSquadsChanged(this._clanWarSquads);
						}
					}
					else {
						this.clanWarSquads.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "counterIapPurchased":
				{
					if (!last) {
						this._counterIapPurchased = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.counterIapPurchasedChanged != null)) {
							this.counterIapPurchasedChanged(this._counterIapPurchased);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: counterIapPurchased");
					}
					
					break;
				}
				
				
				// Optional AdviceData record.
				case "currentAdvice":
				{
					if (!last) {
						this._currentAdvice = ((value == null) ? ((global::lanvetor.evtedor.gameData.AdviceData)(null)) : new global::lanvetor.evtedor.gameData.AdviceData(value));
						if ((this.currentAdviceChanged != null)) {
							this.currentAdviceChanged(this._currentAdvice);
						}
					}
					else {
						this.currentAdvice.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional BattleData record; null clears the current battle field.
				case "currentBattle":
				{
					if (!last) {
						this._currentBattle = ((value == null) ? ((global::lanvetor.evtedor.gameData.BattleData)(null)) : new global::lanvetor.evtedor.gameData.BattleData(value));
						if ((this.currentBattleChanged != null)) {
							this.currentBattleChanged(this._currentBattle);
						}
					}
					else {
						this.currentBattle.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional DailyRewardsChainData record.
				case "dailyRewardsChainData":
				{
					if (!last) {
						this._dailyRewardsChainData = ((value == null) ? ((global::lanvetor.evtedor.gameData.DailyRewardsChainData)(null)) : new global::lanvetor.evtedor.gameData.DailyRewardsChainData(value));
						if ((this.dailyRewardsChainDataChanged != null)) {
							this.dailyRewardsChainDataChanged(this._dailyRewardsChainData);
						}
					}
					else {
						this.dailyRewardsChainData.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required int: there is no null branch, and toInt converts value directly.
				case "dailySession":
				{
					if (!last) {
						// The constructor truncates a getField_f double with a cast, but this path
						// relies on toInt for the conversion.
						this._dailySession = haxe.lang.Runtime.toInt(value);
						if ((this.dailySessionChanged != null)) {
							this.dailySessionChanged(this._dailySession);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: dailySession");
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "deepLinkCampaignCount":
				{
					if (!last) {
						this._deepLinkCampaignCount = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_62.__hx_current ?? (PlayerData_Dispatch_711__Fun_62.__hx_current = new PlayerData_Dispatch_711__Fun_62())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_61.__hx_current ?? (PlayerData_Dispatch_711__Fun_61.__hx_current = new PlayerData_Dispatch_711__Fun_61())).Delegate), value));
						if ((this.deepLinkCampaignCountChanged != null)) {
							this.deepLinkCampaignCountChanged(this._deepLinkCampaignCount);
						}
					}
					else {
						this.deepLinkCampaignCount.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string-to-double map.
				case "deepLinkCampaignTimes":
				{
					if (!last) {
						this._deepLinkCampaignTimes = ((value == null) ? ((DispatchingDictionary<string, double, double?>)(null)) : new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_60.__hx_current ?? (PlayerData_Dispatch_711__Fun_60.__hx_current = new PlayerData_Dispatch_711__Fun_60())).Delegate), new System.Func<object, double>((PlayerData_Dispatch_711__Fun_59.__hx_current ?? (PlayerData_Dispatch_711__Fun_59.__hx_current = new PlayerData_Dispatch_711__Fun_59())).Delegate), value));
						if ((this.deepLinkCampaignTimesChanged != null)) {
							this.deepLinkCampaignTimesChanged(this._deepLinkCampaignTimes);
						}
					}
					else {
						this.deepLinkCampaignTimes.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional double case.
				case "deserterRejoinExpireTime":
				{
					if (!last) {
						this._deserterRejoinExpireTime = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.deserterRejoinExpireTimeChanged != null)) {
							this.deserterRejoinExpireTimeChanged(this._deserterRejoinExpireTime);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: deserterRejoinExpireTime");
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "dockResources":
				{
					if (!last) {
						this._dockResources = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_58.__hx_current ?? (PlayerData_Dispatch_711__Fun_58.__hx_current = new PlayerData_Dispatch_711__Fun_58())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_57.__hx_current ?? (PlayerData_Dispatch_711__Fun_57.__hx_current = new PlayerData_Dispatch_711__Fun_57())).Delegate), value));
						if ((this.dockResourcesChanged != null)) {
							this.dockResourcesChanged(this._dockResources);
						}
					}
					else {
						this.dockResources.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional flag: null stays null, otherwise the value goes through toBool.
				case "facebookRewardReceived":
				{
					if (!last) {
						this._facebookRewardReceived = ((value == null) ? ((bool?)(null)) : ((bool?)(haxe.lang.Runtime.toBool(value))));
						if ((this.facebookRewardReceivedChanged != null)) {
							this.facebookRewardReceivedChanged(this._facebookRewardReceived);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: facebookRewardReceived");
					}
					
					break;
				}
				
				
				// Required record: FreeChestData is built from value with no null branch.
				case "freeChest":
				{
					if (!last) {
						this._freeChest = new global::lanvetor.evtedor.gameData.FreeChestData(value);
						if ((this.freeChestChanged != null)) {
							this.freeChestChanged(this._freeChest);
						}
					}
					else {
						// The field is never null, so forwarding cannot hit a null reference at
						// this level.
						this.freeChest.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "freeExpertisePoints":
				{
					if (!last) {
						this._freeExpertisePoints = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.freeExpertisePointsChanged != null)) {
							this.freeExpertisePointsChanged(this._freeExpertisePoints);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: freeExpertisePoints");
					}
					
					break;
				}
				
				
				// Optional double case.
				case "gemSaleCooldown":
				{
					if (!last) {
						this._gemSaleCooldown = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.gemSaleCooldownChanged != null)) {
							this.gemSaleCooldownChanged(this._gemSaleCooldown);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: gemSaleCooldown");
					}
					
					break;
				}
				
				
				// Optional int case.
				case "gemSalePeriodIndex":
				{
					if (!last) {
						this._gemSalePeriodIndex = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.gemSalePeriodIndexChanged != null)) {
							this.gemSalePeriodIndexChanged(this._gemSalePeriodIndex);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: gemSalePeriodIndex");
					}
					
					break;
				}
				
				
				// Optional string-to-string map.
				case "gifts":
				{
					if (!last) {
						this._gifts = ((value == null) ? ((DispatchingDictionary<string, string, string>)(null)) : new DispatchingDictionary<string, string, string>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_56.__hx_current ?? (PlayerData_Dispatch_711__Fun_56.__hx_current = new PlayerData_Dispatch_711__Fun_56())).Delegate), new System.Func<object, string>((PlayerData_Dispatch_711__Fun_55.__hx_current ?? (PlayerData_Dispatch_711__Fun_55.__hx_current = new PlayerData_Dispatch_711__Fun_55())).Delegate), value));
						if ((this.giftsChanged != null)) {
							this.giftsChanged(this._gifts);
						}
					}
					else {
						this.gifts.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required record, rebuilt unconditionally.
				case "globalMap":
				{
					if (!last) {
						this._globalMap = new global::lanvetor.evtedor.gameData.GlobalMap(value);
						if ((this.globalMapChanged != null)) {
							this.globalMapChanged(this._globalMap);
						}
					}
					else {
						this.globalMap.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional two-level map of int-to-int maps.
				case "heroAbilityCards":
				{
					if (!last) {
						this._heroAbilityCards = ((value == null) ? ((DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>>)(null)) : new DispatchingDictionary<string, DispatchingDictionary<int, int, int?>, DispatchingDictionary<int, int, int?>>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_54.__hx_current ?? (PlayerData_Dispatch_711__Fun_54.__hx_current = new PlayerData_Dispatch_711__Fun_54())).Delegate), new System.Func<object, DispatchingDictionary<int, int, int?>>((PlayerData_Dispatch_711__Fun_51.__hx_current ?? (PlayerData_Dispatch_711__Fun_51.__hx_current = new PlayerData_Dispatch_711__Fun_51())).Delegate), value));
						if ((this.heroAbilityCardsChanged != null)) {
							this.heroAbilityCardsChanged(this._heroAbilityCards);
						}
					}
					else {
						this.heroAbilityCards.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "heroBoostConsumables":
				{
					if (!last) {
						this._heroBoostConsumables = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_50.__hx_current ?? (PlayerData_Dispatch_711__Fun_50.__hx_current = new PlayerData_Dispatch_711__Fun_50())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_49.__hx_current ?? (PlayerData_Dispatch_711__Fun_49.__hx_current = new PlayerData_Dispatch_711__Fun_49())).Delegate), value));
						if ((this.heroBoostConsumablesChanged != null)) {
							this.heroBoostConsumablesChanged(this._heroBoostConsumables);
						}
					}
					else {
						this.heroBoostConsumables.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional map of HeroCellRewardAbilitiesRecord.
				case "heroCellRewardAbilitiesRecord":
				{
					if (!last) {
						this._heroCellRewardAbilitiesRecord = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_48.__hx_current ?? (PlayerData_Dispatch_711__Fun_48.__hx_current = new PlayerData_Dispatch_711__Fun_48())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.HeroCellRewardAbilitiesRecord>((PlayerData_Dispatch_711__Fun_47.__hx_current ?? (PlayerData_Dispatch_711__Fun_47.__hx_current = new PlayerData_Dispatch_711__Fun_47())).Delegate), value));
						if ((this.heroCellRewardAbilitiesRecordChanged != null)) {
							this.heroCellRewardAbilitiesRecordChanged(this._heroCellRewardAbilitiesRecord);
						}
					}
					else {
						this.heroCellRewardAbilitiesRecord.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "heroParts":
				{
					if (!last) {
						this._heroParts = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_46.__hx_current ?? (PlayerData_Dispatch_711__Fun_46.__hx_current = new PlayerData_Dispatch_711__Fun_46())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_45.__hx_current ?? (PlayerData_Dispatch_711__Fun_45.__hx_current = new PlayerData_Dispatch_711__Fun_45())).Delegate), value));
						if ((this.heroPartsChanged != null)) {
							this.heroPartsChanged(this._heroParts);
						}
					}
					else {
						this.heroParts.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "heroTombsGenerated":
				{
					if (!last) {
						this._heroTombsGenerated = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.heroTombsGeneratedChanged != null)) {
							this.heroTombsGeneratedChanged(this._heroTombsGenerated);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: heroTombsGenerated");
					}
					
					break;
				}
				
				
				// Optional double case.
				case "heroTombsGeneratedResetTime":
				{
					if (!last) {
						this._heroTombsGeneratedResetTime = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.heroTombsGeneratedResetTimeChanged != null)) {
							this.heroTombsGeneratedResetTimeChanged(this._heroTombsGeneratedResetTime);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: heroTombsGeneratedResetTime");
					}
					
					break;
				}
				
				
				// Required int-keyed map: the final segment rebuilds every Hero from value.
				case "heroes":
				{
					if (!last) {
						this._heroes = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Hero, global::lanvetor.evtedor.gameData.Hero>(new System.Func<string, int>((PlayerData_Dispatch_711__Fun_44.__hx_current ?? (PlayerData_Dispatch_711__Fun_44.__hx_current = new PlayerData_Dispatch_711__Fun_44())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Hero>((PlayerData_Dispatch_711__Fun_43.__hx_current ?? (PlayerData_Dispatch_711__Fun_43.__hx_current = new PlayerData_Dispatch_711__Fun_43())).Delegate), value);
						if ((this.heroesChanged != null)) {
							this.heroesChanged(this._heroes);
						}
					}
					else {
						// Per-hero updates go through the existing map and do not raise
						// heroesChanged.
						this.heroes.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required map, rebuilt without a null branch.
				case "inboxMessages":
				{
					if (!last) {
						this._inboxMessages = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.InboxMessage, global::lanvetor.evtedor.gameData.InboxMessage>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_42.__hx_current ?? (PlayerData_Dispatch_711__Fun_42.__hx_current = new PlayerData_Dispatch_711__Fun_42())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.InboxMessage>((PlayerData_Dispatch_711__Fun_41.__hx_current ?? (PlayerData_Dispatch_711__Fun_41.__hx_current = new PlayerData_Dispatch_711__Fun_41())).Delegate), value);
						if ((this.inboxMessagesChanged != null)) {
							this.inboxMessagesChanged(this._inboxMessages);
						}
					}
					else {
						this.inboxMessages.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional InformersData record.
				case "informers":
				{
					if (!last) {
						this._informers = ((value == null) ? ((global::lanvetor.evtedor.gameData.InformersData)(null)) : new global::lanvetor.evtedor.gameData.InformersData(value));
						if ((this.informersChanged != null)) {
							this.informersChanged(this._informers);
						}
					}
					else {
						this.informers.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional flag case.
				case "isTermsOfUseAccepted":
				{
					if (!last) {
						this._isTermsOfUseAccepted = ((value == null) ? ((bool?)(null)) : ((bool?)(haxe.lang.Runtime.toBool(value))));
						if ((this.isTermsOfUseAcceptedChanged != null)) {
							this.isTermsOfUseAcceptedChanged(this._isTermsOfUseAccepted);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: isTermsOfUseAccepted");
					}
					
					break;
				}
				
				
				// Optional BattleResult record.
				case "lastBattleResult":
				{
					if (!last) {
						this._lastBattleResult = ((value == null) ? ((global::lanvetor.evtedor.gameData.BattleResult)(null)) : new global::lanvetor.evtedor.gameData.BattleResult(value));
						if ((this.lastBattleResultChanged != null)) {
							this.lastBattleResultChanged(this._lastBattleResult);
						}
					}
					else {
						this.lastBattleResult.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "lastClanWarId":
				{
					if (!last) {
						this._lastClanWarId = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.lastClanWarIdChanged != null)) {
							this.lastClanWarIdChanged(this._lastClanWarId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: lastClanWarId");
					}
					
					break;
				}
				
				
				// Optional int case.
				case "lastHeroId":
				{
					if (!last) {
						this._lastHeroId = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.lastHeroIdChanged != null)) {
							this.lastHeroIdChanged(this._lastHeroId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: lastHeroId");
					}
					
					break;
				}
				
				
				// Required map, rebuilt at the final segment.
				case "levels":
				{
					if (!last) {
						this._levels = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_40.__hx_current ?? (PlayerData_Dispatch_711__Fun_40.__hx_current = new PlayerData_Dispatch_711__Fun_40())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_39.__hx_current ?? (PlayerData_Dispatch_711__Fun_39.__hx_current = new PlayerData_Dispatch_711__Fun_39())).Delegate), value);
						if ((this.levelsChanged != null)) {
							this.levelsChanged(this._levels);
						}
					}
					else {
						this.levels.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional LotteryDataDef record.
				case "lotteryData":
				{
					if (!last) {
						this._lotteryData = ((value == null) ? ((global::lanvetor.evtedor.gameData.LotteryDataDef)(null)) : new global::lanvetor.evtedor.gameData.LotteryDataDef(value));
						if ((this.lotteryDataChanged != null)) {
							this.lotteryDataChanged(this._lotteryData);
						}
					}
					else {
						this.lotteryData.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional LayoutData record.
				case "mapLayouts":
				{
					if (!last) {
						this._mapLayouts = ((value == null) ? ((global::lanvetor.evtedor.gameData.LayoutData)(null)) : new global::lanvetor.evtedor.gameData.LayoutData(value));
						if ((this.mapLayoutsChanged != null)) {
							this.mapLayoutsChanged(this._mapLayouts);
						}
					}
					else {
						this.mapLayouts.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional record of type PlayerData_matchmakingCooldownedIds.
				case "matchmakingCooldownedIds":
				{
					if (!last) {
						this._matchmakingCooldownedIds = ((value == null) ? ((global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds)(null)) : new global::lanvetor.evtedor.gameData.PlayerData_matchmakingCooldownedIds(value));
						if ((this.matchmakingCooldownedIdsChanged != null)) {
							this.matchmakingCooldownedIdsChanged(this._matchmakingCooldownedIds);
						}
					}
					else {
						this.matchmakingCooldownedIds.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string case.
				case "maxIapPurchased":
				{
					if (!last) {
						this._maxIapPurchased = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.maxIapPurchasedChanged != null)) {
							this.maxIapPurchasedChanged(this._maxIapPurchased);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: maxIapPurchased");
					}
					
					break;
				}
				
				
				// Optional IapPurchasedPriceData record.
				case "maxIapPurchasedData":
				{
					if (!last) {
						this._maxIapPurchasedData = ((value == null) ? ((global::lanvetor.evtedor.gameData.IapPurchasedPriceData)(null)) : new global::lanvetor.evtedor.gameData.IapPurchasedPriceData(value));
						if ((this.maxIapPurchasedDataChanged != null)) {
							this.maxIapPurchasedDataChanged(this._maxIapPurchasedData);
						}
					}
					else {
						this.maxIapPurchasedData.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required ResearchItem map, rebuilt unconditionally.
				case "mines":
				{
					if (!last) {
						this._mines = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_38.__hx_current ?? (PlayerData_Dispatch_711__Fun_38.__hx_current = new PlayerData_Dispatch_711__Fun_38())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ResearchItem>((PlayerData_Dispatch_711__Fun_37.__hx_current ?? (PlayerData_Dispatch_711__Fun_37.__hx_current = new PlayerData_Dispatch_711__Fun_37())).Delegate), value);
						if ((this.minesChanged != null)) {
							this.minesChanged(this._mines);
						}
					}
					else {
						this.mines.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional MissionsData record.
				case "missions":
				{
					if (!last) {
						this._missions = ((value == null) ? ((global::lanvetor.evtedor.gameData.MissionsData)(null)) : new global::lanvetor.evtedor.gameData.MissionsData(value));
						if ((this.missionsChanged != null)) {
							this.missionsChanged(this._missions);
						}
					}
					else {
						this.missions.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "moneySpentIapPurchased":
				{
					if (!last) {
						this._moneySpentIapPurchased = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.moneySpentIapPurchasedChanged != null)) {
							this.moneySpentIapPurchasedChanged(this._moneySpentIapPurchased);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: moneySpentIapPurchased");
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "npcChainEventStageProgressRecords":
				{
					if (!last) {
						this._npcChainEventStageProgressRecords = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_36.__hx_current ?? (PlayerData_Dispatch_711__Fun_36.__hx_current = new PlayerData_Dispatch_711__Fun_36())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_35.__hx_current ?? (PlayerData_Dispatch_711__Fun_35.__hx_current = new PlayerData_Dispatch_711__Fun_35())).Delegate), value));
						if ((this.npcChainEventStageProgressRecordsChanged != null)) {
							this.npcChainEventStageProgressRecordsChanged(this._npcChainEventStageProgressRecords);
						}
					}
					else {
						this.npcChainEventStageProgressRecords.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int-keyed reward map.
				case "npcChainRewards":
				{
					if (!last) {
						this._npcChainRewards = ((value == null) ? ((DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward>)(null)) : new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.NpcChainEventReward, global::lanvetor.evtedor.gameData.NpcChainEventReward>(new System.Func<string, int>((PlayerData_Dispatch_711__Fun_34.__hx_current ?? (PlayerData_Dispatch_711__Fun_34.__hx_current = new PlayerData_Dispatch_711__Fun_34())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.NpcChainEventReward>((PlayerData_Dispatch_711__Fun_33.__hx_current ?? (PlayerData_Dispatch_711__Fun_33.__hx_current = new PlayerData_Dispatch_711__Fun_33())).Delegate), value));
						if ((this.npcChainRewardsChanged != null)) {
							this.npcChainRewardsChanged(this._npcChainRewards);
						}
					}
					else {
						this.npcChainRewards.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional NpcChainScore map.
				case "npcChainScores":
				{
					if (!last) {
						this._npcChainScores = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.NpcChainScore, global::lanvetor.evtedor.gameData.NpcChainScore>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_32.__hx_current ?? (PlayerData_Dispatch_711__Fun_32.__hx_current = new PlayerData_Dispatch_711__Fun_32())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.NpcChainScore>((PlayerData_Dispatch_711__Fun_31.__hx_current ?? (PlayerData_Dispatch_711__Fun_31.__hx_current = new PlayerData_Dispatch_711__Fun_31())).Delegate), value));
						if ((this.npcChainScoresChanged != null)) {
							this.npcChainScoresChanged(this._npcChainScores);
						}
					}
					else {
						this.npcChainScores.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional ChainEvent map.
				case "npcChains":
				{
					if (!last) {
						this._npcChains = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ChainEvent, global::lanvetor.evtedor.gameData.ChainEvent>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_30.__hx_current ?? (PlayerData_Dispatch_711__Fun_30.__hx_current = new PlayerData_Dispatch_711__Fun_30())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ChainEvent>((PlayerData_Dispatch_711__Fun_29.__hx_current ?? (PlayerData_Dispatch_711__Fun_29.__hx_current = new PlayerData_Dispatch_711__Fun_29())).Delegate), value));
						if ((this.npcChainsChanged != null)) {
							this.npcChainsChanged(this._npcChains);
						}
					}
					else {
						this.npcChains.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required OffersData record, rebuilt without a null branch.
				case "offers":
				{
					if (!last) {
						this._offers = new global::lanvetor.evtedor.gameData.OffersData(value);
						if ((this.offersChanged != null)) {
							this.offersChanged(this._offers);
						}
					}
					else {
						this.offers.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Array case: the array is not dispatched into, so only whole replacement is
				// accepted.
				case "openChestResults":
				{
					if (!last) {
						// Starts as null. The null branch below sets it to null again, and the
						// else branch overwrites it with the converted array.
						global::lanvetor.evtedor.gameData.OpenChestResultInfo[] results = ((global::lanvetor.evtedor.gameData.OpenChestResultInfo[])(null));
						if ((value == null)) {
							results = ((global::lanvetor.evtedor.gameData.OpenChestResultInfo[])(null));
						}
						else {
							// A non-array value throws InvalidCastException here, before the field
							// is touched.
							haxe.root.Array items = ((haxe.root.Array)(value));
							int count = items.length;
							// Zero items give an empty array.
							global::lanvetor.evtedor.gameData.OpenChestResultInfo[] converted = new global::lanvetor.evtedor.gameData.OpenChestResultInfo[count];
							// Backward fill as in the constructor: 4 items write indices 3, 2, 1
							// and 0.
							while (((count--) > 0)) {
								converted[count] = new global::lanvetor.evtedor.gameData.OpenChestResultInfo(items.__get(count));
							}
							
							results = converted;
						}
						
						// The field and the event change together, after conversion has succeeded.
						this._openChestResults = results;
						if ((this.openChestResultsChanged != null)) {
							this.openChestResultsChanged(this._openChestResults);
						}
					}
					else {
						// A single element cannot be targeted by path, so the whole array must be
						// sent.
						throw new System.Exception("Invalid change dispatch: openChestResults");
					}
					
					break;
				}
				
				
				// Required options record.
				case "options":
				{
					if (!last) {
						this._options = new global::lanvetor.evtedor.gameData.PlayerData_options(value);
						if ((this.optionsChanged != null)) {
							this.optionsChanged(this._options);
						}
					}
					else {
						this.options.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int-keyed payment map.
				case "pendingPayments":
				{
					if (!last) {
						this._pendingPayments = ((value == null) ? ((DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData>)(null)) : new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.PendingPaymentData, global::lanvetor.evtedor.gameData.PendingPaymentData>(new System.Func<string, int>((PlayerData_Dispatch_711__Fun_28.__hx_current ?? (PlayerData_Dispatch_711__Fun_28.__hx_current = new PlayerData_Dispatch_711__Fun_28())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.PendingPaymentData>((PlayerData_Dispatch_711__Fun_27.__hx_current ?? (PlayerData_Dispatch_711__Fun_27.__hx_current = new PlayerData_Dispatch_711__Fun_27())).Delegate), value));
						if ((this.pendingPaymentsChanged != null)) {
							this.pendingPaymentsChanged(this._pendingPayments);
						}
					}
					else {
						this.pendingPayments.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required Player record.
				case "player":
				{
					if (!last) {
						this._player = new global::lanvetor.evtedor.gameData.Player(value);
						if ((this.playerChanged != null)) {
							this.playerChanged(this._player);
						}
					}
					else {
						this.player.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional double case.
				case "previousSessionStartTime":
				{
					if (!last) {
						this._previousSessionStartTime = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.previousSessionStartTimeChanged != null)) {
							this.previousSessionStartTimeChanged(this._previousSessionStartTime);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: previousSessionStartTime");
					}
					
					break;
				}
				
				
				// Required string: toString with no null branch, matching the unguarded read in
				// the constructor.
				case "primaryLocation":
				{
					if (!last) {
						this._primaryLocation = haxe.lang.Runtime.toString(value);
						if ((this.primaryLocationChanged != null)) {
							this.primaryLocationChanged(this._primaryLocation);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: primaryLocation");
					}
					
					break;
				}
				
				
				// Required string case.
				case "primaryMap":
				{
					if (!last) {
						this._primaryMap = haxe.lang.Runtime.toString(value);
						if ((this.primaryMapChanged != null)) {
							this.primaryMapChanged(this._primaryMap);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: primaryMap");
					}
					
					break;
				}
				
				
				case "randomSeed":
				{
					if (!last) {
						this._randomSeed = haxe.lang.Runtime.toDouble(value);
						if ((this.randomSeedChanged != null)) {
							this.randomSeedChanged(this._randomSeed);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: randomSeed");
					}
					
					break;
				}
				
				
				// Optional double case.
				case "recentIapPurchasedTime":
				{
					if (!last) {
						this._recentIapPurchasedTime = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.recentIapPurchasedTimeChanged != null)) {
							this.recentIapPurchasedTimeChanged(this._recentIapPurchasedTime);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: recentIapPurchasedTime");
					}
					
					break;
				}
				
				
				// Required double case.
				case "registerDate":
				{
					if (!last) {
						this._registerDate = haxe.lang.Runtime.toDouble(value);
						if ((this.registerDateChanged != null)) {
							this.registerDateChanged(this._registerDate);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: registerDate");
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "reputation":
				{
					if (!last) {
						this._reputation = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_26.__hx_current ?? (PlayerData_Dispatch_711__Fun_26.__hx_current = new PlayerData_Dispatch_711__Fun_26())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_25.__hx_current ?? (PlayerData_Dispatch_711__Fun_25.__hx_current = new PlayerData_Dispatch_711__Fun_25())).Delegate), value));
						if ((this.reputationChanged != null)) {
							this.reputationChanged(this._reputation);
						}
					}
					else {
						this.reputation.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "resourceLimits":
				{
					if (!last) {
						this._resourceLimits = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_24.__hx_current ?? (PlayerData_Dispatch_711__Fun_24.__hx_current = new PlayerData_Dispatch_711__Fun_24())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_23.__hx_current ?? (PlayerData_Dispatch_711__Fun_23.__hx_current = new PlayerData_Dispatch_711__Fun_23())).Delegate), value));
						if ((this.resourceLimitsChanged != null)) {
							this.resourceLimitsChanged(this._resourceLimits);
						}
					}
					else {
						this.resourceLimits.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional ResourceSaleData record.
				case "resourceSale":
				{
					if (!last) {
						this._resourceSale = ((value == null) ? ((global::lanvetor.evtedor.gameData.ResourceSaleData)(null)) : new global::lanvetor.evtedor.gameData.ResourceSaleData(value));
						if ((this.resourceSaleChanged != null)) {
							this.resourceSaleChanged(this._resourceSale);
						}
					}
					else {
						this.resourceSale.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional double case.
				case "resourceSaleCooldown":
				{
					if (!last) {
						this._resourceSaleCooldown = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.resourceSaleCooldownChanged != null)) {
							this.resourceSaleCooldownChanged(this._resourceSaleCooldown);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: resourceSaleCooldown");
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "resourceSalePickupRes":
				{
					if (!last) {
						this._resourceSalePickupRes = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_22.__hx_current ?? (PlayerData_Dispatch_711__Fun_22.__hx_current = new PlayerData_Dispatch_711__Fun_22())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_21.__hx_current ?? (PlayerData_Dispatch_711__Fun_21.__hx_current = new PlayerData_Dispatch_711__Fun_21())).Delegate), value));
						if ((this.resourceSalePickupResChanged != null)) {
							this.resourceSalePickupResChanged(this._resourceSalePickupRes);
						}
					}
					else {
						this.resourceSalePickupRes.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required map rebuilt unconditionally, unlike the optional resource maps before
				// it.
				case "resourcesRate":
				{
					if (!last) {
						this._resourcesRate = new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_20.__hx_current ?? (PlayerData_Dispatch_711__Fun_20.__hx_current = new PlayerData_Dispatch_711__Fun_20())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_19.__hx_current ?? (PlayerData_Dispatch_711__Fun_19.__hx_current = new PlayerData_Dispatch_711__Fun_19())).Delegate), value);
						if ((this.resourcesRateChanged != null)) {
							this.resourcesRateChanged(this._resourcesRate);
						}
					}
					else {
						this.resourcesRate.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional RewardedVideoData record.
				case "rewardedVideoData":
				{
					if (!last) {
						this._rewardedVideoData = ((value == null) ? ((global::lanvetor.evtedor.gameData.RewardedVideoData)(null)) : new global::lanvetor.evtedor.gameData.RewardedVideoData(value));
						if ((this.rewardedVideoDataChanged != null)) {
							this.rewardedVideoDataChanged(this._rewardedVideoData);
						}
					}
					else {
						this.rewardedVideoData.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "sacrificedHeroesCount":
				{
					if (!last) {
						this._sacrificedHeroesCount = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.sacrificedHeroesCountChanged != null)) {
							this.sacrificedHeroesCountChanged(this._sacrificedHeroesCount);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: sacrificedHeroesCount");
					}
					
					break;
				}
				
				
				// Optional SaleData map.
				case "sales":
				{
					if (!last) {
						this._sales = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SaleData, global::lanvetor.evtedor.gameData.SaleData>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_18.__hx_current ?? (PlayerData_Dispatch_711__Fun_18.__hx_current = new PlayerData_Dispatch_711__Fun_18())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.SaleData>((PlayerData_Dispatch_711__Fun_17.__hx_current ?? (PlayerData_Dispatch_711__Fun_17.__hx_current = new PlayerData_Dispatch_711__Fun_17())).Delegate), value));
						if ((this.salesChanged != null)) {
							this.salesChanged(this._sales);
						}
					}
					else {
						this.sales.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required int, converted with toInt.
				case "sessionNumber":
				{
					if (!last) {
						this._sessionNumber = haxe.lang.Runtime.toInt(value);
						if ((this.sessionNumberChanged != null)) {
							this.sessionNumberChanged(this._sessionNumber);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: sessionNumber");
					}
					
					break;
				}
				
				
				case "sessionStartTime":
				{
					if (!last) {
						this._sessionStartTime = haxe.lang.Runtime.toDouble(value);
						if ((this.sessionStartTimeChanged != null)) {
							this.sessionStartTimeChanged(this._sessionStartTime);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: sessionStartTime");
					}
					
					break;
				}
				
				
				// Required int-keyed squad map.
				case "squads":
				{
					if (!last) {
						this._squads = new DispatchingDictionary<int, global::lanvetor.evtedor.gameData.Squad, global::lanvetor.evtedor.gameData.Squad>(new System.Func<string, int>((PlayerData_Dispatch_711__Fun_16.__hx_current ?? (PlayerData_Dispatch_711__Fun_16.__hx_current = new PlayerData_Dispatch_711__Fun_16())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Squad>((PlayerData_Dispatch_711__Fun_15.__hx_current ?? (PlayerData_Dispatch_711__Fun_15.__hx_current = new PlayerData_Dispatch_711__Fun_15())).Delegate), value);
						if ((this.squadsChanged != null)) {
							this.squadsChanged(this._squads);
						}
					}
					else {
						this.squads.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "srPaymentSlotId":
				{
					if (!last) {
						this._srPaymentSlotId = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.srPaymentSlotIdChanged != null)) {
							this.srPaymentSlotIdChanged(this._srPaymentSlotId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: srPaymentSlotId");
					}
					
					break;
				}
				
				
				// Optional string case.
				case "srPaymentWallId":
				{
					if (!last) {
						this._srPaymentWallId = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.srPaymentWallIdChanged != null)) {
							this.srPaymentWallIdChanged(this._srPaymentWallId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: srPaymentWallId");
					}
					
					break;
				}
				
				
				// Optional SrPaymentWall map.
				case "srPayments":
				{
					if (!last) {
						this._srPayments = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.SrPaymentWall, global::lanvetor.evtedor.gameData.SrPaymentWall>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_14.__hx_current ?? (PlayerData_Dispatch_711__Fun_14.__hx_current = new PlayerData_Dispatch_711__Fun_14())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.SrPaymentWall>((PlayerData_Dispatch_711__Fun_13.__hx_current ?? (PlayerData_Dispatch_711__Fun_13.__hx_current = new PlayerData_Dispatch_711__Fun_13())).Delegate), value));
						if ((this.srPaymentsChanged != null)) {
							this.srPaymentsChanged(this._srPayments);
						}
					}
					else {
						this.srPayments.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional Statue map.
				case "statues":
				{
					if (!last) {
						this._statues = ((value == null) ? ((DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>)(null)) : new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.Statue, global::lanvetor.evtedor.gameData.Statue>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_12.__hx_current ?? (PlayerData_Dispatch_711__Fun_12.__hx_current = new PlayerData_Dispatch_711__Fun_12())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.Statue>((PlayerData_Dispatch_711__Fun_11.__hx_current ?? (PlayerData_Dispatch_711__Fun_11.__hx_current = new PlayerData_Dispatch_711__Fun_11())).Delegate), value));
						if ((this.statuesChanged != null)) {
							this.statuesChanged(this._statues);
						}
					}
					else {
						this.statues.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional SubscriptionData record.
				case "subscription":
				{
					if (!last) {
						this._subscription = ((value == null) ? ((global::lanvetor.evtedor.gameData.SubscriptionData)(null)) : new global::lanvetor.evtedor.gameData.SubscriptionData(value));
						if ((this.subscriptionChanged != null)) {
							this.subscriptionChanged(this._subscription);
						}
					}
					else {
						this.subscription.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional two-level OfferData map.
				case "tempIapOffers":
				{
					if (!last) {
						this._tempIapOffers = ((value == null) ? ((DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>>)(null)) : new DispatchingDictionary<string, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_10.__hx_current ?? (PlayerData_Dispatch_711__Fun_10.__hx_current = new PlayerData_Dispatch_711__Fun_10())).Delegate), new System.Func<object, DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>>((PlayerData_Dispatch_711__Fun_7.__hx_current ?? (PlayerData_Dispatch_711__Fun_7.__hx_current = new PlayerData_Dispatch_711__Fun_7())).Delegate), value));
						if ((this.tempIapOffersChanged != null)) {
							this.tempIapOffersChanged(this._tempIapOffers);
						}
					}
					else {
						this.tempIapOffers.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional ProductSaleType. Although it is a record, this case has no forwarding
				// branch, so a longer path throws.
				case "tempIapSale":
				{
					if (!last) {
						this._tempIapSale = ((value == null) ? ((lanvetor.evtedor.defData.ProductSaleType)(null)) : new lanvetor.evtedor.defData.ProductSaleType(value));
						if ((this.tempIapSaleChanged != null)) {
							this.tempIapSaleChanged(this._tempIapSale);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tempIapSale");
					}
					
					break;
				}
				
				
				// Optional Tournament record; forwarding needs it to be non-null.
				case "tournament":
				{
					if (!last) {
						this._tournament = ((value == null) ? ((global::lanvetor.evtedor.gameData.Tournament)(null)) : new global::lanvetor.evtedor.gameData.Tournament(value));
						if ((this.tournamentChanged != null)) {
							this.tournamentChanged(this._tournament);
						}
					}
					else {
						this.tournament.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional int case.
				case "tutorDoneSessionNumber":
				{
					if (!last) {
						this._tutorDoneSessionNumber = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.tutorDoneSessionNumberChanged != null)) {
							this.tutorDoneSessionNumberChanged(this._tutorDoneSessionNumber);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tutorDoneSessionNumber");
					}
					
					break;
				}
				
				
				// Optional int case.
				case "tutorialBattleCnt":
				{
					if (!last) {
						this._tutorialBattleCnt = ((value == null) ? ((int?)(null)) : ((int?)(haxe.lang.Runtime.toInt(value))));
						if ((this.tutorialBattleCntChanged != null)) {
							this.tutorialBattleCntChanged(this._tutorialBattleCnt);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tutorialBattleCnt");
					}
					
					break;
				}
				
				
				// Optional string case.
				case "tutorialCapturedCellId":
				{
					if (!last) {
						this._tutorialCapturedCellId = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.tutorialCapturedCellIdChanged != null)) {
							this.tutorialCapturedCellIdChanged(this._tutorialCapturedCellId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tutorialCapturedCellId");
					}
					
					break;
				}
				
				
				// Optional string-to-int map.
				case "tutorialSessionListeners":
				{
					if (!last) {
						this._tutorialSessionListeners = ((value == null) ? ((DispatchingDictionary<string, int, int?>)(null)) : new DispatchingDictionary<string, int, int?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_6.__hx_current ?? (PlayerData_Dispatch_711__Fun_6.__hx_current = new PlayerData_Dispatch_711__Fun_6())).Delegate), new System.Func<object, int>((PlayerData_Dispatch_711__Fun_5.__hx_current ?? (PlayerData_Dispatch_711__Fun_5.__hx_current = new PlayerData_Dispatch_711__Fun_5())).Delegate), value));
						if ((this.tutorialSessionListenersChanged != null)) {
							this.tutorialSessionListenersChanged(this._tutorialSessionListeners);
						}
					}
					else {
						this.tutorialSessionListeners.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional string case.
				case "tutorialStage":
				{
					if (!last) {
						this._tutorialStage = ((value == null) ? ((string)(null)) : haxe.lang.Runtime.toString(value));
						if ((this.tutorialStageChanged != null)) {
							this.tutorialStageChanged(this._tutorialStage);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tutorialStage");
					}
					
					break;
				}
				
				
				// Array case built like openChestResults, with each element converted by toString.
				case "tutorialStageQueue":
				{
					if (!last) {
						string[] queue = ((string[])(null));
						if ((value == null)) {
							queue = ((string[])(null));
						}
						else {
							// A non-array value throws InvalidCastException before the field
							// changes.
							haxe.root.Array stages = ((haxe.root.Array)(value));
							int stageCount = stages.length;
							string[] converted = new string[stageCount];
							// Writes indices from last to first; 2 stages write index 1 and then
							// index 0.
							while (((stageCount--) > 0)) {
								converted[stageCount] = haxe.lang.Runtime.toString(stages.__get(stageCount));
							}
							
							queue = converted;
						}
						
						this._tutorialStageQueue = queue;
						if ((this.tutorialStageQueueChanged != null)) {
							this.tutorialStageQueueChanged(this._tutorialStageQueue);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tutorialStageQueue");
					}
					
					break;
				}
				
				
				// Optional string-to-bool map.
				case "tutorialStagesDone":
				{
					if (!last) {
						this._tutorialStagesDone = ((value == null) ? ((DispatchingDictionary<string, bool, bool?>)(null)) : new DispatchingDictionary<string, bool, bool?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_4.__hx_current ?? (PlayerData_Dispatch_711__Fun_4.__hx_current = new PlayerData_Dispatch_711__Fun_4())).Delegate), new System.Func<object, bool>((PlayerData_Dispatch_711__Fun_3.__hx_current ?? (PlayerData_Dispatch_711__Fun_3.__hx_current = new PlayerData_Dispatch_711__Fun_3())).Delegate), value));
						if ((this.tutorialStagesDoneChanged != null)) {
							this.tutorialStagesDoneChanged(this._tutorialStagesDone);
						}
					}
					else {
						this.tutorialStagesDone.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Optional double case.
				case "tzOffset":
				{
					if (!last) {
						this._tzOffset = ((value == null) ? ((double?)(null)) : ((double?)(haxe.lang.Runtime.toDouble(value))));
						if ((this.tzOffsetChanged != null)) {
							this.tzOffsetChanged(this._tzOffset);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: tzOffset");
					}
					
					break;
				}
				
				
				// Optional string-to-double map.
				case "unitMutators":
				{
					if (!last) {
						this._unitMutators = ((value == null) ? ((DispatchingDictionary<string, double, double?>)(null)) : new DispatchingDictionary<string, double, double?>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_2.__hx_current ?? (PlayerData_Dispatch_711__Fun_2.__hx_current = new PlayerData_Dispatch_711__Fun_2())).Delegate), new System.Func<object, double>((PlayerData_Dispatch_711__Fun_1.__hx_current ?? (PlayerData_Dispatch_711__Fun_1.__hx_current = new PlayerData_Dispatch_711__Fun_1())).Delegate), value));
						if ((this.unitMutatorsChanged != null)) {
							this.unitMutatorsChanged(this._unitMutators);
						}
					}
					else {
						this.unitMutators.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required ResearchItem map, rebuilt unconditionally.
				case "units":
				{
					if (!last) {
						this._units = new DispatchingDictionary<string, global::lanvetor.evtedor.gameData.ResearchItem, global::lanvetor.evtedor.gameData.ResearchItem>(new System.Func<string, string>((PlayerData_Dispatch_711__Fun_0.__hx_current ?? (PlayerData_Dispatch_711__Fun_0.__hx_current = new PlayerData_Dispatch_711__Fun_0())).Delegate), new System.Func<object, global::lanvetor.evtedor.gameData.ResearchItem>((PlayerData_Dispatch_711__Fun.__hx_current ?? (PlayerData_Dispatch_711__Fun.__hx_current = new PlayerData_Dispatch_711__Fun())).Delegate), value);
						if ((this.unitsChanged != null)) {
							this.unitsChanged(this._units);
						}
					}
					else {
						this.units.Dispatch(path, value);
					}
					
					break;
				}
				
				
				// Required string case with no null branch.
				case "userId":
				{
					if (!last) {
						this._userId = haxe.lang.Runtime.toString(value);
						if ((this.userIdChanged != null)) {
							this.userIdChanged(this._userId);
						}
					}
					else {
						throw new System.Exception("Invalid change dispatch: userId");
					}
					
					break;
				}
				
				
				// Unknown name: nothing changes and no event fires.
				default:
				{
					// Pushing the popped name back restores the stack to its state on entry.
					path.Push(subDispatch);
					// false reports that this object has no field by that name.
					return false;
				}
				
			}
			
			// Reached after any matched case that did not throw, including the forwarding ones.
			return true;
		}
		
	}
}
