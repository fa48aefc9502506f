/*
 * Turns one dynamic Haxe object into typed local-offer settings, all inside the constructor. Each
 * setting is read by name through the Haxe runtime and converted into a C# scalar, array or
 * Dictionary. Nested objects are walked with Reflect.fields, so every map key is a field name of
 * the source object, in whatever order Reflect.fields returns. After construction no code in this
 * class reassigns a field. Each public property only reads its protected field through a matching
 * protected getter, and collections are handed out by reference, so edits to a returned Dictionary
 * or array are seen by every other reader.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class LocalOfferSettingsDef {
		/// <summary>
		/// Settings are read in a fixed sequence. If any conversion or cast throws part-way, the
		/// constructor does not complete and the caller never receives a partly filled instance.
		/// </summary>
		public LocalOfferSettingsDef(object value) {
			_addBuilderToStarterPack = Runtime.toBool(Runtime.getField(value, "addBuilderToStarterPack", 912618163, true));
			// budgetSettings is two levels deep. Outer field names become group keys, and each
			// group's own field names become setting keys whose values are wrapped in
			// BudgetSettingDef. For example, {"g1": {"s1": {...}, "s2": {...}}} yields
			// budgetSettings["g1"] holding two entries.
			object budgetSettingsObj = Runtime.getField(value, "budgetSettings", 1196120072, true);
			global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef>> budgetSettingsMap = new global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef>>();
			int groupIndex = 0;
			global::haxe.root.Array groupKeys = global::haxe.root.Reflect.fields(budgetSettingsObj);
			while (groupIndex < groupKeys.length) {
				string groupKey = Runtime.toString(groupKeys.__get(groupIndex));
				// The counter advances right after the key is fetched, so the rest of the body
				// works only with groupKey and the loop ends after groupKeys.length passes.
				groupIndex++;
				object groupValue = global::haxe.root.Reflect.field(budgetSettingsObj, groupKey);
				// A new inner dictionary is made for each group. An empty group object still gets
				// an entry, holding an empty dictionary, rather than being skipped.
				global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef> settings = new global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef>();
				int settingIndex = 0;
				global::haxe.root.Array settingKeys = global::haxe.root.Reflect.fields(groupValue);
				while (settingIndex < settingKeys.length) {
					string settingKey = Runtime.toString(settingKeys.__get(settingIndex));
					settingIndex++;
					// Dictionary.Add throws ArgumentException on a repeated key instead of
					// overwriting, here and in every other map built by this constructor.
					settings.Add(settingKey, new lanvetor.evtedor.defData.BudgetSettingDef(global::haxe.root.Reflect.field(groupValue, settingKey)));
				}
				budgetSettingsMap.Add(groupKey, settings);
			}
			_budgetSettings = budgetSettingsMap;
			object cooldownsObj = Runtime.getField(value, "cooldowns", 1952442984, true);
			global::System.Collections.Generic.Dictionary<string, double> cooldownsMap = new global::System.Collections.Generic.Dictionary<string, double>();
			int cooldownIndex = 0;
			global::haxe.root.Array cooldownKeys = global::haxe.root.Reflect.fields(cooldownsObj);
			while (cooldownIndex < cooldownKeys.length) {
				string cooldownKey = Runtime.toString(cooldownKeys.__get(cooldownIndex));
				cooldownIndex++;
				cooldownsMap.Add(cooldownKey, Runtime.toDouble(global::haxe.root.Reflect.field(cooldownsObj, cooldownKey)));
			}
			_cooldowns = cooldownsMap;
			// This is the only map with integer keys: each field name is parsed with Std.parseInt
			// and each value converted with Runtime.toInt. For example, field "3" with value 5
			// becomes the entry 3 → 5. Two names that parse to the same integer, such as "3" and
			// "03", make the second Add throw.
			object heroCountsObj = Runtime.getField(value, "defenseOfferMaxHeroCounts", 584130182, true);
			global::System.Collections.Generic.Dictionary<int, int> heroCountsMap = new global::System.Collections.Generic.Dictionary<int, int>();
			int heroCountIndex = 0;
			global::haxe.root.Array heroCountKeys = global::haxe.root.Reflect.fields(heroCountsObj);
			while (heroCountIndex < heroCountKeys.length) {
				string heroCountKey = Runtime.toString(heroCountKeys.__get(heroCountIndex));
				heroCountIndex++;
				heroCountsMap.Add(Runtime.toInt(global::haxe.root.Std.parseInt(heroCountKey)), Runtime.toInt(global::haxe.root.Reflect.field(heroCountsObj, heroCountKey)));
			}
			_defenseOfferMaxHeroCounts = heroCountsMap;
			// Each durations field maps to its own double[], so different keys may hold arrays of
			// different lengths.
			object durationsObj = Runtime.getField(value, "durations", 1740593823, true);
			global::System.Collections.Generic.Dictionary<string, double[]> durationsMap = new global::System.Collections.Generic.Dictionary<string, double[]>();
			int durationIndex = 0;
			global::haxe.root.Array durationKeys = global::haxe.root.Reflect.fields(durationsObj);
			while (durationIndex < durationKeys.length) {
				string durationKey = Runtime.toString(durationKeys.__get(durationIndex));
				durationIndex++;
				// The value under each durations key must be a Haxe Array. Any other type fails
				// the cast with InvalidCastException.
				global::haxe.root.Array durationArray = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(durationsObj, durationKey)) );
				int durationLength = durationArray.length;
				double[] durationValues = new double[durationLength];
				// The post-decrement loop writes from the last index down to 0, so element order
				// matches the source. For length 3 it writes indices 2, 1, then 0. An empty source
				// array leaves a zero-length double[].
				while (durationLength-- > 0) {
					durationValues[durationLength] = Runtime.toDouble(durationArray.__get(durationLength));
				}
				durationsMap.Add(durationKey, durationValues);
			}
			_durations = durationsMap;
			// getField_f yields a double, and the (int) cast truncates toward zero: 2.9 becomes 2
			// and -2.9 becomes -2.
			_forceShowAtSession = ((int) (Runtime.getField_f(value, "forceShowAtSession", 737691899, true)) );
			_fuseSelectionHeroCount = ((int) (Runtime.getField_f(value, "fuseSelectionHeroCount", 1557356682, true)) );
			// generatedChests must be a Haxe Array. If the field is null, the cast yields null and
			// the .length read throws NullReferenceException.
			global::haxe.root.Array chestsArray = ((global::haxe.root.Array) (Runtime.getField(value, "generatedChests", 997931905, true)) );
			int chestsLength = chestsArray.length;
			string[] chests = new string[chestsLength];
			// This uses the same reverse fill as the durations arrays, so chests[0] is the
			// source's first element.
			while (chestsLength-- > 0) {
				chests[chestsLength] = Runtime.toString(chestsArray.__get(chestsLength));
			}
			_generatedChests = chests;
			_localPackMaxCount = ((int) (Runtime.getField_f(value, "localPackMaxCount", 552416655, true)) );
			object medalBudgetObj = Runtime.getField(value, "medalBudget", 1566889820, true);
			global::System.Collections.Generic.Dictionary<string, double> medalBudgetMap = new global::System.Collections.Generic.Dictionary<string, double>();
			int medalIndex = 0;
			global::haxe.root.Array medalKeys = global::haxe.root.Reflect.fields(medalBudgetObj);
			while (medalIndex < medalKeys.length) {
				string medalKey = Runtime.toString(medalKeys.__get(medalIndex));
				medalIndex++;
				medalBudgetMap.Add(medalKey, Runtime.toDouble(global::haxe.root.Reflect.field(medalBudgetObj, medalKey)));
			}
			_medalBudget = medalBudgetMap;
			// The three status-change day counts are truncated to int in the same way as
			// forceShowAtSession.
			_notPayingStatusChangeDays = ((int) (Runtime.getField_f(value, "notPayingStatusChangeDays", 1496440326, true)) );
			_payingStatusChangeDays = ((int) (Runtime.getField_f(value, "payingStatusChangeDays", 1014475411, true)) );
			_payingStatusChangeDaysLong = ((int) (Runtime.getField_f(value, "payingStatusChangeDaysLong", 957137327, true)) );
			// Each showProfit entry is converted with Runtime.toBool, keyed by field name.
			object showProfitObj = Runtime.getField(value, "showProfit", 516399265, true);
			global::System.Collections.Generic.Dictionary<string, bool> showProfitMap = new global::System.Collections.Generic.Dictionary<string, bool>();
			int profitIndex = 0;
			global::haxe.root.Array profitKeys = global::haxe.root.Reflect.fields(showProfitObj);
			while (profitIndex < profitKeys.length) {
				string profitKey = Runtime.toString(profitKeys.__get(profitIndex));
				profitIndex++;
				showProfitMap.Add(profitKey, Runtime.toBool(global::haxe.root.Reflect.field(showProfitObj, profitKey)));
			}
			_showProfit = showProfitMap;
			_srPackMaxCount = ((int) (Runtime.getField_f(value, "srPackMaxCount", 965922499, true)) );
			// Each starterPacks field maps to a string[] copied in source order. A key whose array
			// is empty still gets an entry, holding a zero-length array.
			object starterPacksObj = Runtime.getField(value, "starterPacks", 1903775659, true);
			global::System.Collections.Generic.Dictionary<string, string[]> starterPacksMap = new global::System.Collections.Generic.Dictionary<string, string[]>();
			int packIndex = 0;
			global::haxe.root.Array packKeys = global::haxe.root.Reflect.fields(starterPacksObj);
			while (packIndex < packKeys.length) {
				string packKey = Runtime.toString(packKeys.__get(packIndex));
				packIndex++;
				// The value under each starterPacks key must be a Haxe Array, or the cast throws.
				global::haxe.root.Array packArray = ((global::haxe.root.Array) (global::haxe.root.Reflect.field(starterPacksObj, packKey)) );
				int packLength = packArray.length;
				string[] packItems = new string[packLength];
				while (packLength-- > 0) {
					packItems[packLength] = Runtime.toString(packArray.__get(packLength));
				}
				starterPacksMap.Add(packKey, packItems);
			}
			_starterPacks = starterPacksMap;
			// Weights are converted with Runtime.toInt on the raw field value, rather than the
			// getField_f-and-cast path used for the single integer settings.
			object weightsObj = Runtime.getField(value, "weights", 1878841339, true);
			global::System.Collections.Generic.Dictionary<string, int> weightsMap = new global::System.Collections.Generic.Dictionary<string, int>();
			int weightIndex = 0;
			global::haxe.root.Array weightKeys = global::haxe.root.Reflect.fields(weightsObj);
			while (weightIndex < weightKeys.length) {
				string weightKey = Runtime.toString(weightKeys.__get(weightIndex));
				weightIndex++;
				weightsMap.Add(weightKey, Runtime.toInt(global::haxe.root.Reflect.field(weightsObj, weightKey)));
			}
			_weights = weightsMap;
		}
		
		/// <summary>
		/// Each property has only a getter, which returns the stored field through the protected
		/// getter; there is no setter.
		/// </summary>
		public bool addBuilderToStarterPack {
			get { return _get_addBuilderToStarterPack(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef>> budgetSettings {
			get { return _get_budgetSettings(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, double> cooldowns {
			get { return _get_cooldowns(); }
		}
		
		public global::System.Collections.Generic.Dictionary<int, int> defenseOfferMaxHeroCounts {
			get { return _get_defenseOfferMaxHeroCounts(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, double[]> durations {
			get { return _get_durations(); }
		}
		
		public int forceShowAtSession {
			get { return _get_forceShowAtSession(); }
		}
		
		public int fuseSelectionHeroCount {
			get { return _get_fuseSelectionHeroCount(); }
		}
		
		public string[] generatedChests {
			get { return _get_generatedChests(); }
		}
		
		public int localPackMaxCount {
			get { return _get_localPackMaxCount(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, double> medalBudget {
			get { return _get_medalBudget(); }
		}
		
		public int notPayingStatusChangeDays {
			get { return _get_notPayingStatusChangeDays(); }
		}
		
		public int payingStatusChangeDays {
			get { return _get_payingStatusChangeDays(); }
		}
		
		public int payingStatusChangeDaysLong {
			get { return _get_payingStatusChangeDaysLong(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, bool> showProfit {
			get { return _get_showProfit(); }
		}
		
		public int srPackMaxCount {
			get { return _get_srPackMaxCount(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, string[]> starterPacks {
			get { return _get_starterPacks(); }
		}
		
		public global::System.Collections.Generic.Dictionary<string, int> weights {
			get { return _get_weights(); }
		}
		
		/// <summary>
		/// These protected fields are assigned only in the constructor within this class; a
		/// subclass could still reassign them.
		/// </summary>
		protected bool _addBuilderToStarterPack;
		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef>> _budgetSettings;
		protected global::System.Collections.Generic.Dictionary<string, double> _cooldowns;
		protected global::System.Collections.Generic.Dictionary<int, int> _defenseOfferMaxHeroCounts;
		protected global::System.Collections.Generic.Dictionary<string, double[]> _durations;
		protected int _forceShowAtSession;
		protected int _fuseSelectionHeroCount;
		protected string[] _generatedChests;
		protected int _localPackMaxCount;
		protected global::System.Collections.Generic.Dictionary<string, double> _medalBudget;
		protected int _notPayingStatusChangeDays;
		protected int _payingStatusChangeDays;
		protected int _payingStatusChangeDaysLong;
		protected global::System.Collections.Generic.Dictionary<string, bool> _showProfit;
		protected int _srPackMaxCount;
		protected global::System.Collections.Generic.Dictionary<string, string[]> _starterPacks;
		protected global::System.Collections.Generic.Dictionary<string, int> _weights;
		
		protected bool _get_addBuilderToStarterPack() {
			return this._addBuilderToStarterPack;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, global::System.Collections.Generic.Dictionary<string, lanvetor.evtedor.defData.BudgetSettingDef>> _get_budgetSettings() {
			return this._budgetSettings;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, double> _get_cooldowns() {
			return this._cooldowns;
		}
		
		protected global::System.Collections.Generic.Dictionary<int, int> _get_defenseOfferMaxHeroCounts() {
			return this._defenseOfferMaxHeroCounts;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, double[]> _get_durations() {
			return this._durations;
		}
		
		protected int _get_forceShowAtSession() {
			return this._forceShowAtSession;
		}
		
		protected int _get_fuseSelectionHeroCount() {
			return this._fuseSelectionHeroCount;
		}
		
		protected string[] _get_generatedChests() {
			return this._generatedChests;
		}
		
		protected int _get_localPackMaxCount() {
			return this._localPackMaxCount;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, double> _get_medalBudget() {
			return this._medalBudget;
		}
		
		protected int _get_notPayingStatusChangeDays() {
			return this._notPayingStatusChangeDays;
		}
		
		protected int _get_payingStatusChangeDays() {
			return this._payingStatusChangeDays;
		}
		
		protected int _get_payingStatusChangeDaysLong() {
			return this._payingStatusChangeDaysLong;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, bool> _get_showProfit() {
			return this._showProfit;
		}
		
		protected int _get_srPackMaxCount() {
			return this._srPackMaxCount;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, string[]> _get_starterPacks() {
			return this._starterPacks;
		}
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_weights() {
			return this._weights;
		}
		
	}
}
