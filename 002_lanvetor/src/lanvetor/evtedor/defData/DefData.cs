/*
 * Converts one loosely typed configuration object into strongly typed game definition data. The
 * constructor reads a fixed list of named fields from the input through the Haxe runtime. Each
 * field is handled in one of three ways: the raw sub-object is wrapped in a definition class, an
 * array is copied into a typed C# array, or the sub-object's field names are walked with
 * Reflect.fields to fill a Dictionary keyed by those names. Two sections are nested: one becomes a
 * dictionary of dictionaries with integer outer keys, the other an array of dictionaries. Only the
 * constructor assigns the fields. Each public property reaches its field through a protected
 * getter that returns the stored reference itself, so every caller shares the same collection
 * instances.
 */
using System.Collections.Generic;
using haxe.lang;
using haxe.root;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using lanvetor.evtedor.matchmaking.matchmakingDef;

namespace lanvetor.evtedor.defData
{
	/// <summary>
	/// Keeps one converted value per named section of the input. The storage is protected fields
	/// that only the constructor assigns. Outside code reads them through get-only properties,
	/// which stops a section from being replaced but still lets a returned dictionary or array be
	/// changed in place.
	/// </summary>
	public class DefData
	{
		// Constructor
		public DefData(object value)
		{
			{
				// Every dictionary block follows one recipe: fetch the raw object, list its field
				// names with Reflect.fields, and add one entry per name. For an input such as { a:
				// "x", b: "y" } the result holds a → "x" and b → "y", with each value passed
				// through Runtime.toString.
				object map = Runtime.getField(value, "_defIdToDef", 1904399113, true);

				// Entries go in with Dictionary.Add rather than the indexer, so a repeated key
				// would throw ArgumentException instead of overwriting; here the keys come from a
				// single object's field list.
				Dictionary<string,string> map1 = new Dictionary<string,string>();

				// len is only a cursor into the name array and counts up from zero to that array's
				// length, whatever its name suggests.
				int len = 0;
				Array tmp = Reflect.fields(map);
				// If the source object has no fields, the name array has length 0, the loop body
				// never runs, and the section is stored as an empty dictionary rather than null.
				while (len < tmp.length)
				{
					// The post-increment moves the cursor in the same expression that reads the
					// name, so the loop needs no separate step and visits names in the order
					// Reflect.fields returned them.
					string key = Runtime.toString(tmp.__get(len++));
					map1.Add(key, Runtime.toString(Reflect.field(map, key)));
				}
				// The local dictionary reaches the field only once it is complete. If a conversion
				// inside the loop throws, the field stays unset and the exception leaves the
				// constructor, so no half-built DefData is handed to a caller.
				__defIdToDef = map1;
			}
			{
				// Each raw entry is handed unchanged to the AchievementDef constructor, and
				// anything that constructor throws propagates out of this one. Any validation of
				// an achievement's contents therefore happens there, not here.
				object map2 = Runtime.getField(value, "achievements", 107716900, true);

				Dictionary<string,AchievementDef> map3 = new Dictionary<string,AchievementDef>();

				int len1 = 0;
				Array tmp1 = Reflect.fields(map2);
				while (len1 < tmp1.length)
				{
					string key1 = Runtime.toString(tmp1.__get(len1++));
					map3.Add(key1, new AchievementDef(Reflect.field(map2, key1)));
				}
				_achievements = map3;
			}
			// A single-object section is wrapped directly: the raw sub-object goes to the section
			// class's constructor with no conversion or presence check at this level.
			_actionMultipliers = new ActionMultipliersDef(Runtime.getField(value, "actionMultipliers", 1488573884, true));
			{
				// Keys keep the exact spelling of the source field names. Because the dictionary
				// uses the default string comparer, later lookups are ordinal and case-sensitive:
				// "Fire" and "fire" would be different ids.
				object map4 = Runtime.getField(value, "actions", 1731068925, true);

				Dictionary<string,ActionDef> map5 = new Dictionary<string,ActionDef>();

				int len2 = 0;
				Array tmp2 = Reflect.fields(map4);
				while (len2 < tmp2.length)
				{
					string key2 = Runtime.toString(tmp2.__get(len2++));
					map5.Add(key2, new ActionDef(Reflect.field(map4, key2)));
				}
				_actions = map5;
			}
			// Same direct wrap as the other single-object sections. Whatever the runtime returns
			// for the name goes straight to AdsDef.
			_ads = new AdsDef(Runtime.getField(value, "ads", 4846128, true));
			{
				// An array section is copied into a fixed-size C# array. The cast to the runtime
				// Array type throws InvalidCastException if the field holds something else, and if
				// the field is null the .length read throws NullReferenceException.
				object value1 = Runtime.getField(value, "advices", 1951229563, true);
				AdviceDef[] result = new AdviceDef[((Array)value1).length];

				// The copy runs backwards. With length 3 the test sees 3, 2, 1 and the body writes
				// indices 2, 1, 0, so element order matches the source. With length 0 the test
				// fails at once and an empty array is stored.
				int index = ((Array)value1).length;
				// index-- > 0 compares the old value before decrementing, which is why the body
				// sees length-1 down to 0 and never -1.
				while (index-- > 0)
					result[index] = new AdviceDef(((Array)value1).__get(index));

				_advices = result;
			}
			{
				// Each value here is itself an array, converted with the same backward copy as the
				// top-level arrays. For { k: ["p", "q"] } the result maps k to a two-element
				// string[] holding "p" then "q".
				object map6 = Runtime.getField(value, "aliasIdsMap", 1666482932, true);

				Dictionary<string,string[]> map7 = new Dictionary<string,string[]>();

				int len3 = 0;
				Array tmp3 = Reflect.fields(map6);
				while (len3 < tmp3.length)
				{
					string key3 = Runtime.toString(tmp3.__get(len3++));
					// The per-key value is cast to the runtime Array type below, so a key whose
					// value is not an array throws InvalidCastException and stops the whole
					// construction.
					object value2 = Reflect.field(map6, key3);
					// A fresh array is allocated for each key, so no two keys share an array
					// instance, and changing one alias list does not affect another.
					string[] result1 = new string[((Array)value2).length];

					int index1 = ((Array)value2).length;
					// Same length-to-zero walk as the top-level arrays, applied inside the outer
					// name loop. Each element is stringified with Runtime.toString.
					while (index1-- > 0)
						result1[index1] = Runtime.toString(((Array)value2).__get(index1));

					// The inner array is complete before it is added, so the dictionary never
					// holds a partially filled alias list.
					map7.Add(key3, result1);
				}
				_aliasIdsMap = map7;
			}
			{
				// Base skin entries keep their source names as keys, so code that has a skin id
				// can index this dictionary directly.
				object map8 = Runtime.getField(value, "baseSkins", 235094405, true);

				Dictionary<string,BaseSkinDef> map9 = new Dictionary<string,BaseSkinDef>();

				int len4 = 0;
				Array tmp4 = Reflect.fields(map8);
				while (len4 < tmp4.length)
				{
					string key4 = Runtime.toString(tmp4.__get(len4++));
					map9.Add(key4, new BaseSkinDef(Reflect.field(map8, key4)));
				}
				_baseSkins = map9;
			}
			{
				// Black market lots are keyed by lot name. An empty source object yields an empty
				// dictionary, not a missing section.
				object map10 = Runtime.getField(value, "blackMarketLots", 1581644093, true);

				Dictionary<string,BlackMarketLotDef> map11 = new Dictionary<string,BlackMarketLotDef>();

				int len5 = 0;
				Array tmp5 = Reflect.fields(map10);
				while (len5 < tmp5.length)
				{
					string key5 = Runtime.toString(tmp5.__get(len5++));
					map11.Add(key5, new BlackMarketLotDef(Reflect.field(map10, key5)));
				}
				_blackMarketLots = map11;
			}
			// The settings object is wrapped whole. Any defaults for absent keys inside it are up
			// to BlackMarketSettings.
			_blackMarketSettings = new BlackMarketSettings(Runtime.getField(value, "blackMarketSettings", 341058782, true));
			{
				// Buff definitions are built one per field name. The Dictionary's own enumeration
				// order is what later readers see, and code should not rely on it matching the
				// source layout.
				object map12 = Runtime.getField(value, "buffs", 988319552, true);

				Dictionary<string,BuffDef> map13 = new Dictionary<string,BuffDef>();

				int len6 = 0;
				Array tmp6 = Reflect.fields(map12);
				while (len6 < tmp6.length)
				{
					string key6 = Runtime.toString(tmp6.__get(len6++));
					map13.Add(key6, new BuffDef(Reflect.field(map12, key6)));
				}
				_buffs = map13;
			}
			// The capture rewards section is passed as a single raw object, not split into
			// entries.
			_captureRewards = new CaptureRewardsDef(Runtime.getField(value, "captureRewards", 989788734, true));
			{
				// Chest definitions are keyed by chest name, one ChestDef per field of the source
				// object.
				object map14 = Runtime.getField(value, "chests", 974865042, true);

				Dictionary<string,ChestDef> map15 = new Dictionary<string,ChestDef>();

				int len7 = 0;
				Array tmp7 = Reflect.fields(map14);
				while (len7 < tmp7.length)
				{
					string key7 = Runtime.toString(tmp7.__get(len7++));
					map15.Add(key7, new ChestDef(Reflect.field(map14, key7)));
				}
				_chests = map15;
			}
			// Clan settings are wrapped directly.
			_clan = new ClanDef(Runtime.getField(value, "clan", 1103259606, true));
			// Clan chest settings are wrapped the same way, immediately after the clan settings.
			_clanChest = new ClanChestSettingsDef(Runtime.getField(value, "clanChest", 1248560907, true));
			{
				// Clan donation levels form an ordered array, so an element's position carries
				// meaning for readers. The backward copy keeps element i of the source at index i
				// here.
				object value3 = Runtime.getField(value, "clanDonateLevels", 782466612, true);
				ClanDonateLevelDef[] result2 = new ClanDonateLevelDef[((Array)value3).length];

				int index2 = ((Array)value3).length;
				while (index2-- > 0)
					result2[index2] = new ClanDonateLevelDef(((Array)value3).__get(index2));

				_clanDonateLevels = result2;
			}
			// Headhunting settings are kept as one object.
			_clanHeadhunting = new ClanHeadhuntingSettingsDef(Runtime.getField(value, "clanHeadhunting", 491094233, true));
			{
				// Unlike the other arrays, elements here are created through ChildClassFactory
				// with the class named as a string, and then cast to ExpLevelDef. The cast throws
				// InvalidCastException if the factory returns another type, and nothing at build
				// time checks that the string matches the cast type, so renaming the class leaves
				// this literal stale.
				object value4 = Runtime.getField(value, "clanLevels", 1038032613, true);
				ExpLevelDef[] result3 = new ExpLevelDef[((Array)value4).length];

				int index3 = ((Array)value4).length;
				while (index3-- > 0)
					result3[index3] = (ExpLevelDef) ChildClassFactory.create<object>("lanvetor.evtedor.defData.ExpLevelDef", ((Array)value4).__get(index3));

				_clanLevels = result3;
			}
			// MapData comes from the gameData namespace, unlike the other section classes. The raw
			// clanMap object is handed to it whole.
			_clanMap = new MapData(Runtime.getField(value, "clanMap", 1713792102, true));
			{
				// Perk trees are keyed by tree name, one ClanPerksTreeDef per field.
				object map16 = Runtime.getField(value, "clanPerksTrees", 1311026886, true);

				Dictionary<string,ClanPerksTreeDef> map17 = new Dictionary<string,ClanPerksTreeDef>();

				int len8 = 0;
				Array tmp8 = Reflect.fields(map16);
				while (len8 < tmp8.length)
				{
					string key8 = Runtime.toString(tmp8.__get(len8++));
					map17.Add(key8, new ClanPerksTreeDef(Reflect.field(map16, key8)));
				}
				_clanPerksTrees = map17;
			}
			// The clan war section and the first-period bases section are read as two independent
			// objects, one after the other.
			_clanWar = new ClanWarDef(Runtime.getField(value, "clanWar", 1714289394, true));
			_clanWarFirstPeriodBases = new ClanWarFirstPeriodBasesDef(Runtime.getField(value, "clanWarFirstPeriodBases", 1711143747, true));
			// Common variables are wrapped as a single object.
			_commonVariables = new CommonVariablesDef(Runtime.getField(value, "commonVariables", 1553125388, true));
			// Contract settings are a single object, kept apart from the per-contract dictionary
			// built next.
			_contractSettings = new ContractSettingsDef(Runtime.getField(value, "contractSettings", 1427208725, true));
			{
				// Contracts are keyed by contract name. The settings object read just before is
				// not merged into these entries.
				object map18 = Runtime.getField(value, "contracts", 66146593, true);

				Dictionary<string,ContractDef> map19 = new Dictionary<string,ContractDef>();

				int len9 = 0;
				Array tmp9 = Reflect.fields(map18);
				while (len9 < tmp9.length)
				{
					string key9 = Runtime.toString(tmp9.__get(len9++));
					map19.Add(key9, new ContractDef(Reflect.field(map18, key9)));
				}
				_contracts = map19;
			}
			{
				// Blueprints are keyed by name. A missing or non-object source simply yields
				// whatever field list Reflect.fields reports for it.
				object map20 = Runtime.getField(value, "craftBlueprints", 569295488, true);

				Dictionary<string,CraftBlueprintDef> map21 = new Dictionary<string,CraftBlueprintDef>();

				int len10 = 0;
				Array tmp10 = Reflect.fields(map20);
				while (len10 < tmp10.length)
				{
					string key10 = Runtime.toString(tmp10.__get(len10++));
					map21.Add(key10, new CraftBlueprintDef(Reflect.field(map20, key10)));
				}
				_craftBlueprints = map21;
			}
			// The daily rewards chain is one object wrapped whole.
			_dailyRewardsChain = new DailyRewardsChain(Runtime.getField(value, "dailyRewardsChain", 381241782, true));
			{
				// Campaign definitions are keyed by campaign name.
				object map22 = Runtime.getField(value, "deepLinkCampaigns", 422580797, true);

				Dictionary<string,DeepLinkCampaignDef> map23 = new Dictionary<string,DeepLinkCampaignDef>();

				int len11 = 0;
				Array tmp11 = Reflect.fields(map22);
				while (len11 < tmp11.length)
				{
					string key11 = Runtime.toString(tmp11.__get(len11++));
					map23.Add(key11, new DeepLinkCampaignDef(Reflect.field(map22, key11)));
				}
				_deepLinkCampaigns = map23;
			}
			{
				// Deploy types are keyed by the source field names. The section name is singular,
				// but the result is still a dictionary of DeployTypeDef.
				object map24 = Runtime.getField(value, "deploy", 1837295143, true);

				Dictionary<string,DeployTypeDef> map25 = new Dictionary<string,DeployTypeDef>();

				int len12 = 0;
				Array tmp12 = Reflect.fields(map24);
				while (len12 < tmp12.length)
				{
					string key12 = Runtime.toString(tmp12.__get(len12++));
					map25.Add(key12, new DeployTypeDef(Reflect.field(map24, key12)));
				}
				_deploy = map25;
			}
			// Expertise settings are wrapped as a single object.
			_expertiseSettings = new ExpertiseSettings(Runtime.getField(value, "expertiseSettings", 982382228, true));
			// Free chest settings use a class prefixed with DefData_, built directly from the raw
			// object like the other single sections.
			_freeChestSettings = new DefData_freeChestSettings(Runtime.getField(value, "freeChestSettings", 552353912, true));
			{
				// Gifts are keyed by gift name, one GiftDef per field.
				object map26 = Runtime.getField(value, "gifts", 335213187, true);

				Dictionary<string,GiftDef> map27 = new Dictionary<string,GiftDef>();

				int len13 = 0;
				Array tmp13 = Reflect.fields(map26);
				while (len13 < tmp13.length)
				{
					string key13 = Runtime.toString(tmp13.__get(len13++));
					map27.Add(key13, new GiftDef(Reflect.field(map26, key13)));
				}
				_gifts = map27;
			}
			// The global map is wrapped whole, while its cell index is built next as a separate
			// string table.
			_globalMap = new GlobalMapDef(Runtime.getField(value, "globalMap", 1487753465, true));
			{
				// This is a string-to-string table like the _defIdToDef section: values are not
				// wrapped in any class, only passed through Runtime.toString.
				object map28 = Runtime.getField(value, "globalMapCellIndex", 1216865751, true);

				Dictionary<string,string> map29 = new Dictionary<string,string>();

				int len14 = 0;
				Array tmp14 = Reflect.fields(map28);
				while (len14 < tmp14.length)
				{
					string key14 = Runtime.toString(tmp14.__get(len14++));
					map29.Add(key14, Runtime.toString(Reflect.field(map28, key14)));
				}
				_globalMapCellIndex = map29;
			}
			{
				// Ability cards, effects and set bonuses are three separate dictionaries, built in
				// that order from three independent source objects.
				object map30 = Runtime.getField(value, "heroAbilityCards", 143020467, true);

				Dictionary<string,HeroAbilityCardDef> map31 = new Dictionary<string,HeroAbilityCardDef>();

				int len15 = 0;
				Array tmp15 = Reflect.fields(map30);
				while (len15 < tmp15.length)
				{
					string key15 = Runtime.toString(tmp15.__get(len15++));
					map31.Add(key15, new HeroAbilityCardDef(Reflect.field(map30, key15)));
				}
				_heroAbilityCards = map31;
			}
			{
				object map32 = Runtime.getField(value, "heroAbilityEffects", 1590075858, true);

				Dictionary<string,HeroAbilityEffectDef> map33 = new Dictionary<string,HeroAbilityEffectDef>();

				int len16 = 0;
				Array tmp16 = Reflect.fields(map32);
				while (len16 < tmp16.length)
				{
					string key16 = Runtime.toString(tmp16.__get(len16++));
					map33.Add(key16, new HeroAbilityEffectDef(Reflect.field(map32, key16)));
				}
				_heroAbilityEffects = map33;
			}
			{
				object map34 = Runtime.getField(value, "heroAbilitySetBonuses", 320984635, true);

				Dictionary<string,HeroAbilitySetBonusDef> map35 = new Dictionary<string,HeroAbilitySetBonusDef>();

				int len17 = 0;
				Array tmp17 = Reflect.fields(map34);
				while (len17 < tmp17.length)
				{
					string key17 = Runtime.toString(tmp17.__get(len17++));
					map35.Add(key17, new HeroAbilitySetBonusDef(Reflect.field(map34, key17)));
				}
				_heroAbilitySetBonuses = map35;
			}
			{
				// Like clanLevels, values are produced by ChildClassFactory from a type-name
				// string and then cast to HeroBoostConsumableDef. The string and the cast target
				// must be kept in step by hand.
				object map36 = Runtime.getField(value, "heroBoostConsumables", 758636583, true);

				Dictionary<string,HeroBoostConsumableDef> map37 = new Dictionary<string,HeroBoostConsumableDef>();

				int len18 = 0;
				Array tmp18 = Reflect.fields(map36);
				while (len18 < tmp18.length)
				{
					string key18 = Runtime.toString(tmp18.__get(len18++));
					map37.Add(key18, (HeroBoostConsumableDef) ChildClassFactory.create<object>("lanvetor.evtedor.defData.HeroBoostConsumableDef", Reflect.field(map36, key18)));
				}
				_heroBoostConsumables = map37;
			}
			{
				// Boost levels are an ordered array, so a level's number is its index here. With
				// five source elements, level data sits at indices 0 to 4.
				object value5 = Runtime.getField(value, "heroBoostLevels", 1491641368, true);
				HeroBoostDef[] result4 = new HeroBoostDef[((Array)value5).length];

				int index4 = ((Array)value5).length;
				while (index4-- > 0)
					result4[index4] = new HeroBoostDef(((Array)value5).__get(index4));

				_heroBoostLevels = result4;
			}
			{
				// Expertise levels use the same order-preserving backward copy, one
				// ExpertiseLevelDef per element.
				object value6 = Runtime.getField(value, "heroExpertiseLevels", 1465160454, true);
				ExpertiseLevelDef[] result5 = new ExpertiseLevelDef[((Array)value6).length];

				int index5 = ((Array)value6).length;
				while (index5-- > 0)
					result5[index5] = new ExpertiseLevelDef(((Array)value6).__get(index5));

				_heroExpertiseLevels = result5;
			}
			{
				// Fuse levels are copied in source order.
				object value7 = Runtime.getField(value, "heroFuses", 1155517272, true);
				HeroFuseLevelDef[] result6 = new HeroFuseLevelDef[((Array)value7).length];

				int index6 = ((Array)value7).length;
				while (index6-- > 0)
					result6[index6] = new HeroFuseLevelDef(((Array)value7).__get(index6));

				_heroFuses = result6;
			}
			{
				// Hero part settings form an array, not a dictionary, so readers address them by
				// position.
				object value8 = Runtime.getField(value, "heroPartSettings", 504453904, true);
				HeroPartSettingDef[] result7 = new HeroPartSettingDef[((Array)value8).length];

				int index7 = ((Array)value8).length;
				while (index7-- > 0)
					result7[index7] = new HeroPartSettingDef(((Array)value8).__get(index7));

				_heroPartSettings = result7;
			}
			{
				// Skills are keyed by skill name, one HeroSkillDef per field.
				object map38 = Runtime.getField(value, "heroSkills", 1761422684, true);

				Dictionary<string,HeroSkillDef> map39 = new Dictionary<string,HeroSkillDef>();

				int len19 = 0;
				Array tmp19 = Reflect.fields(map38);
				while (len19 < tmp19.length)
				{
					string key19 = Runtime.toString(tmp19.__get(len19++));
					map39.Add(key19, new HeroSkillDef(Reflect.field(map38, key19)));
				}
				_heroSkills = map39;
			}
			{
				// Heroes are keyed by hero name. A KeyNotFoundException from the indexer later on
				// means the id was absent from this source object.
				object map40 = Runtime.getField(value, "heroes", 138740456, true);

				Dictionary<string,HeroDef> map41 = new Dictionary<string,HeroDef>();

				int len20 = 0;
				Array tmp20 = Reflect.fields(map40);
				while (len20 < tmp20.length)
				{
					string key20 = Runtime.toString(tmp20.__get(len20++));
					map41.Add(key20, new HeroDef(Reflect.field(map40, key20)));
				}
				_heroes = map41;
			}
			{
				// Two-level table: the outer object's field names are read as integers, and each
				// inner object becomes its own dictionary of ClanHhBaseDef keyed by string.
				object map42 = Runtime.getField(value, "hhBases", 985488418, true);

				Dictionary<int,Dictionary<string,ClanHhBaseDef>> map43 = new Dictionary<int,Dictionary<string,ClanHhBaseDef>>();

				int len21 = 0;
				Array tmp21 = Reflect.fields(map42);
				while (len21 < tmp21.length)
				{
					string levelKey = Runtime.toString(tmp21.__get(len21++));
					// Std.parseInt gives a nullable integer held as object, and Runtime.toInt
					// unboxes it when the entry is added. Names "1" and "01" both parse to 1, so
					// the second Add would throw ArgumentException.
					object tmp22 = Std.parseInt(levelKey);
					// The inner object is fetched with the original string name, not the parsed
					// number, so lookups into the source still use the exact spelling.
					object map44 = Reflect.field(map42, levelKey);

					// A new inner dictionary is created for each outer key, so levels never share
					// an inner map.
					Dictionary<string,ClanHhBaseDef> map45 = new Dictionary<string,ClanHhBaseDef>();

					// The inner loop repeats the dictionary recipe with its own cursor,
					// independent of the outer cursor len21.
					int len22 = 0;
					Array tmp23 = Reflect.fields(map44);
					while (len22 < tmp23.length)
					{
						string key21 = Runtime.toString(tmp23.__get(len22++));
						map45.Add(key21, new ClanHhBaseDef(Reflect.field(map44, key21)));
					}
					// The outer entry is added only after its inner dictionary is complete, so
					// readers never see a level whose bases are partly filled.
					map43.Add(Runtime.toInt(tmp22), map45);
				}
				_hhBases = map43;
			}
			// The informers event and links sections are each wrapped as one object.
			_informersEvent = new InformersEventDef(Runtime.getField(value, "informersEvent", 1877541757, true));
			_links = new LinksDef(Runtime.getField(value, "links", 1963057977, true));
			{
				// Locations are keyed by location name.
				object map46 = Runtime.getField(value, "locations", 945422494, true);

				Dictionary<string,LocationDef> map47 = new Dictionary<string,LocationDef>();

				int len23 = 0;
				Array tmp24 = Reflect.fields(map46);
				while (len23 < tmp24.length)
				{
					string key22 = Runtime.toString(tmp24.__get(len23++));
					map47.Add(key22, new LocationDef(Reflect.field(map46, key22)));
				}
				_locations = map47;
			}
			{
				// Lotteries are keyed by lottery name, one LotteryDef per field.
				object map48 = Runtime.getField(value, "lotteries", 1996120359, true);

				Dictionary<string,LotteryDef> map49 = new Dictionary<string,LotteryDef>();

				int len24 = 0;
				Array tmp25 = Reflect.fields(map48);
				while (len24 < tmp25.length)
				{
					string key23 = Runtime.toString(tmp25.__get(len24++));
					map49.Add(key23, new LotteryDef(Reflect.field(map48, key23)));
				}
				_lotteries = map49;
			}
			{
				// Map items also go through ChildClassFactory with a type-name string and a cast,
				// so a mismatch between the string and MapItemDef shows up only at run time as
				// InvalidCastException.
				object map50 = Runtime.getField(value, "mapItems", 961485764, true);

				Dictionary<string,MapItemDef> map51 = new Dictionary<string,MapItemDef>();

				int len25 = 0;
				Array tmp26 = Reflect.fields(map50);
				while (len25 < tmp26.length)
				{
					string key24 = Runtime.toString(tmp26.__get(len25++));
					map51.Add(key24, (MapItemDef) ChildClassFactory.create<object>("lanvetor.evtedor.defData.MapItemDef", Reflect.field(map50, key24)));
				}
				_mapItems = map51;
			}
			// Map layouts are kept as one object, while the slots next to them become a
			// dictionary.
			_mapLayouts = new MapLayoutsDef(Runtime.getField(value, "mapLayouts", 1769017165, true));
			{
				// Slots are keyed by slot name.
				object map52 = Runtime.getField(value, "mapSlots", 1980682361, true);

				Dictionary<string,MapSlotDef> map53 = new Dictionary<string,MapSlotDef>();

				int len26 = 0;
				Array tmp27 = Reflect.fields(map52);
				while (len26 < tmp27.length)
				{
					string key25 = Runtime.toString(tmp27.__get(len26++));
					map53.Add(key25, new MapSlotDef(Reflect.field(map52, key25)));
				}
				_mapSlots = map53;
			}
			// MatchmakingDef comes from the matchmakingDef namespace and receives the raw
			// matchmaking object whole.
			_matchmaking = new MatchmakingDef(Runtime.getField(value, "matchmaking", 156730800, true));
			{
				// The mine power table is an ordered array, so the position of a row is
				// significant to readers.
				object value9 = Runtime.getField(value, "minePowerTable", 1457427004, true);
				MinePower[] result8 = new MinePower[((Array)value9).length];

				int index9 = ((Array)value9).length;
				while (index9-- > 0)
					result8[index9] = new MinePower(((Array)value9).__get(index9));

				_minePowerTable = result8;
			}
			{
				// Mission dialogs, quest rewards, quests and missions are four independent
				// dictionaries. None refers to another during construction, so their order here
				// does not matter to the result.
				object map54 = Runtime.getField(value, "missionDialogs", 2119136191, true);

				Dictionary<string,MissionDialogDef> map55 = new Dictionary<string,MissionDialogDef>();

				int len27 = 0;
				Array tmp28 = Reflect.fields(map54);
				while (len27 < tmp28.length)
				{
					string key26 = Runtime.toString(tmp28.__get(len27++));
					map55.Add(key26, new MissionDialogDef(Reflect.field(map54, key26)));
				}
				_missionDialogs = map55;
			}
			{
				object map56 = Runtime.getField(value, "missionQuestRewards", 868282574, true);

				Dictionary<string,MissionQuestRewardDef> map57 = new Dictionary<string,MissionQuestRewardDef>();

				int len28 = 0;
				Array tmp29 = Reflect.fields(map56);
				while (len28 < tmp29.length)
				{
					string key27 = Runtime.toString(tmp29.__get(len28++));
					map57.Add(key27, new MissionQuestRewardDef(Reflect.field(map56, key27)));
				}
				_missionQuestRewards = map57;
			}
			{
				object map58 = Runtime.getField(value, "missionQuests", 601378749, true);

				Dictionary<string,MissionQuestDef> map59 = new Dictionary<string,MissionQuestDef>();

				int len29 = 0;
				Array tmp30 = Reflect.fields(map58);
				while (len29 < tmp30.length)
				{
					string key28 = Runtime.toString(tmp30.__get(len29++));
					map59.Add(key28, new MissionQuestDef(Reflect.field(map58, key28)));
				}
				_missionQuests = map59;
			}
			{
				object map60 = Runtime.getField(value, "missions", 1621328551, true);

				Dictionary<string,MissionDef> map61 = new Dictionary<string,MissionDef>();

				int len30 = 0;
				Array tmp31 = Reflect.fields(map60);
				while (len30 < tmp31.length)
				{
					string key29 = Runtime.toString(tmp31.__get(len30++));
					map61.Add(key29, new MissionDef(Reflect.field(map60, key29)));
				}
				_missions = map61;
			}
			{
				// News entries become InboxMessage objects keyed by the source field names.
				object map62 = Runtime.getField(value, "news", 1224901651, true);

				Dictionary<string,InboxMessage> map63 = new Dictionary<string,InboxMessage>();

				int len31 = 0;
				Array tmp32 = Reflect.fields(map62);
				while (len31 < tmp32.length)
				{
					string key30 = Runtime.toString(tmp32.__get(len31++));
					map63.Add(key30, new InboxMessage(Reflect.field(map62, key30)));
				}
				_news = map63;
			}
			{
				// NPC bases are keyed by base name.
				object map64 = Runtime.getField(value, "npcBases", 458050977, true);

				Dictionary<string,NpcBaseDef> map65 = new Dictionary<string,NpcBaseDef>();

				int len32 = 0;
				Array tmp33 = Reflect.fields(map64);
				while (len32 < tmp33.length)
				{
					string key31 = Runtime.toString(tmp33.__get(len32++));
					map65.Add(key31, new NpcBaseDef(Reflect.field(map64, key31)));
				}
				_npcBases = map65;
			}
			// NPC chains are wrapped whole, while the packs next to them form an ordered array.
			_npcChains = new NpcChains(Runtime.getField(value, "npcChains", 714946835, true));
			{
				// NPC packs keep their source order through the backward copy.
				object value10 = Runtime.getField(value, "npcPacks", 719146457, true);
				NpcPackDef[] result9 = new NpcPackDef[((Array)value10).length];

				int index10 = ((Array)value10).length;
				while (index10-- > 0)
					result9[index10] = new NpcPackDef(((Array)value10).__get(index10));

				_npcPacks = result9;
			}
			{
				// NPCs are keyed by NPC name, one NpcDef per field.
				object map66 = Runtime.getField(value, "npcs", 1225444210, true);

				Dictionary<string,NpcDef> map67 = new Dictionary<string,NpcDef>();

				int len33 = 0;
				Array tmp34 = Reflect.fields(map66);
				while (len33 < tmp34.length)
				{
					string key32 = Runtime.toString(tmp34.__get(len33++));
					map67.Add(key32, new NpcDef(Reflect.field(map66, key32)));
				}
				_npcs = map67;
			}
			{
				// Offer packs are keyed by pack name and stored as OfferDef values.
				object map68 = Runtime.getField(value, "offerPacks", 61987902, true);

				Dictionary<string,OfferDef> map69 = new Dictionary<string,OfferDef>();

				int len34 = 0;
				Array tmp35 = Reflect.fields(map68);
				while (len34 < tmp35.length)
				{
					string key33 = Runtime.toString(tmp35.__get(len34++));
					map69.Add(key33, new OfferDef(Reflect.field(map68, key33)));
				}
				_offerPacks = map69;
			}
			// Offer settings are one object, kept apart from the per-pack dictionary.
			_offerSettings = new OfferSettingsDef(Runtime.getField(value, "offerSettings", 2066487967, true));
			{
				// Perk types are keyed by type name.
				object map70 = Runtime.getField(value, "perkTypes", 1430017195, true);

				Dictionary<string,PerkTypeDef> map71 = new Dictionary<string,PerkTypeDef>();

				int len35 = 0;
				Array tmp36 = Reflect.fields(map70);
				while (len35 < tmp36.length)
				{
					string key34 = Runtime.toString(tmp36.__get(len35++));
					map71.Add(key34, new PerkTypeDef(Reflect.field(map70, key34)));
				}
				_perkTypes = map71;
			}
			{
				// Player levels are indexed by position. A reader asking for level n from a
				// zero-based array must account for that offset, since nothing here shifts
				// indices.
				object value11 = Runtime.getField(value, "playerLevelsTable", 640798014, true);
				PlayerLevelDef[] result10 = new PlayerLevelDef[((Array)value11).length];

				int index11 = ((Array)value11).length;
				while (index11-- > 0)
					result10[index11] = new PlayerLevelDef(((Array)value11).__get(index11));

				_playerLevelsTable = result10;
			}
			{
				// Prize packs, product values and products are three separate dictionaries, each
				// keyed by its own source field names.
				object map72 = Runtime.getField(value, "prizePacks", 159622024, true);

				Dictionary<string,PrizePackDef> map73 = new Dictionary<string,PrizePackDef>();

				int len36 = 0;
				Array tmp37 = Reflect.fields(map72);
				while (len36 < tmp37.length)
				{
					string key35 = Runtime.toString(tmp37.__get(len36++));
					map73.Add(key35, new PrizePackDef(Reflect.field(map72, key35)));
				}
				_prizePacks = map73;
			}
			{
				object map74 = Runtime.getField(value, "productValues", 735671409, true);

				Dictionary<string,ProductValueDef> map75 = new Dictionary<string,ProductValueDef>();

				int len37 = 0;
				Array tmp38 = Reflect.fields(map74);
				while (len37 < tmp38.length)
				{
					string key36 = Runtime.toString(tmp38.__get(len37++));
					map75.Add(key36, new ProductValueDef(Reflect.field(map74, key36)));
				}
				_productValues = map75;
			}
			{
				object map76 = Runtime.getField(value, "products", 1307662948, true);

				Dictionary<string,ProductDef> map77 = new Dictionary<string,ProductDef>();

				int len38 = 0;
				Array tmp39 = Reflect.fields(map76);
				while (len38 < tmp39.length)
				{
					string key37 = Runtime.toString(tmp39.__get(len38++));
					map77.Add(key37, new ProductDef(Reflect.field(map76, key37)));
				}
				_products = map77;
			}
			// Rare heroes settings and rename settings are single objects. The rename class also
			// carries the DefData_ prefix.
			_rareHeroesSettings = new RareHeroesSettings(Runtime.getField(value, "rareHeroesSettings", 1002324141, true));
			_renameSettings = new DefData_renameSettings(Runtime.getField(value, "renameSettings", 1217073793, true));
			{
				// Exchange entries are keyed by the source field names, one ResourceExchange per
				// field.
				object map78 = Runtime.getField(value, "resourceExchangeTable", 169201981, true);

				Dictionary<string,ResourceExchange> map79 = new Dictionary<string,ResourceExchange>();

				int len39 = 0;
				Array tmp40 = Reflect.fields(map78);
				while (len39 < tmp40.length)
				{
					string key38 = Runtime.toString(tmp40.__get(len39++));
					map79.Add(key38, new ResourceExchange(Reflect.field(map78, key38)));
				}
				_resourceExchangeTable = map79;
			}
			// Resource sales are wrapped as one object.
			_resourceSales = new ResourceSalesDef(Runtime.getField(value, "resourceSales", 650681438, true));
			{
				// Reward packs are keyed by pack name.
				object map80 = Runtime.getField(value, "rewardPacks", 1266198923, true);

				Dictionary<string,RewardPackDef> map81 = new Dictionary<string,RewardPackDef>();

				int len40 = 0;
				Array tmp41 = Reflect.fields(map80);
				while (len40 < tmp41.length)
				{
					string key39 = Runtime.toString(tmp41.__get(len40++));
					map81.Add(key39, new RewardPackDef(Reflect.field(map80, key39)));
				}
				_rewardPacks = map81;
			}
			{
				// Sales are keyed by sale name, one SaleDef per field.
				object map82 = Runtime.getField(value, "sales", 2005185548, true);

				Dictionary<string,SaleDef> map83 = new Dictionary<string,SaleDef>();

				int len41 = 0;
				Array tmp42 = Reflect.fields(map82);
				while (len41 < tmp42.length)
				{
					string key40 = Runtime.toString(tmp42.__get(len41++));
					map83.Add(key40, new SaleDef(Reflect.field(map82, key40)));
				}
				_sales = map83;
			}
			// Three single-object sections are wrapped in a row. Note that spawnSettings becomes a
			// SpawnEnemyDef.
			_scientificRevenue = new ScientificRevenueSettings(Runtime.getField(value, "scientificRevenue", 216502067, true));
			_skillSlotsSettings = new SkillSlotsSettings(Runtime.getField(value, "skillSlotsSettings", 814721639, true));
			_spawnSettings = new SpawnEnemyDef(Runtime.getField(value, "spawnSettings", 1489439294, true));
			{
				// Another string-to-string table: values are stringified rather than wrapped, so
				// readers get strings even where the source held numbers.
				object map84 = Runtime.getField(value, "srOfferGenerosityMap", 1966451826, true);

				Dictionary<string,string> map85 = new Dictionary<string,string>();

				int len42 = 0;
				Array tmp43 = Reflect.fields(map84);
				while (len42 < tmp43.length)
				{
					string key41 = Runtime.toString(tmp43.__get(len42++));
					map85.Add(key41, Runtime.toString(Reflect.field(map84, key41)));
				}
				_srOfferGenerosityMap = map85;
			}
			// The statistics filter is wrapped as one object.
			_statisticsFilter = new StatisticsFilterDef(Runtime.getField(value, "statisticsFilter", 1680664379, true));
			{
				// Statues are keyed by statue name.
				object map86 = Runtime.getField(value, "statues", 913201359, true);

				Dictionary<string,StatueDef> map87 = new Dictionary<string,StatueDef>();

				int len43 = 0;
				Array tmp44 = Reflect.fields(map86);
				while (len43 < tmp44.length)
				{
					string key42 = Runtime.toString(tmp44.__get(len43++));
					map87.Add(key42, new StatueDef(Reflect.field(map86, key42)));
				}
				_statues = map87;
			}
			// Subscription, temporary buff cell and tournament settings are three single objects
			// read in sequence.
			_subscription = new SubscriptionDef(Runtime.getField(value, "subscription", 906034973, true));
			_temporaryBuffCellSettings = new TemporaryBuffCellSettingsDef(Runtime.getField(value, "temporaryBuffCellSettings", 20523721, true));
			_tournament = new TournamentDef(Runtime.getField(value, "tournament", 1585520105, true));
			{
				// An array whose elements are objects: each element becomes its own TributeDef
				// dictionary, giving a positional outer index and a named inner one.
				object value12 = Runtime.getField(value, "tributesTable", 779601034, true);
				// The array of dictionaries is sized to the source length before any element is
				// converted, so unconverted slots would hold null until filled.
				Dictionary<string,TributeDef>[] result11 = new Dictionary<string,TributeDef>[((Array)value12).length];

				int index12 = ((Array)value12).length;
				while (index12-- > 0)
				{
					// Each element is read by index and then walked by field names. A two-element
					// source gives dictionaries at 0 and 1 even if one of them is empty.
					object value13 = ((Array)value12).__get(index12);

					// A fresh dictionary per element keeps elements independent, so changing one
					// tier does not touch another.
					Dictionary<string,TributeDef> map88 = new Dictionary<string,TributeDef>();

					int len44 = 0;
					Array tmp45 = Reflect.fields(value13);
					while (len44 < tmp45.length)
					{
						string key43 = Runtime.toString(tmp45.__get(len44++));
						map88.Add(key43, new TributeDef(Reflect.field(value13, key43)));
					}
					// The slot is filled only after its dictionary is complete, still moving from
					// the last index to the first.
					result11[index12] = map88;
				}
				_tributesTable = result11;
			}
			{
				// Tutorial stages are keyed by stage name, one TutorStage per field.
				object map89 = Runtime.getField(value, "tutorial", 45453214, true);

				Dictionary<string,TutorStage> map90 = new Dictionary<string,TutorStage>();

				int len45 = 0;
				Array tmp46 = Reflect.fields(map89);
				while (len45 < tmp46.length)
				{
					string key44 = Runtime.toString(tmp46.__get(len45++));
					map90.Add(key44, new TutorStage(Reflect.field(map89, key44)));
				}
				_tutorial = map90;
			}
			{
				// Values here are converted with Runtime.toInt rather than wrapped or stringified,
				// so the result maps each listener name to a plain int.
				object map91 = Runtime.getField(value, "tutorialSessionListeners", 873241351, true);

				Dictionary<string,int> map92 = new Dictionary<string,int>();

				int len46 = 0;
				Array tmp47 = Reflect.fields(map91);
				while (len46 < tmp47.length)
				{
					string key45 = Runtime.toString(tmp47.__get(len46++));
					map92.Add(key45, Runtime.toInt(Reflect.field(map91, key45)));
				}
				_tutorialSessionListeners = map92;
			}
			{
				// Unit mutators and units are two separate dictionaries, each keyed by its own
				// source field names.
				object map93 = Runtime.getField(value, "unitMutators", 499058165, true);

				Dictionary<string,UnitMutatorDef> map94 = new Dictionary<string,UnitMutatorDef>();

				int len47 = 0;
				Array tmp48 = Reflect.fields(map93);
				while (len47 < tmp48.length)
				{
					string key46 = Runtime.toString(tmp48.__get(len47++));
					map94.Add(key46, new UnitMutatorDef(Reflect.field(map93, key46)));
				}
				_unitMutators = map94;
			}
			{
				object map95 = Runtime.getField(value, "units", 652700015, true);

				Dictionary<string,UnitDef> map96 = new Dictionary<string,UnitDef>();

				int len48 = 0;
				Array tmp49 = Reflect.fields(map95);
				while (len48 < tmp49.length)
				{
					string key47 = Runtime.toString(tmp49.__get(len48++));
					map96.Add(key47, new UnitDef(Reflect.field(map95, key47)));
				}
				_units = map96;
			}
			// Mine upgrade settings are a single object.
			_upgradeMineSettings = new UpgradeMineDef(Runtime.getField(value, "upgradeMineSettings", 574049618, true));
			{
				// An array of plain strings: each element is stringified in place, with no
				// definition class involved.
				object value14 = Runtime.getField(value, "videoOfferPrizePacks", 621567497, true);
				string[] result12 = new string[((Array)value14).length];

				int index13 = ((Array)value14).length;
				while (index13-- > 0)
					result12[index13] = Runtime.toString(((Array)value14).__get(index13));

				_videoOfferPrizePacks = result12;
			}
			// The last section is wrapped whole. If this or any earlier step throws, construction
			// fails and no instance exists.
			_workshopAbilitiesUpgradeSettings = new WorkshopAbilitiesUpgradeSettings(Runtime.getField(value, "workshopAbilitiesUpgradeSettings", 519725662, true));
		}

		// Properties
		public WorkshopAbilitiesUpgradeSettings workshopAbilitiesUpgradeSettings
		{
			// Every property below has the same shape: a get-only accessor that forwards to the
			// protected getter of the same name, which returns the backing field unchanged. There
			// is no setter, so outside code cannot replace a section.
			get { return _get_workshopAbilitiesUpgradeSettings(); }
		}

		/// <summary>
		/// The array returned is the stored one, so writing into an element changes what every
		/// later reader sees.
		/// </summary>
		public string[] videoOfferPrizePacks
		{
			get { return _get_videoOfferPrizePacks(); }
		}

		public UpgradeMineDef upgradeMineSettings
		{
			get { return _get_upgradeMineSettings(); }
		}

		/// <summary>
		/// Indexing with an id absent from the source throws KeyNotFoundException. TryGetValue
		/// avoids that.
		/// </summary>
		public Dictionary<string,UnitDef> units
		{
			get { return _get_units(); }
		}

		public Dictionary<string,UnitMutatorDef> unitMutators
		{
			get { return _get_unitMutators(); }
		}

		/// <summary>
		/// Values are ints produced by Runtime.toInt during construction, not the original source
		/// values.
		/// </summary>
		public Dictionary<string,int> tutorialSessionListeners
		{
			get { return _get_tutorialSessionListeners(); }
		}

		public Dictionary<string,TutorStage> tutorial
		{
			get { return _get_tutorial(); }
		}

		/// <summary>
		/// Indexed first by position in the source array and then by entry name, so
		/// tributesTable[0]["x"] reads entry x of the first element.
		/// </summary>
		public Dictionary<string,TributeDef>[] tributesTable
		{
			get { return _get_tributesTable(); }
		}

		public TournamentDef tournament
		{
			get { return _get_tournament(); }
		}

		public TemporaryBuffCellSettingsDef temporaryBuffCellSettings
		{
			get { return _get_temporaryBuffCellSettings(); }
		}

		public SubscriptionDef subscription
		{
			get { return _get_subscription(); }
		}

		public Dictionary<string,StatueDef> statues
		{
			get { return _get_statues(); }
		}

		public StatisticsFilterDef statisticsFilter
		{
			get { return _get_statisticsFilter(); }
		}

		/// <summary>
		/// Values are the stringified source values, so numeric settings need parsing by the
		/// reader.
		/// </summary>
		public Dictionary<string,string> srOfferGenerosityMap
		{
			get { return _get_srOfferGenerosityMap(); }
		}

		public SpawnEnemyDef spawnSettings
		{
			get { return _get_spawnSettings(); }
		}

		public SkillSlotsSettings skillSlotsSettings
		{
			get { return _get_skillSlotsSettings(); }
		}

		public ScientificRevenueSettings scientificRevenue
		{
			get { return _get_scientificRevenue(); }
		}

		public Dictionary<string,SaleDef> sales
		{
			get { return _get_sales(); }
		}

		public Dictionary<string,RewardPackDef> rewardPacks
		{
			get { return _get_rewardPacks(); }
		}

		public ResourceSalesDef resourceSales
		{
			get { return _get_resourceSales(); }
		}

		public Dictionary<string,ResourceExchange> resourceExchangeTable
		{
			get { return _get_resourceExchangeTable(); }
		}

		public DefData_renameSettings renameSettings
		{
			get { return _get_renameSettings(); }
		}

		public RareHeroesSettings rareHeroesSettings
		{
			get { return _get_rareHeroesSettings(); }
		}

		public Dictionary<string,ProductDef> products
		{
			get { return _get_products(); }
		}

		public Dictionary<string,ProductValueDef> productValues
		{
			get { return _get_productValues(); }
		}

		public Dictionary<string,PrizePackDef> prizePacks
		{
			get { return _get_prizePacks(); }
		}

		/// <summary>
		/// Returned as the shared array, so sorting or reassigning elements would reorder the
		/// levels for all readers.
		/// </summary>
		public PlayerLevelDef[] playerLevelsTable
		{
			get { return _get_playerLevelsTable(); }
		}

		public Dictionary<string,PerkTypeDef> perkTypes
		{
			get { return _get_perkTypes(); }
		}

		public OfferSettingsDef offerSettings
		{
			get { return _get_offerSettings(); }
		}

		public Dictionary<string,OfferDef> offerPacks
		{
			get { return _get_offerPacks(); }
		}

		public Dictionary<string,NpcDef> npcs
		{
			get { return _get_npcs(); }
		}

		public NpcPackDef[] npcPacks
		{
			get { return _get_npcPacks(); }
		}

		public NpcChains npcChains
		{
			get { return _get_npcChains(); }
		}

		public Dictionary<string,NpcBaseDef> npcBases
		{
			get { return _get_npcBases(); }
		}

		public Dictionary<string,InboxMessage> news
		{
			get { return _get_news(); }
		}

		public Dictionary<string,MissionDef> missions
		{
			get { return _get_missions(); }
		}

		public Dictionary<string,MissionQuestDef> missionQuests
		{
			get { return _get_missionQuests(); }
		}

		public Dictionary<string,MissionQuestRewardDef> missionQuestRewards
		{
			get { return _get_missionQuestRewards(); }
		}

		public Dictionary<string,MissionDialogDef> missionDialogs
		{
			get { return _get_missionDialogs(); }
		}

		public MinePower[] minePowerTable
		{
			get { return _get_minePowerTable(); }
		}

		public MatchmakingDef matchmaking
		{
			get { return _get_matchmaking(); }
		}

		public Dictionary<string,MapSlotDef> mapSlots
		{
			get { return _get_mapSlots(); }
		}

		public MapLayoutsDef mapLayouts
		{
			get { return _get_mapLayouts(); }
		}

		public Dictionary<string,MapItemDef> mapItems
		{
			get { return _get_mapItems(); }
		}

		public Dictionary<string,LotteryDef> lotteries
		{
			get { return _get_lotteries(); }
		}

		public Dictionary<string,LocationDef> locations
		{
			get { return _get_locations(); }
		}

		public LinksDef links
		{
			get { return _get_links(); }
		}

		public InformersEventDef informersEvent
		{
			get { return _get_informersEvent(); }
		}

		/// <summary>
		/// The outer key is the integer parsed from the source level name, so callers look up with
		/// an int such as 3, not the string "3".
		/// </summary>
		public Dictionary<int,Dictionary<string,ClanHhBaseDef>> hhBases
		{
			get { return _get_hhBases(); }
		}

		public Dictionary<string,HeroDef> heroes
		{
			get { return _get_heroes(); }
		}

		public Dictionary<string,HeroSkillDef> heroSkills
		{
			get { return _get_heroSkills(); }
		}

		public HeroPartSettingDef[] heroPartSettings
		{
			get { return _get_heroPartSettings(); }
		}

		public HeroFuseLevelDef[] heroFuses
		{
			get { return _get_heroFuses(); }
		}

		public ExpertiseLevelDef[] heroExpertiseLevels
		{
			get { return _get_heroExpertiseLevels(); }
		}

		public HeroBoostDef[] heroBoostLevels
		{
			get { return _get_heroBoostLevels(); }
		}

		public Dictionary<string,HeroBoostConsumableDef> heroBoostConsumables
		{
			get { return _get_heroBoostConsumables(); }
		}

		public Dictionary<string,HeroAbilitySetBonusDef> heroAbilitySetBonuses
		{
			get { return _get_heroAbilitySetBonuses(); }
		}

		public Dictionary<string,HeroAbilityEffectDef> heroAbilityEffects
		{
			get { return _get_heroAbilityEffects(); }
		}

		public Dictionary<string,HeroAbilityCardDef> heroAbilityCards
		{
			get { return _get_heroAbilityCards(); }
		}

		public Dictionary<string,string> globalMapCellIndex
		{
			get { return _get_globalMapCellIndex(); }
		}

		public GlobalMapDef globalMap
		{
			get { return _get_globalMap(); }
		}

		public Dictionary<string,GiftDef> gifts
		{
			get { return _get_gifts(); }
		}

		public DefData_freeChestSettings freeChestSettings
		{
			get { return _get_freeChestSettings(); }
		}

		public ExpertiseSettings expertiseSettings
		{
			get { return _get_expertiseSettings(); }
		}

		public Dictionary<string,DeployTypeDef> deploy
		{
			get { return _get_deploy(); }
		}

		public Dictionary<string,DeepLinkCampaignDef> deepLinkCampaigns
		{
			get { return _get_deepLinkCampaigns(); }
		}

		public DailyRewardsChain dailyRewardsChain
		{
			get { return _get_dailyRewardsChain(); }
		}

		public Dictionary<string,CraftBlueprintDef> craftBlueprints
		{
			get { return _get_craftBlueprints(); }
		}

		public Dictionary<string,ContractDef> contracts
		{
			get { return _get_contracts(); }
		}

		public ContractSettingsDef contractSettings
		{
			get { return _get_contractSettings(); }
		}

		public CommonVariablesDef commonVariables
		{
			get { return _get_commonVariables(); }
		}

		public ClanWarFirstPeriodBasesDef clanWarFirstPeriodBases
		{
			get { return _get_clanWarFirstPeriodBases(); }
		}

		public ClanWarDef clanWar
		{
			get { return _get_clanWar(); }
		}

		public Dictionary<string,ClanPerksTreeDef> clanPerksTrees
		{
			get { return _get_clanPerksTrees(); }
		}

		public MapData clanMap
		{
			get { return _get_clanMap(); }
		}

		public ExpLevelDef[] clanLevels
		{
			get { return _get_clanLevels(); }
		}

		public ClanHeadhuntingSettingsDef clanHeadhunting
		{
			get { return _get_clanHeadhunting(); }
		}

		public ClanDonateLevelDef[] clanDonateLevels
		{
			get { return _get_clanDonateLevels(); }
		}

		public ClanChestSettingsDef clanChest
		{
			get { return _get_clanChest(); }
		}

		public ClanDef clan
		{
			get { return _get_clan(); }
		}

		public Dictionary<string,ChestDef> chests
		{
			get { return _get_chests(); }
		}

		public CaptureRewardsDef captureRewards
		{
			get { return _get_captureRewards(); }
		}

		public Dictionary<string,BuffDef> buffs
		{
			get { return _get_buffs(); }
		}

		public BlackMarketSettings blackMarketSettings
		{
			get { return _get_blackMarketSettings(); }
		}

		public Dictionary<string,BlackMarketLotDef> blackMarketLots
		{
			get { return _get_blackMarketLots(); }
		}

		public Dictionary<string,BaseSkinDef> baseSkins
		{
			get { return _get_baseSkins(); }
		}

		/// <summary>
		/// Each value is a separate string[] built during construction. Changing one alias list
		/// leaves the others untouched.
		/// </summary>
		public Dictionary<string,string[]> aliasIdsMap
		{
			get { return _get_aliasIdsMap(); }
		}

		public AdviceDef[] advices
		{
			get { return _get_advices(); }
		}

		public AdsDef ads
		{
			get { return _get_ads(); }
		}

		public Dictionary<string,ActionDef> actions
		{
			get { return _get_actions(); }
		}

		public ActionMultipliersDef actionMultipliers
		{
			get { return _get_actionMultipliers(); }
		}

		public Dictionary<string,AchievementDef> achievements
		{
			get { return _get_achievements(); }
		}

		/// <summary>
		/// Exposes the section read from the source field "_defIdToDef". Its values are stringified
		/// source values.
		/// </summary>
		public Dictionary<string,string> _defIdToDef
		{
			get { return _get__defIdToDef(); }
		}

		/// <summary>
		/// Backing field for the _defIdToDef property. The extra leading underscore is needed
		/// because a field cannot share the property's name.
		/// </summary>
		protected Dictionary<string,string> __defIdToDef;
		/// <summary>
		/// The remaining backing fields follow the source section names with a single underscore
		/// prefix. Each is assigned exactly once, in the constructor.
		/// </summary>
		protected Dictionary<string,AchievementDef> _achievements;
		protected ActionMultipliersDef _actionMultipliers;
		protected Dictionary<string,ActionDef> _actions;
		protected AdsDef _ads;
		protected AdviceDef[] _advices;
		protected Dictionary<string,string[]> _aliasIdsMap;
		protected Dictionary<string,BaseSkinDef> _baseSkins;
		protected Dictionary<string,BlackMarketLotDef> _blackMarketLots;
		protected BlackMarketSettings _blackMarketSettings;
		protected Dictionary<string,BuffDef> _buffs;
		protected CaptureRewardsDef _captureRewards;
		protected Dictionary<string,ChestDef> _chests;
		protected ClanDef _clan;
		protected ClanChestSettingsDef _clanChest;
		protected ClanDonateLevelDef[] _clanDonateLevels;
		protected ClanHeadhuntingSettingsDef _clanHeadhunting;
		protected ExpLevelDef[] _clanLevels;
		protected MapData _clanMap;
		protected Dictionary<string,ClanPerksTreeDef> _clanPerksTrees;
		protected ClanWarDef _clanWar;
		protected ClanWarFirstPeriodBasesDef _clanWarFirstPeriodBases;
		protected CommonVariablesDef _commonVariables;
		protected ContractSettingsDef _contractSettings;
		protected Dictionary<string,ContractDef> _contracts;
		protected Dictionary<string,CraftBlueprintDef> _craftBlueprints;
		protected DailyRewardsChain _dailyRewardsChain;
		protected Dictionary<string,DeepLinkCampaignDef> _deepLinkCampaigns;
		protected Dictionary<string,DeployTypeDef> _deploy;
		protected ExpertiseSettings _expertiseSettings;
		protected DefData_freeChestSettings _freeChestSettings;
		protected Dictionary<string,GiftDef> _gifts;
		protected GlobalMapDef _globalMap;
		protected Dictionary<string,string> _globalMapCellIndex;
		protected Dictionary<string,HeroAbilityCardDef> _heroAbilityCards;
		protected Dictionary<string,HeroAbilityEffectDef> _heroAbilityEffects;
		protected Dictionary<string,HeroAbilitySetBonusDef> _heroAbilitySetBonuses;
		protected Dictionary<string,HeroBoostConsumableDef> _heroBoostConsumables;
		protected HeroBoostDef[] _heroBoostLevels;
		protected ExpertiseLevelDef[] _heroExpertiseLevels;
		protected HeroFuseLevelDef[] _heroFuses;
		protected HeroPartSettingDef[] _heroPartSettings;
		protected Dictionary<string,HeroSkillDef> _heroSkills;
		protected Dictionary<string,HeroDef> _heroes;
		/// <summary>
		/// The only field with an integer-keyed outer dictionary. Its keys come from Std.parseInt
		/// applied to the source level names.
		/// </summary>
		protected Dictionary<int,Dictionary<string,ClanHhBaseDef>> _hhBases;
		protected InformersEventDef _informersEvent;
		protected LinksDef _links;
		protected Dictionary<string,LocationDef> _locations;
		protected Dictionary<string,LotteryDef> _lotteries;
		protected Dictionary<string,MapItemDef> _mapItems;
		protected MapLayoutsDef _mapLayouts;
		protected Dictionary<string,MapSlotDef> _mapSlots;
		protected MatchmakingDef _matchmaking;
		protected MinePower[] _minePowerTable;
		protected Dictionary<string,MissionDialogDef> _missionDialogs;
		protected Dictionary<string,MissionQuestRewardDef> _missionQuestRewards;
		protected Dictionary<string,MissionQuestDef> _missionQuests;
		protected Dictionary<string,MissionDef> _missions;
		protected Dictionary<string,InboxMessage> _news;
		protected Dictionary<string,NpcBaseDef> _npcBases;
		protected NpcChains _npcChains;
		protected NpcPackDef[] _npcPacks;
		protected Dictionary<string,NpcDef> _npcs;
		protected Dictionary<string,OfferDef> _offerPacks;
		protected OfferSettingsDef _offerSettings;
		protected Dictionary<string,PerkTypeDef> _perkTypes;
		protected PlayerLevelDef[] _playerLevelsTable;
		protected Dictionary<string,PrizePackDef> _prizePacks;
		protected Dictionary<string,ProductValueDef> _productValues;
		protected Dictionary<string,ProductDef> _products;
		protected RareHeroesSettings _rareHeroesSettings;
		protected DefData_renameSettings _renameSettings;
		protected Dictionary<string,ResourceExchange> _resourceExchangeTable;
		protected ResourceSalesDef _resourceSales;
		protected Dictionary<string,RewardPackDef> _rewardPacks;
		protected Dictionary<string,SaleDef> _sales;
		protected ScientificRevenueSettings _scientificRevenue;
		protected SkillSlotsSettings _skillSlotsSettings;
		protected SpawnEnemyDef _spawnSettings;
		protected Dictionary<string,string> _srOfferGenerosityMap;
		protected StatisticsFilterDef _statisticsFilter;
		protected Dictionary<string,StatueDef> _statues;
		protected SubscriptionDef _subscription;
		protected TemporaryBuffCellSettingsDef _temporaryBuffCellSettings;
		protected TournamentDef _tournament;
		/// <summary>
		/// Array of dictionaries: the outer length equals the source array length, including empty
		/// elements.
		/// </summary>
		protected Dictionary<string,TributeDef>[] _tributesTable;
		protected Dictionary<string,TutorStage> _tutorial;
		protected Dictionary<string,int> _tutorialSessionListeners;
		protected Dictionary<string,UnitMutatorDef> _unitMutators;
		protected Dictionary<string,UnitDef> _units;
		protected UpgradeMineDef _upgradeMineSettings;
		protected string[] _videoOfferPrizePacks;
		protected WorkshopAbilitiesUpgradeSettings _workshopAbilitiesUpgradeSettings;
		// Methods

		protected Dictionary<string,string> _get__defIdToDef()
		{
			// Each protected getter returns its field as stored, with no copy, null check or lazy
			// loading. The public properties above call these getters.
			return this.__defIdToDef;
		}


		protected Dictionary<string,AchievementDef> _get_achievements()
		{
			return this._achievements;
		}


		protected ActionMultipliersDef _get_actionMultipliers()
		{
			return this._actionMultipliers;
		}


		protected Dictionary<string,ActionDef> _get_actions()
		{
			return this._actions;
		}


		protected AdsDef _get_ads()
		{
			return this._ads;
		}


		protected AdviceDef[] _get_advices()
		{
			return this._advices;
		}


		protected Dictionary<string,string[]> _get_aliasIdsMap()
		{
			return this._aliasIdsMap;
		}


		protected Dictionary<string,BaseSkinDef> _get_baseSkins()
		{
			return this._baseSkins;
		}


		protected Dictionary<string,BlackMarketLotDef> _get_blackMarketLots()
		{
			return this._blackMarketLots;
		}


		protected BlackMarketSettings _get_blackMarketSettings()
		{
			return this._blackMarketSettings;
		}


		protected Dictionary<string,BuffDef> _get_buffs()
		{
			return this._buffs;
		}


		protected CaptureRewardsDef _get_captureRewards()
		{
			return this._captureRewards;
		}


		protected Dictionary<string,ChestDef> _get_chests()
		{
			return this._chests;
		}


		protected ClanDef _get_clan()
		{
			return this._clan;
		}


		protected ClanChestSettingsDef _get_clanChest()
		{
			return this._clanChest;
		}


		protected ClanDonateLevelDef[] _get_clanDonateLevels()
		{
			return this._clanDonateLevels;
		}


		protected ClanHeadhuntingSettingsDef _get_clanHeadhunting()
		{
			return this._clanHeadhunting;
		}


		protected ExpLevelDef[] _get_clanLevels()
		{
			// Returns the factory-built ExpLevelDef array from construction unchanged.
			return this._clanLevels;
		}


		protected MapData _get_clanMap()
		{
			return this._clanMap;
		}


		protected Dictionary<string,ClanPerksTreeDef> _get_clanPerksTrees()
		{
			return this._clanPerksTrees;
		}


		protected ClanWarDef _get_clanWar()
		{
			return this._clanWar;
		}


		protected ClanWarFirstPeriodBasesDef _get_clanWarFirstPeriodBases()
		{
			return this._clanWarFirstPeriodBases;
		}


		protected CommonVariablesDef _get_commonVariables()
		{
			return this._commonVariables;
		}


		protected ContractSettingsDef _get_contractSettings()
		{
			return this._contractSettings;
		}


		protected Dictionary<string,ContractDef> _get_contracts()
		{
			return this._contracts;
		}


		protected Dictionary<string,CraftBlueprintDef> _get_craftBlueprints()
		{
			return this._craftBlueprints;
		}


		protected DailyRewardsChain _get_dailyRewardsChain()
		{
			return this._dailyRewardsChain;
		}


		protected Dictionary<string,DeepLinkCampaignDef> _get_deepLinkCampaigns()
		{
			return this._deepLinkCampaigns;
		}


		protected Dictionary<string,DeployTypeDef> _get_deploy()
		{
			return this._deploy;
		}


		protected ExpertiseSettings _get_expertiseSettings()
		{
			return this._expertiseSettings;
		}


		protected DefData_freeChestSettings _get_freeChestSettings()
		{
			return this._freeChestSettings;
		}


		protected Dictionary<string,GiftDef> _get_gifts()
		{
			return this._gifts;
		}


		protected GlobalMapDef _get_globalMap()
		{
			return this._globalMap;
		}


		protected Dictionary<string,string> _get_globalMapCellIndex()
		{
			return this._globalMapCellIndex;
		}


		protected Dictionary<string,HeroAbilityCardDef> _get_heroAbilityCards()
		{
			return this._heroAbilityCards;
		}


		protected Dictionary<string,HeroAbilityEffectDef> _get_heroAbilityEffects()
		{
			return this._heroAbilityEffects;
		}


		protected Dictionary<string,HeroAbilitySetBonusDef> _get_heroAbilitySetBonuses()
		{
			return this._heroAbilitySetBonuses;
		}


		protected Dictionary<string,HeroBoostConsumableDef> _get_heroBoostConsumables()
		{
			// Returns the dictionary whose values were created through ChildClassFactory and cast
			// during construction.
			return this._heroBoostConsumables;
		}


		protected HeroBoostDef[] _get_heroBoostLevels()
		{
			return this._heroBoostLevels;
		}


		protected ExpertiseLevelDef[] _get_heroExpertiseLevels()
		{
			return this._heroExpertiseLevels;
		}


		protected HeroFuseLevelDef[] _get_heroFuses()
		{
			return this._heroFuses;
		}


		protected HeroPartSettingDef[] _get_heroPartSettings()
		{
			return this._heroPartSettings;
		}


		protected Dictionary<string,HeroSkillDef> _get_heroSkills()
		{
			return this._heroSkills;
		}


		protected Dictionary<string,HeroDef> _get_heroes()
		{
			return this._heroes;
		}


		protected Dictionary<int,Dictionary<string,ClanHhBaseDef>> _get_hhBases()
		{
			// Returns the nested table as built, so callers can change both the outer map and any
			// inner map.
			return this._hhBases;
		}


		protected InformersEventDef _get_informersEvent()
		{
			return this._informersEvent;
		}


		protected LinksDef _get_links()
		{
			return this._links;
		}


		protected Dictionary<string,LocationDef> _get_locations()
		{
			return this._locations;
		}


		protected Dictionary<string,LotteryDef> _get_lotteries()
		{
			return this._lotteries;
		}


		protected Dictionary<string,MapItemDef> _get_mapItems()
		{
			// Returns the map items that were created through the factory and cast to MapItemDef.
			return this._mapItems;
		}


		protected MapLayoutsDef _get_mapLayouts()
		{
			return this._mapLayouts;
		}


		protected Dictionary<string,MapSlotDef> _get_mapSlots()
		{
			return this._mapSlots;
		}


		protected MatchmakingDef _get_matchmaking()
		{
			return this._matchmaking;
		}


		protected MinePower[] _get_minePowerTable()
		{
			return this._minePowerTable;
		}


		protected Dictionary<string,MissionDialogDef> _get_missionDialogs()
		{
			return this._missionDialogs;
		}


		protected Dictionary<string,MissionQuestRewardDef> _get_missionQuestRewards()
		{
			return this._missionQuestRewards;
		}


		protected Dictionary<string,MissionQuestDef> _get_missionQuests()
		{
			return this._missionQuests;
		}


		protected Dictionary<string,MissionDef> _get_missions()
		{
			return this._missions;
		}


		protected Dictionary<string,InboxMessage> _get_news()
		{
			return this._news;
		}


		protected Dictionary<string,NpcBaseDef> _get_npcBases()
		{
			return this._npcBases;
		}


		protected NpcChains _get_npcChains()
		{
			return this._npcChains;
		}


		protected NpcPackDef[] _get_npcPacks()
		{
			return this._npcPacks;
		}


		protected Dictionary<string,NpcDef> _get_npcs()
		{
			return this._npcs;
		}


		protected Dictionary<string,OfferDef> _get_offerPacks()
		{
			return this._offerPacks;
		}


		protected OfferSettingsDef _get_offerSettings()
		{
			return this._offerSettings;
		}


		protected Dictionary<string,PerkTypeDef> _get_perkTypes()
		{
			return this._perkTypes;
		}


		protected PlayerLevelDef[] _get_playerLevelsTable()
		{
			return this._playerLevelsTable;
		}


		protected Dictionary<string,PrizePackDef> _get_prizePacks()
		{
			return this._prizePacks;
		}


		protected Dictionary<string,ProductValueDef> _get_productValues()
		{
			return this._productValues;
		}


		protected Dictionary<string,ProductDef> _get_products()
		{
			return this._products;
		}


		protected RareHeroesSettings _get_rareHeroesSettings()
		{
			return this._rareHeroesSettings;
		}


		protected DefData_renameSettings _get_renameSettings()
		{
			return this._renameSettings;
		}


		protected Dictionary<string,ResourceExchange> _get_resourceExchangeTable()
		{
			return this._resourceExchangeTable;
		}


		protected ResourceSalesDef _get_resourceSales()
		{
			return this._resourceSales;
		}


		protected Dictionary<string,RewardPackDef> _get_rewardPacks()
		{
			return this._rewardPacks;
		}


		protected Dictionary<string,SaleDef> _get_sales()
		{
			return this._sales;
		}


		protected ScientificRevenueSettings _get_scientificRevenue()
		{
			return this._scientificRevenue;
		}


		protected SkillSlotsSettings _get_skillSlotsSettings()
		{
			return this._skillSlotsSettings;
		}


		protected SpawnEnemyDef _get_spawnSettings()
		{
			return this._spawnSettings;
		}


		protected Dictionary<string,string> _get_srOfferGenerosityMap()
		{
			return this._srOfferGenerosityMap;
		}


		protected StatisticsFilterDef _get_statisticsFilter()
		{
			return this._statisticsFilter;
		}


		protected Dictionary<string,StatueDef> _get_statues()
		{
			return this._statues;
		}


		protected SubscriptionDef _get_subscription()
		{
			return this._subscription;
		}


		protected TemporaryBuffCellSettingsDef _get_temporaryBuffCellSettings()
		{
			return this._temporaryBuffCellSettings;
		}


		protected TournamentDef _get_tournament()
		{
			return this._tournament;
		}


		protected Dictionary<string,TributeDef>[] _get_tributesTable()
		{
			// Returns the shared array of tribute dictionaries. Replacing an element here affects
			// every reader.
			return this._tributesTable;
		}


		protected Dictionary<string,TutorStage> _get_tutorial()
		{
			return this._tutorial;
		}


		protected Dictionary<string,int> _get_tutorialSessionListeners()
		{
			// Returns the name-to-int map built with Runtime.toInt.
			return this._tutorialSessionListeners;
		}


		protected Dictionary<string,UnitMutatorDef> _get_unitMutators()
		{
			return this._unitMutators;
		}


		protected Dictionary<string,UnitDef> _get_units()
		{
			return this._units;
		}


		protected UpgradeMineDef _get_upgradeMineSettings()
		{
			return this._upgradeMineSettings;
		}


		protected string[] _get_videoOfferPrizePacks()
		{
			return this._videoOfferPrizePacks;
		}


		protected WorkshopAbilitiesUpgradeSettings _get_workshopAbilitiesUpgradeSettings()
		{
			// Like the other getters, returns the field directly with no conversion.
			return _workshopAbilitiesUpgradeSettings;
		}


	}
}
