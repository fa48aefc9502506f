/*
 * Computes perk bonuses for effect ids, and lets each class's fields and methods be read, written
 * and called by name through hash-keyed switches. PerkProviderBase builds effect id strings and
 * sends every named getter through getPerkValueBySource, which reads one source from
 * getSourceValueMap or the total from getValue; subclasses supply those two.
 * PlayerPerksProviderBase sums and merges a skin, a clan and a statues provider, and
 * SelfPerkProvider builds these three from storage.data.self. StatuesPerkProvider totals owned
 * statue effects through the shared PerkIdProvider that PerksModule creates. PerksQueries decides
 * which storage defs take perks, and DefBasedLevelProvider maps experience to a level.
 */
namespace evtedor.modules.perks {
		public class PerkProviderBase : haxe.lang.HxObject {

		/// <summary>
		/// Runs no setup, so idsProvider stays null. Subclass constructors chain here and then call
		/// __hx_ctor_evtedor_modules_perks_PerkProviderBase themselves once their own fields are
		/// set.
		/// </summary>
		public PerkProviderBase(haxe.lang.EmptyObject empty) { }
		
		/// <summary>
		/// Delegates to the static helper, so subclasses can reuse the same initialisation without
		/// running this constructor.
		/// </summary>
		public PerkProviderBase(evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 3 "src/evtedor/modules/perks/PerkProviderBase.hx"
			global::evtedor.modules.perks.PerkProviderBase.__hx_ctor_evtedor_modules_perks_PerkProviderBase(this, idsProvider);
		}
		}
		
		/// <summary>
		/// Static so that subclass helpers can call it on an object that already exists, at the end
		/// of their own setup. It only stores idsProvider.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_perks_PerkProviderBase(evtedor.modules.perks.PerkProviderBase __hx_this, evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 4 "src/evtedor/modules/perks/PerkProviderBase.hx"
			__hx_this.idsProvider = idsProvider;
		}
		}
		
		/// <summary>
		/// Shared effect id expander. None of this class's own methods read it, but
		/// StatuesPerkProvider calls its getEffectIds when it matches statue effect keys.
		/// </summary>
		public evtedor.modules.perks.PerkIdProvider idsProvider;
		
		/// <summary>
		/// Builds ids of the form "Unit" + type + "_" + unit, so type "Health" with unit "X"
		/// becomes "UnitHealth_X". Perk definitions must use the same spelling for the ids to
		/// match.
		/// </summary>
		public static string getUnitEffectId(string type, string unit) { unchecked {
	#line 7 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return ( ( "Unit" + global::haxe.lang.Runtime.toString(type) ) + "_" ) + global::haxe.lang.Runtime.toString(unit);
		}
		}
		
		
		/// <summary>
		/// Joins "Building", type, "_" and the map item type, so type "Damage" with map item type
		/// "X" gives "BuildingDamage_X".
		/// </summary>
		public static string getMapItemTypeEffectId(string type, string mapItemType) { unchecked {
	#line 11 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return ( ( "Building" + global::haxe.lang.Runtime.toString(type) ) + "_" ) + global::haxe.lang.Runtime.toString(mapItemType);
		}
		}
		
		
		/// <summary>
		/// Uses the same "Building" prefix and layout as getMapItemTypeEffectId. A map item type
		/// and a resource type with the same name therefore produce the same id for the same type
		/// word.
		/// </summary>
		public static string getResourceTypeEffectId(string type, string resourceType) { unchecked {
	#line 15 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return ( ( "Building" + global::haxe.lang.Runtime.toString(type) ) + "_" ) + global::haxe.lang.Runtime.toString(resourceType);
		}
		}
		
		
		/// <summary>
		/// Only the resource type varies: resource "X" gives "ZoneProduce_X". There is no type
		/// word, unlike the unit and building ids.
		/// </summary>
		public static string getZoneProduceEffectId(string resourceType) { unchecked {
	#line 19 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return "ZoneProduce_" + global::haxe.lang.Runtime.toString(resourceType);
		}
		}
		
		
		/// <summary>
		/// Same layout as the zone id but with the "MineProduce_" prefix, so a mine perk and a zone
		/// perk for the same resource are separate ids.
		/// </summary>
		public static string getMineProduceEffectId(string resourceType) { unchecked {
	#line 23 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return "MineProduce_" + global::haxe.lang.Runtime.toString(resourceType);
		}
		}
		
		
		/// <summary>
		/// There is no separator here: role "Attack" with type "Damage" gives "HeroAttackDamage".
		/// Note that the role comes before the type, the reverse of the argument order.
		/// </summary>
		public static string getHeroTypeEffectId(string type, string battleRole) { unchecked {
	#line 27 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return ( ( "Hero" + global::haxe.lang.Runtime.toString(battleRole) ) + global::haxe.lang.Runtime.toString(type) );
		}
		}
		
		
		/// <summary>
		/// Must be overridden. The base version throws an exception, so any getter called on a bare
		/// PerkProviderBase throws.
		/// </summary>
		public virtual double getValue(string effectId) { unchecked {
	#line 33 "src/evtedor/modules/perks/PerkProviderBase.hx"
			throw global::haxe.lang.HaxeException.wrap("Not implemented");
		}
		}
		
		
		/// <summary>
		/// Must be overridden, like getValue. Overrides return an object whose field names are
		/// source names and whose values are numbers; getPerkValueBySource and
		/// getClanBuildingStorePerk read it by key.
		/// </summary>
		public virtual object getSourceValueMap(string effectId) { unchecked {
	#line 36 "src/evtedor/modules/perks/PerkProviderBase.hx"
			throw global::haxe.lang.HaxeException.wrap("Not implemented");
		}
		}
		
		
		/// <summary>
		/// Picks between a single source and the total. Source "Clan" reads the "Clan" field of
		/// getSourceValueMap(effectId), while a null source returns getValue(effectId). Both paths
		/// rely on subclass overrides, so on this base class either path throws.
		/// </summary>
		public virtual object getPerkValueBySource(string effectId, string source) { unchecked {
	#line 39 "src/evtedor/modules/perks/PerkProviderBase.hx"
			// The parameter is already typed string, so this test is false only when source is
			// null.
			if (( source is string )) {
	#line 40 "src/evtedor/modules/perks/PerkProviderBase.hx"
				return global::haxe.root.Reflect.field(this.getSourceValueMap(effectId), global::haxe.lang.Runtime.toString(source));
			}
			else {
	#line 43 "src/evtedor/modules/perks/PerkProviderBase.hx"
				return this.getValue(effectId);
			}
		}
		}
		
		
		/// <summary>
		/// Looks up "UnitHealth_" + unit, so unit "X" gives "UnitHealth_X". It reads that id for
		/// the given source, or as the total when source is null.
		/// </summary>
		public virtual double getAttackerUnitHealthPerk(string unit, string source) { unchecked {
	#line 48 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getUnitEffectId("Health", unit), source));
		}
		}
		
		
		/// <summary>
		/// Same lookup with the "Damage" type, giving "UnitDamage_X" for unit "X".
		/// </summary>
		public virtual double getAttackerUnitDamagePerk(string unit, string source) { unchecked {
	#line 50 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getUnitEffectId("Damage", unit), source));
		}
		}
		
		
		/// <summary>
		/// Same lookup with the "Heal" type, giving "UnitHeal_X" for unit "X".
		/// </summary>
		public virtual double getAttackerUnitHealPerk(string unit, string source) { unchecked {
	#line 52 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getUnitEffectId("Heal", unit), source));
		}
		}
		
		
		/// <summary>
		/// Builds "BuildingDamage_" + mapItemType through getMapItemTypeEffectId and reads it for
		/// the source.
		/// </summary>
		public virtual double getBuildingDamagePerk(string mapItemType, string source) { unchecked {
	#line 55 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getMapItemTypeEffectId("Damage", mapItemType), source));
		}
		}
		
		
		/// <summary>
		/// Builds "BuildingHealth_" + mapItemType. The argument is a map item type, not a resource
		/// type.
		/// </summary>
		public virtual double getBuildingHealthPerk(string mapItemType, string source) { unchecked {
	#line 57 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getMapItemTypeEffectId("Health", mapItemType), source));
		}
		}
		
		
		/// <summary>
		/// Uses getResourceTypeEffectId, so resource "X" gives "BuildingProduce_X". This shares the
		/// "Building" prefix with the map item ids.
		/// </summary>
		public virtual double getBuildingProducePerk(string resType, string source) { unchecked {
	#line 59 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getResourceTypeEffectId("Produce", resType), source));
		}
		}
		
		
		/// <summary>
		/// Builds "BuildingStore_" + resType. getClanBuildingStorePerk reads the same id but takes
		/// only its "Clan" entry.
		/// </summary>
		public virtual double getBuildingStorePerk(string resType, string source) { unchecked {
	#line 61 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getResourceTypeEffectId("Store", resType), source));
		}
		}
		
		
		/// <summary>
		/// Always reads the "Clan" entry of the per-source map and never falls back to the total.
		/// This only returns a clan value for providers whose map has a "Clan" key;
		/// StatuesPerkProvider's map holds only "Statues".
		/// </summary>
		public virtual double getClanBuildingStorePerk(string resType) { unchecked {
	#line 63 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.getSourceValueMap(global::evtedor.modules.perks.PerkProviderBase.getResourceTypeEffectId("Store", resType)), "Clan"));
		}
		}
		
		
		/// <summary>
		/// Reads "MineProduce_" + resType. The id has no type word, so there is one mine produce
		/// perk per resource.
		/// </summary>
		public virtual double getMineProducePerk(string resType, string source) { unchecked {
	#line 65 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getMineProduceEffectId(resType), source));
		}
		}
		
		
		/// <summary>
		/// Reads "ZoneProduce_" + resType for the given source, or the total when source is null.
		/// </summary>
		public virtual double getZoneProducePerk(string resType, string source) { unchecked {
	#line 67 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getZoneProduceEffectId(resType), source));
		}
		}
		
		
		/// <summary>
		/// Takes its id from ReservedPerkEffectId_Impl_.toPerkEffectId with the fixed name
		/// "BattleEnergy", rather than from one of the prefix builders above.
		/// </summary>
		public virtual double getBattleEnergyPerk(string source) { unchecked {
	#line 70 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId("BattleEnergy"), source));
		}
		}
		
		
		/// <summary>
		/// Hero ids join role and type with no separator, so this reads "HeroAttackDamage".
		/// </summary>
		public virtual double getHeroAttackDamagePerk(string source) { unchecked {
	#line 73 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Damage", "Attack"), source));
		}
		}
		
		
		/// <summary>
		/// Reads "HeroAttackHealth", built from role "Attack" and type "Health".
		/// </summary>
		public virtual double getHeroAttackHealthPerk(string source) { unchecked {
	#line 75 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Health", "Attack"), source));
		}
		}
		
		
		/// <summary>
		/// The role passed is "Defense", so the id is "HeroDefenseDamage" even though the method
		/// name says Defend.
		/// </summary>
		public virtual double getHeroDefendDamagePerk(string source) { unchecked {
	#line 77 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Damage", "Defense"), source));
		}
		}
		
		
		/// <summary>
		/// Reads "HeroDefenseHealth"; as above, the id is built from "Defense", not "Defend".
		/// </summary>
		public virtual double getHeroDefendHealthPerk(string source) { unchecked {
	#line 79 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor.modules.perks.PerkProviderBase.getHeroTypeEffectId("Health", "Defense"), source));
		}
		}
		
		
		/// <summary>
		/// Uses the reserved id made from "TrainingGroundCapacity", in the same way as
		/// getBattleEnergyPerk.
		/// </summary>
		public virtual double getTrainingGroundCapacityPerk(string source) { unchecked {
	#line 81 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId("TrainingGroundCapacity"), source));
		}
		}
		
		
		/// <summary>
		/// Uses the reserved id made from "ClanWarReward". Like every getter here, it falls back to
		/// the total when source is null.
		/// </summary>
		public virtual double getClanWarRewardPerk(string source) { unchecked {
	#line 83 "src/evtedor/modules/perks/PerkProviderBase.hx"
			return global::haxe.lang.Runtime.toDouble(this.getPerkValueBySource(global::evtedor._ReservedPerkEffectId.ReservedPerkEffectId_Impl_.toPerkEffectId("ClanWarReward"), source));
		}
		}
		
		
		/// <summary>
		/// Writes a field chosen by its name hash. Only idsProvider is matched here; any other hash
		/// is passed to the base class, so inherited fields still work.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) { unchecked {
			int __temp_executeDef221 = hash;
			switch (__temp_executeDef221) {
				case (int) 934193545: 
				{
		#line 4 "src/evtedor/modules/perks/PerkProviderBase.hx"
					// The cast throws InvalidCastException when value is not a PerkIdProvider; a
					// null value is stored as is.
					this.idsProvider = ((evtedor.modules.perks.PerkIdProvider) (value) );
		#line 4 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Reads a member by name hash. idsProvider returns the field value, each method hash
		/// returns a Closure bound to this instance, and unknown hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) { unchecked {
			switch (hash) {
				case 934193545:
				{
		#line 4 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.idsProvider;
				}
				
				
				case 1979592729:
				{
		#line 83 "src/evtedor/modules/perks/PerkProviderBase.hx"
					// The closure keeps the method name and its hash, so that a later call can be
					// routed back to this object's method of that name.
					return new global::haxe.lang.Closure(this, "getClanWarRewardPerk", 1979592729);
				}
				
				
				case 1319910751:
				{
		#line 81 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getTrainingGroundCapacityPerk", 1319910751);
				}
				
				
				case 645708368:
				{
		#line 79 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getHeroDefendHealthPerk", 645708368);
				}
				
				
				case 1369900963:
				{
		#line 77 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getHeroDefendDamagePerk", 1369900963);
				}
				
				
				case 1291742562:
				{
		#line 75 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getHeroAttackHealthPerk", 1291742562);
				}
				
				
				case 2015935157:
				{
		#line 73 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getHeroAttackDamagePerk", 2015935157);
				}
				
				
				case 1893903844:
				{
		#line 70 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getBattleEnergyPerk", 1893903844);
				}
				
				
				case 761906540:
				{
		#line 67 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getZoneProducePerk", 761906540);
				}
				
				
				case 210941029:
				{
		#line 65 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getMineProducePerk", 210941029);
				}
				
				
				case 468495151:
				{
		#line 63 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getClanBuildingStorePerk", 468495151);
				}
				
				
				case 1252292325:
				{
		#line 61 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getBuildingStorePerk", 1252292325);
				}
				
				
				case 227223332:
				{
		#line 59 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getBuildingProducePerk", 227223332);
				}
				
				
				case 246759796:
				{
		#line 57 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getBuildingHealthPerk", 246759796);
				}
				
				
				case 970952391:
				{
		#line 55 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getBuildingDamagePerk", 970952391);
				}
				
				
				case 1146272357:
				{
		#line 52 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getAttackerUnitHealPerk", 1146272357);
				}
				
				
				case 1039891180:
				{
		#line 50 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getAttackerUnitDamagePerk", 1039891180);
				}
				
				
				case 315698585:
				{
		#line 48 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getAttackerUnitHealthPerk", 315698585);
				}
				
				
				case 1566320479:
				{
		#line 39 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getPerkValueBySource", 1566320479);
				}
				
				
				case 1918414556:
				{
		#line 36 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getSourceValueMap", 1918414556);
				}
				
				
				case 294620923:
				{
		#line 33 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getValue", 294620923);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Calls a method by name hash and converts each entry of dynargs with Runtime.toString.
		/// dynargs must hold at least as many entries as the method takes, or the array index
		/// throws IndexOutOfRangeException.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) { unchecked {
			switch (hash) {
				case 1979592729:
				{
		#line 83 "src/evtedor/modules/perks/PerkProviderBase.hx"
					// Getters that take one argument read the source from dynargs[0].
					return this.getClanWarRewardPerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1319910751:
				{
		#line 81 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getTrainingGroundCapacityPerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 645708368:
				{
		#line 79 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getHeroDefendHealthPerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1369900963:
				{
		#line 77 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getHeroDefendDamagePerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1291742562:
				{
		#line 75 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getHeroAttackHealthPerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 2015935157:
				{
		#line 73 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getHeroAttackDamagePerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1893903844:
				{
		#line 70 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getBattleEnergyPerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 761906540:
				{
		#line 67 "src/evtedor/modules/perks/PerkProviderBase.hx"
					// Getters that take two arguments read the resource or unit from dynargs[0]
					// and the source from dynargs[1].
					return this.getZoneProducePerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 210941029:
				{
		#line 65 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getMineProducePerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 468495151:
				{
		#line 63 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getClanBuildingStorePerk(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 1252292325:
				{
		#line 61 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getBuildingStorePerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 227223332:
				{
		#line 59 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getBuildingProducePerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 246759796:
				{
		#line 57 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getBuildingHealthPerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 970952391:
				{
		#line 55 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getBuildingDamagePerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 1146272357:
				{
		#line 52 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getAttackerUnitHealPerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 1039891180:
				{
		#line 50 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getAttackerUnitDamagePerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 315698585:
				{
		#line 48 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getAttackerUnitHealthPerk(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 1566320479:
				{
		#line 39 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getPerkValueBySource(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
				}
				
				
				case 1918414556:
				{
		#line 36 "src/evtedor/modules/perks/PerkProviderBase.hx"
					return this.getSourceValueMap(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				case 294620923:
				{
		#line 33 "src/evtedor/modules/perks/PerkProviderBase.hx"
					// getValue is virtual, so this call reaches a subclass override where one
					// exists. The subclasses here therefore need no __hx_invokeField of their own
					// for it.
					return this.getValue(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Appends this class's instance field names and then lets the base append its own, so
		/// subclass names come before base names in the list.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) { unchecked {
			baseArr.push("idsProvider");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		}
		
	}
	
} // end namespace evtedor.modules.perks
namespace evtedor.modules.perks {
		/// <summary>
		/// Wires up the perk services for one data set. It keeps storage and builds the shared
		/// PerkIdProvider and PerksQueries in its constructor.
		/// </summary>
		public class PerksModule : haxe.lang.HxObject {
		
		/// <summary>
		/// Leaves all three fields null; they can be filled later through __hx_setField.
		/// </summary>
		public PerksModule(haxe.lang.EmptyObject empty) { }
		
		/// <summary>
		/// Delegates to the static helper, which stores storage and creates the other two fields.
		/// </summary>
		public PerksModule(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.StateMapStorage map) { unchecked {
	#line 6 "src/evtedor/modules/perks/PerksModule.hx"
			global::evtedor.modules.perks.PerksModule.__hx_ctor_evtedor_modules_perks_PerksModule(this, storage, defs, map);
		}
		}
		
		
		/// <summary>
		/// PerkIdProvider is given only map.queries, while PerksQueries receives the whole map.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_perks_PerksModule(evtedor.modules.perks.PerksModule __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.StateMapStorage map) { unchecked {
	#line 7 "src/evtedor/modules/perks/PerksModule.hx"
			__hx_this.storage = storage;
	#line 8 "src/evtedor/modules/perks/PerksModule.hx"
			// idsProvider is built before queries because the PerksQueries constructor receives
			// it. Swapping these two lines would pass null.
			__hx_this.idsProvider = new global::evtedor.modules.perks.PerkIdProvider(defs, storage, map.queries);
	#line 9 "src/evtedor/modules/perks/PerksModule.hx"
			// Passes the same PerkIdProvider instance, so queries and this module share one
			// provider.
			__hx_this.queries = new global::evtedor.modules.perks.PerksQueries(storage, defs, map, __hx_this.idsProvider);
		}
		}
		
		
		/// <summary>
		/// Kept as given. After construction, nothing in this class reads it except the field
		/// accessors.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		/// <summary>
		/// Decides which storage definitions take perks. It is built with the same defs and map
		/// that the constructor received.
		/// </summary>
		public evtedor.modules.perks.PerksQueries queries;
		
		/// <summary>
		/// Shared with queries. Replacing it through __hx_setField does not update the reference
		/// that queries already holds.
		/// </summary>
		public evtedor.modules.perks.PerkIdProvider idsProvider;
		
		
		/// <summary>
		/// Writes idsProvider, queries or storage by name hash; other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) { unchecked {
			switch (hash) {
				case 934193545:
				{
		#line 8 "src/evtedor/modules/perks/PerksModule.hx"
					this.idsProvider = ((evtedor.modules.perks.PerkIdProvider) (value) );
		#line 8 "src/evtedor/modules/perks/PerksModule.hx"
					return value;
				}
				
				
				case 366842214:
				{
		#line 9 "src/evtedor/modules/perks/PerksModule.hx"
					this.queries = ((evtedor.modules.perks.PerksQueries) (value) );
		#line 9 "src/evtedor/modules/perks/PerksModule.hx"
					return value;
				}
				
				
				case 1151917883:
				{
		#line 7 "src/evtedor/modules/perks/PerksModule.hx"
					this.storage = ((evtedor.core.DataStorage) (value) );
		#line 7 "src/evtedor/modules/perks/PerksModule.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Returns idsProvider, queries or storage by name hash. This class has no methods of its
		/// own to expose as closures.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) { unchecked {
			switch (hash) {
				case 934193545:
				{
		#line 8 "src/evtedor/modules/perks/PerksModule.hx"
					return this.idsProvider;
				}
				
				
				case 366842214:
				{
		#line 9 "src/evtedor/modules/perks/PerksModule.hx"
					return this.queries;
				}
				
				
				case 1151917883:
				{
		#line 7 "src/evtedor/modules/perks/PerksModule.hx"
					return this.storage;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Lists the three field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) { unchecked {
			baseArr.push("idsProvider");
			baseArr.push("queries");
			baseArr.push("storage");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		}
		
	}
	
} // end namespace evtedor.modules.perks
namespace evtedor.modules.perks {
		/// <summary>
		/// Checks over definitions. isStoragePerkableStatic does the work, and the instance method
		/// passes in this object's defs.
		/// </summary>
		public class PerksQueries : haxe.lang.HxObject {
		
		public PerksQueries(haxe.lang.EmptyObject empty) { }
		
		/// <summary>
		/// Delegates to the static helper, which only stores the four arguments.
		/// </summary>
		public PerksQueries(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.StateMapStorage map, evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 9 "src/evtedor/modules/perks/PerksQueries.hx"
			global::evtedor.modules.perks.PerksQueries.__hx_ctor_evtedor_modules_perks_PerksQueries(this, storage, defs, map, idsProvider);
		}
		}
		
		
		/// <summary>
		/// Stores the references without checking them. A null defs makes isStoragePerkable fail as
		/// soon as it calls defs._get.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_perks_PerksQueries(evtedor.modules.perks.PerksQueries __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, global::evtedor.StateMapStorage map, evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 10 "src/evtedor/modules/perks/PerksQueries.hx"
			__hx_this.storage = storage;
	#line 11 "src/evtedor/modules/perks/PerksQueries.hx"
			__hx_this.defs = defs;
	#line 12 "src/evtedor/modules/perks/PerksQueries.hx"
			__hx_this.map = map;
	#line 13 "src/evtedor/modules/perks/PerksQueries.hx"
			__hx_this.idsProvider = idsProvider;
		}
		}
		
		
		public evtedor.core.DataStorage storage;
		
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// The whole state map, whereas the PerkIdProvider built in PerksModule received only
		/// map.queries.
		/// </summary>
		public global::evtedor.StateMapStorage map;
		
		public evtedor.modules.perks.PerkIdProvider idsProvider;
		
		
		/// <summary>
		/// A def counts as perkable only if it is a resource storage and is none of headquarters,
		/// safe box or clan headquarters. The exclusions are checked after the storage check, so a
		/// type that is both a storage and excluded returns false. An unknown defId throws an
		/// exception instead of returning false.
		/// </summary>
		public static bool isStoragePerkableStatic(evtedor.core.DefStorage defs, string defId) { unchecked {
	#line 17 "src/evtedor/modules/perks/PerksQueries.hx"
			// Definitions are looked up by the path "mapItems" and then defId.
			object __temp_item213 = defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", defId}));
	#line 17 "src/evtedor/modules/perks/PerksQueries.hx"
			// Only this first lookup puts the unknown def id into its exception message.
			if (__temp_item213 == null) {
	#line 17 "src/evtedor/modules/perks/PerksQueries.hx"
				throw global::haxe.lang.HaxeException.wrap(( "Wrong def id " + global::haxe.lang.Runtime.toString(defId) ));
			}
			
	#line 17 "src/evtedor/modules/perks/PerksQueries.hx"
			// Non-storage map items return false here, before any of the exclusion lookups run.
			if (( CastTools.as_ResourceStorageBaseDef(__temp_item213) == null )) {
				return false;
			}
			
	#line 42 "src/evtedor/modules/perks/PerksQueries.hx"
			// Each exclusion fetches the same def again by the same path and checks it for null
			// again before testing its type.
			object __temp_item214 = defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", defId}));
	#line 42 "src/evtedor/modules/perks/PerksQueries.hx"
			if (__temp_item214 == null) {
	#line 42 "src/evtedor/modules/perks/PerksQueries.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/PerksQueries.hx:42: characters 19-51)");
			}
			
	#line 42 "src/evtedor/modules/perks/PerksQueries.hx"
			// A headquarters passes the storage test above but is excluded here.
			if (( CastTools.as_HeadquartersDef(__temp_item214) != null )) {
				return false;
			}
			
	#line 46 "src/evtedor/modules/perks/PerksQueries.hx"
			object __temp_item215 = defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", defId}));
	#line 46 "src/evtedor/modules/perks/PerksQueries.hx"
			if (__temp_item215 == null) {
	#line 46 "src/evtedor/modules/perks/PerksQueries.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/PerksQueries.hx:46: characters 19-51)");
			}
			
	#line 46 "src/evtedor/modules/perks/PerksQueries.hx"
			// A safe box is excluded in the same way.
			if (( CastTools.as_SafeBoxDef(__temp_item215) != null )) {
				return false;
			}
			
	#line 50 "src/evtedor/modules/perks/PerksQueries.hx"
			object __temp_item216 = defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", defId}));
	#line 50 "src/evtedor/modules/perks/PerksQueries.hx"
			if (__temp_item216 == null) {
	#line 50 "src/evtedor/modules/perks/PerksQueries.hx"
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/PerksQueries.hx:50: characters 19-51)");
			}
			
	#line 50 "src/evtedor/modules/perks/PerksQueries.hx"
			// A clan headquarters is excluded too. The order of the three exclusions does not
			// change the result, since each one returns false.
			if (( CastTools.as_ClanHeadquartersDef(__temp_item216) != null )) {
				return false;
			}
			
			// Reached only by a resource storage that is none of the three excluded types.
			return true;
		}
		}
		
		
		/// <summary>
		/// Instance form for callers that hold a PerksQueries. It reads this.defs at call time, so
		/// a defs set later through __hx_setField is used.
		/// </summary>
		public virtual bool isStoragePerkable(string defId) { unchecked {
			return global::evtedor.modules.perks.PerksQueries.isStoragePerkableStatic(this.defs, defId);
		}
		}
		
		
		/// <summary>
		/// Writes one of the four fields by name hash; other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) { unchecked {
			switch (hash) {
				case 934193545:
				{
		#line 13 "src/evtedor/modules/perks/PerksQueries.hx"
					this.idsProvider = ((evtedor.modules.perks.PerkIdProvider) (value) );
		#line 13 "src/evtedor/modules/perks/PerksQueries.hx"
					return value;
				}
				
				
				case 5442204:
				{
		#line 12 "src/evtedor/modules/perks/PerksQueries.hx"
					this.map = ((global::evtedor.StateMapStorage) (value) );
		#line 12 "src/evtedor/modules/perks/PerksQueries.hx"
					return value;
				}
				
				
				case 1114002190:
				{
		#line 11 "src/evtedor/modules/perks/PerksQueries.hx"
					this.defs = ((evtedor.core.DefStorage) (value) );
		#line 11 "src/evtedor/modules/perks/PerksQueries.hx"
					return value;
				}
				
				
				case 1151917883:
				{
		#line 10 "src/evtedor/modules/perks/PerksQueries.hx"
					this.storage = ((evtedor.core.DataStorage) (value) );
		#line 10 "src/evtedor/modules/perks/PerksQueries.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Returns a field, or a closure bound to this instance for isStoragePerkable. The static
		/// variant cannot be reached by name through this switch.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) { unchecked {
			switch (hash) {
				case 934193545:
				{
		#line 13 "src/evtedor/modules/perks/PerksQueries.hx"
					return this.idsProvider;
				}
				
				
				case 5442204:
				{
		#line 12 "src/evtedor/modules/perks/PerksQueries.hx"
					return this.map;
				}
				
				
				case 1114002190:
				{
		#line 11 "src/evtedor/modules/perks/PerksQueries.hx"
					return this.defs;
				}
				
				
				case 1151917883:
				{
		#line 10 "src/evtedor/modules/perks/PerksQueries.hx"
					return this.storage;
				}
				
				
				case 1587927833:
				{
					return new global::haxe.lang.Closure(this, "isStoragePerkable", 1587927833);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Calls isStoragePerkable with dynargs[0] converted by Runtime.toString.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) { unchecked {
			switch (hash) {
				case 1587927833:
				{
					return this.isStoragePerkable(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Lists the four field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) { unchecked {
			baseArr.push("idsProvider");
			baseArr.push("map");
			baseArr.push("defs");
			baseArr.push("storage");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		}
		
	}
	
} // end namespace evtedor.modules.perks
namespace evtedor.modules.perks {
		/// <summary>
		/// Player perk totals drawn from three sources: skins, clan and statues. It declares the
		/// three providers but never assigns them. A subclass such as SelfPerkProvider must set
		/// them before getValue or getSourceValueMap is called.
		/// </summary>
		public class PlayerPerksProviderBase : global::evtedor.modules.perks.PerkProviderBase, haxe.lang.IHxObject, global::evtedor.modules.perks.IPerksProvider {
		
		/// <summary>
		/// Passes EMPTY up, so the base constructor does no setup either.
		/// </summary>
		public PlayerPerksProviderBase(haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) { }
		
		/// <summary>
		/// Sets storage, defs and idsProvider, but none of the three source providers.
		/// </summary>
		public PlayerPerksProviderBase(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.perks.PerkIdProvider idsProvider): base(global::haxe.lang.EmptyObject.EMPTY) { unchecked {
	#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			global::evtedor.modules.perks.PlayerPerksProviderBase.__hx_ctor_evtedor_modules_perks_PlayerPerksProviderBase(this, storage, defs, idsProvider);
		}
		}
		
		
		/// <summary>
		/// Runs its own assignments first and calls the PerkProviderBase helper last, which stores
		/// idsProvider on the base side.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_perks_PlayerPerksProviderBase(evtedor.modules.perks.PlayerPerksProviderBase __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			__hx_this.storage = storage;
	#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			__hx_this.defs = defs;
	#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			__hx_this.idsProvider = idsProvider;
	#line 15 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			// Storage, defs and idsProvider are assigned again after the same assignment above,
			// and the base constructor then sets idsProvider a third time. Reordering these lines
			// does not change the resulting state, since every assignment uses the same arguments.
			__hx_this.storage = storage;
	#line 16 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			__hx_this.defs = defs;
	#line 17 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			__hx_this.idsProvider = idsProvider;
	#line 19 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			global::evtedor.modules.perks.PerkProviderBase.__hx_ctor_evtedor_modules_perks_PerkProviderBase(__hx_this, idsProvider);
		}
		}
		
		
		/// <summary>
		/// Skin source. Its keys are written into the merged map first, so clan and statues keys
		/// with the same name replace them.
		/// </summary>
		public evtedor.modules.perks.BaseSkinPerksProvider skinPerkProvider;
		
		/// <summary>
		/// Clan source, merged after skins and before statues.
		/// </summary>
		public evtedor.modules.perks.ClanPerksProvider clanPerksProvider;
		
		/// <summary>
		/// Statues source, merged last, so its "Statues" key replaces a "Statues" key from either
		/// earlier map.
		/// </summary>
		public evtedor.modules.perks.StatuesPerkProvider statuesPerksProvider;
		
		/// <summary>
		/// Stored for subclasses and for access by name. getValue and getSourceValueMap in this
		/// class do not read it.
		/// </summary>
		public evtedor.core.DataStorage storage;
		
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// Example: skin 5, clan 3 and statues 2 for the same effect id give 10.
		/// </summary>
		public override double getValue(string effectId) { unchecked {
	#line 26 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			// The player's total for an effect is the plain sum of the three sources. All three
			// providers must be set before this is called, or it fails on a null reference;
			// SelfPerkProvider sets them in its constructor.
			return ( this.skinPerkProvider.getValue(effectId) + this.clanPerksProvider.getValue(effectId) ) + this.statuesPerksProvider.getValue(effectId);
		}
		}
		
		
		/// <summary>
		/// Example: a skin map {K: 1}, a clan map {Clan: 3} and a statues map {Statues: 2} merge to
		/// {K: 1, Clan: 3, Statues: 2}. If the skin map also held Clan: 4, the clan value 3 would
		/// replace it.
		/// </summary>
		public override object getSourceValueMap(string effectId) { unchecked {
	#line 31 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			// Merges the per-source maps of skins, clan and statues in this order. When two maps
			// share a key, the later one overwrites the earlier rather than adding to it, so keep
			// the source keys distinct if every source needs to show up in the result.
			global::haxe.root.Array<object> sources = new global::haxe.root.Array<object>(new object[]{this.skinPerkProvider.getSourceValueMap(effectId), this.clanPerksProvider.getSourceValueMap(effectId), this.statuesPerksProvider.getSourceValueMap(effectId)});
	#line 32 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			// Starts empty, so if all three source maps are empty the result is an empty object
			// and no source key can be found in it.
			object result = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
	#line 33 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			{
	#line 33 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
				int _g1 = 0;
	#line 33 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
				// The bound is read once. The array always has exactly three entries, built just
				// above.
				int _g = sources.length;
	#line 33 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
				while (( _g1 < _g )) {
	#line 33 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					int index = _g1++;
	#line 34 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					{
	#line 34 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
						int _g3 = 0;
	#line 34 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
						// Walks the keys of one source map at a time and reads each value back
						// from that same map.
						global::haxe.root.Array<object> _g2 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(sources[index]);
	#line 34 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
						while (( _g3 < _g2.length )) {
	#line 34 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
							string key = global::haxe.lang.Runtime.toString(_g2[_g3]);
	#line 34 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
							++_g3;
	#line 35 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
							global::haxe.root.Reflect.setField(result, key, global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(sources[index], key)));
						}
						
					}
					
				}
				
			}
			
	#line 37 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
			return result;
		}
		}
		
		
		/// <summary>
		/// Writes one of the five fields by name hash. Replacing a source provider here changes
		/// what later getValue and getSourceValueMap calls combine.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) { unchecked {
			switch (hash) {
				case 1114002190:
				{
		#line 16 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					this.defs = ((evtedor.core.DefStorage) (value) );
		#line 16 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return value;
				}
				
				
				case 1151917883:
				{
		#line 15 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					this.storage = ((evtedor.core.DataStorage) (value) );
		#line 15 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return value;
				}
				
				
				case 433602503:
				{
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					// The value must be a StatuesPerkProvider, or the cast throws
					// InvalidCastException.
					this.statuesPerksProvider = ((evtedor.modules.perks.StatuesPerkProvider) (value) );
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return value;
				}
				
				
				case 77863008:
				{
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					this.clanPerksProvider = ((evtedor.modules.perks.ClanPerksProvider) (value) );
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return value;
				}
				
				
				case 1042932316:
				{
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					this.skinPerkProvider = ((evtedor.modules.perks.BaseSkinPerksProvider) (value) );
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Returns the fields, plus closures for the two methods overridden here. Every other
		/// member hash, including the getters, is answered by PerkProviderBase.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) { unchecked {
			switch (hash) {
				case 1918414556:
				{
		#line 31 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getSourceValueMap", 1918414556);
				}
				
				
				case 294620923:
				{
		#line 26 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return new global::haxe.lang.Closure(this, "getValue", 294620923);
				}
				
				
				case 1114002190:
				{
		#line 16 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return this.defs;
				}
				
				
				case 1151917883:
				{
		#line 15 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return this.storage;
				}
				
				
				case 433602503:
				{
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return this.statuesPerksProvider;
				}
				
				
				case 77863008:
				{
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return this.clanPerksProvider;
				}
				
				
				case 1042932316:
				{
		#line 9 "src/evtedor/modules/perks/PlayerPerksProviderBase.hx"
					return this.skinPerkProvider;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Lists this class's five fields; PerkProviderBase then adds idsProvider.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) { unchecked {
			baseArr.push("defs");
			baseArr.push("storage");
			baseArr.push("statuesPerksProvider");
			baseArr.push("clanPerksProvider");
			baseArr.push("skinPerkProvider");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		}
		
	}
	
} // end namespace evtedor.modules.perks
namespace evtedor.modules.perks {
		/// <summary>
		/// Perks from the player's own data. It creates the three source providers from
		/// storage.data.self and inherits the summing and merging.
		/// </summary>
		public class SelfPerkProvider : global::evtedor.modules.perks.PlayerPerksProviderBase {
		
		/// <summary>
		/// Leaves the source providers unset, so getValue fails until all three are assigned, for
		/// example through __hx_setField.
		/// </summary>
		public SelfPerkProvider(haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) { }
		
		/// <summary>
		/// Delegates to the static helper, which builds the three providers after the base setup.
		/// </summary>
		public SelfPerkProvider(evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.perks.PerkIdProvider idsProvider): base(global::haxe.lang.EmptyObject.EMPTY) { unchecked {
	#line 14 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			global::evtedor.modules.perks.SelfPerkProvider.__hx_ctor_evtedor_modules_perks_SelfPerkProvider(this, storage, defs, idsProvider);
		}
		}
		
		
		protected static void __hx_ctor_evtedor_modules_perks_SelfPerkProvider(evtedor.modules.perks.SelfPerkProvider __hx_this, evtedor.core.DataStorage storage, evtedor.core.DefStorage defs, evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 15 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// These three assignments are repeated by the base helper right after, with the same
			// values.
			__hx_this.storage = storage;
	#line 15 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			__hx_this.defs = defs;
	#line 15 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			__hx_this.idsProvider = idsProvider;
	#line 16 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// The base constructor runs first; the providers are then assigned after it, because
			// getValue and getSourceValueMap depend on them.
			global::evtedor.modules.perks.PlayerPerksProviderBase.__hx_ctor_evtedor_modules_perks_PlayerPerksProviderBase(__hx_this, storage, defs, idsProvider);
	#line 18 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// Each of the three providers reads its own slice of storage.data.self. Because the
			// lookups go through null checks, a missing self, baseSkin, clanPerksTrees or statues
			// entry passes null to that provider instead of throwing an exception here.
			object __temp_expr221 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
	#line 18 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// Follows self and then baseSkin. The skin provider receives activeSkinBonus as a
			// string, or null when either level is missing.
			object __temp_expr222 = ( (__temp_expr221 != null) ? global::haxe.lang.Runtime.getField(__temp_expr221, "baseSkin", 10684206, true) : null );
	#line 18 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			__hx_this.skinPerkProvider = new global::evtedor.modules.perks.BaseSkinPerksProvider(defs, ( (__temp_expr222 != null) ? global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(__temp_expr222, "activeSkinBonus", 856772668, true)) : null ), idsProvider);
	#line 19 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// storage.data.self is fetched again for each provider rather than reused from the
			// lookup above.
			object __temp_expr223 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
	#line 19 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// The clan provider receives the clanPerksTrees value as an untyped object, or null.
			__hx_this.clanPerksProvider = new global::evtedor.modules.perks.ClanPerksProvider(defs, ( (__temp_expr223 != null) ? global::haxe.lang.Runtime.getField(__temp_expr223, "clanPerksTrees", 1311026886, true) : null ), idsProvider);
	#line 20 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			object __temp_expr224 = global::haxe.lang.Runtime.getField(storage.data, "self", 1280347020, true);
	#line 20 "src/evtedor/modules/perks/SelfPerkProvider.hx"
			// The statues provider receives self.statues, and it later treats the field names of
			// that object as owned map item ids.
			__hx_this.statuesPerksProvider = new global::evtedor.modules.perks.StatuesPerkProvider(defs, ( (__temp_expr224 != null) ? global::haxe.lang.Runtime.getField(__temp_expr224, "statues", 913201359, true) : null ), idsProvider);
		}
		}
		
	}
	
} // end namespace evtedor.modules.perks
namespace evtedor.modules.perks {
		/// <summary>
		/// Sums the perk effects of the statues a player owns and credits the whole total to a
		/// single "Statues" source.
		/// </summary>
		public class StatuesPerkProvider : global::evtedor.modules.perks.PerkProviderBase, haxe.lang.IHxObject, global::evtedor.modules.perks.IPerksProvider {
		
		/// <summary>
		/// Leaves defs and statues null. getValue then returns 0, because it skips all lookups when
		/// statues is null.
		/// </summary>
		public StatuesPerkProvider(haxe.lang.EmptyObject empty): base(global::haxe.lang.EmptyObject.EMPTY) { }
		
		/// <summary>
		/// Delegates to the static helper; statues may be null.
		/// </summary>
		public StatuesPerkProvider(evtedor.core.DefStorage defs, object statues, evtedor.modules.perks.PerkIdProvider idsProvider): base(global::haxe.lang.EmptyObject.EMPTY) { unchecked {
	#line 10 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			global::evtedor.modules.perks.StatuesPerkProvider.__hx_ctor_evtedor_modules_perks_StatuesPerkProvider(this, defs, statues, idsProvider);
		}
		}
		
		
		/// <summary>
		/// Stores defs, statues and idsProvider twice, then lets the base helper store idsProvider
		/// again. Every write uses the same arguments.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_perks_StatuesPerkProvider(evtedor.modules.perks.StatuesPerkProvider __hx_this, evtedor.core.DefStorage defs, object statues, evtedor.modules.perks.PerkIdProvider idsProvider) { unchecked {
	#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			__hx_this.defs = defs;
	#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			__hx_this.statues = statues;
	#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			__hx_this.idsProvider = idsProvider;
	#line 13 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			__hx_this.defs = defs;
	#line 14 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			__hx_this.statues = statues;
	#line 15 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			__hx_this.idsProvider = idsProvider;
	#line 16 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			// After this call idsProvider holds the given provider, which getValue needs to expand
			// effect keys.
			global::evtedor.modules.perks.PerkProviderBase.__hx_ctor_evtedor_modules_perks_PerkProviderBase(__hx_this, idsProvider);
		}
		}
		
		
		/// <summary>
		/// Source of both the map item definitions and the statue definitions that getValue looks
		/// up.
		/// </summary>
		public evtedor.core.DefStorage defs;
		
		/// <summary>
		/// An object whose field names are map item ids. getValue reads only the names and never
		/// the field values.
		/// </summary>
		public object statues;
		
		/// <summary>
		/// For every owned statue item id, this looks up its map item definition, then the statue
		/// definition named by its "statue" field. Every effect key of that definition is then
		/// expanded through idsProvider.getEffectIds, and the key's value is added when the
		/// expanded list contains effectId. A statue or definition missing from defs throws an
		/// exception rather than being skipped. With statues set to null the result is 0.
		/// </summary>
		public override double getValue(string effectId) { unchecked {
	#line 18 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			// Alias of this used inside the loops.
			global::evtedor.modules.perks.StatuesPerkProvider _gthis = this;
	#line 18 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			double result = ((double) (0) );
	#line 19 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			if (( this.statues != null )) {
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
				{
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					object _g2 = this.statues;
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					// Field names of the statues object, each one an owned map item id.
					global::haxe.root.Array<string> _g1 = global::haxe.root.Reflect.fields(_g2);
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					int _g = 0;
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					while (( _g < _g1.length )) {
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						string itemId = _g1[_g];
	#line 20 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						++_g;
	#line 21 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						// The map item definition gives the name of its statue definition in its
						// "statue" field.
						object __temp_item217 = _gthis.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", global::haxe.lang.Runtime.toString(itemId)}));
	#line 21 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						// An owned item id missing from mapItems ends the whole sum with an
						// exception. One such id makes getValue and getSourceValueMap throw for
						// every effect id.
						if (__temp_item217 == null) {
	#line 21 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/StatuesPerkProvider.hx:19: characters 34-90)");
						}
						
	#line 21 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						// The statue definition is fetched from the "statues" table under that
						// name.
						object _g3 = _gthis.defs._get(new global::haxe.root.Array<object>(new object[]{"statues", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(__temp_item217, "statue", 100394788, true))}));
	#line 21 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						// Likewise, a map item whose statue name has no entry in "statues" throws
						// here.
						if (_g3 == null) {
	#line 21 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/perks/StatuesPerkProvider.hx:20: characters 39-82)");
						}
						
	#line 23 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						// perksData.effects maps effect keys to objects that hold a numeric
						// "value".
						object perksData = global::haxe.lang.Runtime.getField(_g3, "perksData", 194292879, true);
	#line 24 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						// Subtotal for one statue, added to result once all of its effect keys
						// have been checked.
						double iResult = ((double) (0) );
	#line 25 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						{
	#line 25 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
							int _g11 = 0;
	#line 25 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
							global::haxe.root.Array<object> _g21 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(perksData, "effects", 776725698, true));
	#line 25 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
							while (( _g11 < _g21.length )) {
	#line 25 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
								string effectIdKey = global::haxe.lang.Runtime.toString(_g21[_g11]);
	#line 25 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
								++_g11;
	#line 26 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
								// A single effect key can map to several effect ids, so the match
								// is by membership in the expanded list, not by string equality.
								// Two different keys that both expand to effectId are both added
								// to the sum.
								if (( _gthis.idsProvider.getEffectIds(effectIdKey).indexOf(effectId, default(int?)) > -1 )) {
	#line 27 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
									// Example: a statue with effects {K1: {value: 5}, K2: {value:
									// 2}}, where only K1 expands to include effectId, adds 5. Two
									// owned item ids that point at that same statue add 5 each, 10
									// in all.
									iResult += ( ( (double) (global::haxe.lang.Runtime.getField_f(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(perksData, "effects", 776725698, true), effectIdKey), "value", 834174833, true)) ) );
								}
								
							}
							
						}
						
	#line 29 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
						result += iResult;
					}
					
				}
				
			}
			
	#line 35 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			// The total is the plain sum over statues and keys; nothing caps or scales it.
			return result;
		}
		}
		
		
		/// <summary>
		/// Returns one "Statues" entry holding the full statue total. Statue perks are therefore
		/// never broken down per statue.
		/// </summary>
		public override object getSourceValueMap(string effectId) { unchecked {
	#line 37 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			object result = new haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
	#line 38 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			// The "Statues" key is set even when the total is 0, so getPerkValueBySource with
			// source "Statues" always finds an entry.
			global::haxe.root.Reflect.setField(result, "Statues", this.getValue(effectId));
	#line 39 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
			return result;
		}
		}
		
		
		/// <summary>
		/// A numeric write to "statues" stores the boxed double in the object field. getValue would
		/// then treat that number as the statue set when it enumerates its fields.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) { unchecked {
			int __temp_executeDef227 = hash;
			switch (__temp_executeDef227) {
				case (int) 913201359: 
				{
		#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					this.statues = value;
		#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Writes statues or defs by name hash. A statues value of any type is stored as is, while
		/// defs is cast and throws InvalidCastException on a wrong type.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) { unchecked {
			switch (hash) {
				case 913201359:
				{
		#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					this.statues = value;
		#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return value;
				}
				
				
				case 1114002190:
				{
		#line 10 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					this.defs = ((evtedor.core.DefStorage) (value) );
		#line 10 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Returns statues or defs, or closures for the two overridden methods. Other hashes,
		/// including idsProvider and the getters, go to PerkProviderBase.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) { unchecked {
			switch (hash) {
				case 913201359:
				{
		#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return this.statues;
				}
				
				
				case 1114002190:
				{
		#line 10 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return this.defs;
				}
				
				
				case 1918414556:
				{
		#line 37 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return new global::haxe.lang.Closure(this, "getSourceValueMap", 1918414556);
				}
				
				
				case 294620923:
				{
		#line 18 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return new global::haxe.lang.Closure(this, "getValue", 294620923);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		}
		
		
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) { unchecked {
			int __temp_executeDef228 = hash;
			switch (__temp_executeDef228) {
				case (int) 913201359: 
				{
		#line 11 "src/evtedor/modules/perks/StatuesPerkProvider.hx"
					return global::haxe.lang.Runtime.toDouble(this.statues);
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Lists statues and defs; PerkProviderBase then adds idsProvider.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) { unchecked {
			baseArr.push("statues");
			baseArr.push("defs");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		}
		
	}
	
} // end namespace evtedor.modules.perks
namespace evtedor.modules.player {
		/// <summary>
		/// Maps an amount of experience to a level index, using a list of level entries that each
		/// hold an "exp" threshold.
		/// </summary>
		public class DefBasedLevelProvider : haxe.lang.HxObject, haxe.lang.IHxObject, global::evtedor.modules.player.LevelProvider {
		
		/// <summary>
		/// Leaves levels null, and getLevel needs levels to be set before it is called.
		/// </summary>
		public DefBasedLevelProvider(haxe.lang.EmptyObject empty) { }
		
		/// <summary>
		/// Keeps the array it is given, not a copy, so later changes to that array change what
		/// getLevel returns.
		/// </summary>
		public DefBasedLevelProvider(global::haxe.root.Array<object> levels) { unchecked {
	#line 14 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
			global::evtedor.modules.player.DefBasedLevelProvider.__hx_ctor_evtedor_modules_player_DefBasedLevelProvider(this, levels);
		}
		}
		
		
		protected static void __hx_ctor_evtedor_modules_player_DefBasedLevelProvider(global::evtedor.modules.player.DefBasedLevelProvider __hx_this, global::haxe.root.Array<object> levels) { unchecked {
	#line 15 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
			__hx_this.levels = levels;
		}
		}
		
		
		/// <summary>
		/// Order matters: with unsorted thresholds 0, 250, 100, exp 120 stops at 250 and returns 1
		/// without ever reaching the 100 entry.
		/// </summary>
		public global::haxe.root.Array<object> levels;
		
		/// <summary>
		/// Returns the count of leading entries whose "exp" threshold is at or below exp, and stops
		/// at the first threshold above it, so the entries must be sorted by ascending exp. Example
		/// with thresholds 0, 100, 250: exp 120 passes 0 and 100 and stops at 250, giving 2; exp 50
		/// gives 1; exp -5 gives 0.
		/// </summary>
		public virtual int getLevel(int exp) { unchecked {
	#line 18 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
			int result = ((int) (0) );
	#line 19 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
			{
	#line 19 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
				int _g1 = 0;
	#line 19 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
				global::haxe.root.Array<object> _g = this.levels;
	#line 19 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
				while (( _g1 < _g.length )) {
	#line 19 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					object level = _g[_g1];
	#line 19 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					++_g1;
	#line 20 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					// The comparison is strict, so an exp exactly equal to a threshold counts that
					// entry as reached.
					if (( exp < global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField_f(level, "exp", 5049501, true)) )) {
	#line 20 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
						break;
					}
					
	#line 21 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					// Counts one more entry reached; the count then serves as the level index.
					result++;
				}
				
			}
			
	#line 24 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
			// Caps the result at the last valid index. With three entries, exp 999 passes all
			// three, and the count of 3 becomes 2. An empty levels array yields -1 here, so
			// callers must not treat the result as an index without checking for that case.
			if (( result >= this.levels.length )) {
	#line 25 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
				result = ( this.levels.length - 1 );
			}
			
	#line 27 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
			// For a non-empty list the result lies between 0 and levels.length - 1.
			return result;
		}
		}
		
		
		/// <summary>
		/// Replaces levels by name hash. The cast throws InvalidCastException for a value that is
		/// not an Array&lt;object&gt;.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) { unchecked {
			int __temp_executeDef230 = hash;
			switch (__temp_executeDef230) {
				case (int) 609205871: 
				{
		#line 15 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					this.levels = ((global::haxe.root.Array<object>) (value) );
		#line 15 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
		}
		}
		
		
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) { unchecked {
			switch (hash) {
				case 609205871:
				{
		#line 15 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					return this.levels;
				}
				
				
				case 1379542286:
				{
		#line 18 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					// Passes on the incoming hash, which equals the case value here.
					return new global::haxe.lang.Closure(this, "getLevel", hash);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs) { unchecked {
			int __temp_executeDef231 = hash;
			switch (__temp_executeDef231) {
				case (int) 1379542286: 
				{
		#line 18 "src/evtedor/modules/player/DefBasedLevelProvider.hx"
					// The argument is converted with Runtime.toInt before getLevel runs.
					return this.getLevel(((int) (global::haxe.lang.Runtime.toInt(dynargs[0])) ));
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
		}
		}
		
		
		/// <summary>
		/// Lists levels before the base class adds its own names.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) { unchecked {
			baseArr.push("levels");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		}
		
	}
	
} // end namespace evtedor.modules.player
