/*
 * Holds a set of optional condition settings read from a loosely typed object, and keeps them
 * current as path-addressed changes arrive. The constructor checks the source with
 * Reflect.hasField for each known key and converts what it finds: flags go through Runtime.toBool,
 * text through Runtime.toString, and a string list is copied out of a haxe Array. Nested settings
 * are built by wrapping the sub-object in one of the ConditionDef_* classes. After that, state
 * changes only through Dispatch. It pops a key from a path stack and either replaces the matching
 * field and raises its Changed event, or passes the rest of the path to the nested object. Readers
 * see values through read-only properties backed by protected fields.
 */
namespace lanvetor.evtedor.defData {
	using System;
	using System.Collections.Generic;
	using haxe.root;
	/// <summary>
	/// Every setting is optional, so null in a field means the key was absent from the source or
	/// was later cleared by a null change. The object-valued settings (winBattle, finishTournament,
	/// finishClanWar, collectHeroTomb, captureCell) are themselves walked by calling their own
	/// Dispatch with the shortened path.
	/// </summary>
	public class ConditionDef : IDispatcher {
		/// <summary>
		/// Fills only the fields whose keys exist on the source object, and each key is handled
		/// independently. A missing key leaves its field at the C# default (null), and unknown keys
		/// on the source are ignored. No Changed event is raised here, because only Dispatch raises
		/// them.
		/// </summary>
		public ConditionDef(object value) : base() {
			// hasField guards every read, so an absent key never reaches a conversion and its
			// field stays null.
			if (global::haxe.root.Reflect.hasField(value, "addHeroSkill")) {
				{
					// toBool returns a plain bool that is then boxed into bool?, so a key that is
					// present always yields true or false here, never null. Only an absent key
					// leaves the flag null.
					this._addHeroSkill = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "addHeroSkill", 969262294, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "boostHero")) {
				{
					this._boostHero = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "boostHero", 176314557, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "buildMapItem")) {
				{
					// The field must hold a haxe Array; a value of another type fails the C# cast.
					global::haxe.root.Array array = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(value, "buildMapItem", 1024698433, true)) );
					// The copy runs backwards. For a source of length 3, i starts at 3, and the
					// post-decrement test makes the body see i = 2, 1 and 0 in turn, so result
					// keeps the source order. A length of 0 skips the loop and leaves an empty,
					// non-null array.
					int i = array.length;
					string[] result = new string[i];
					while (((i)-- > 0)) {
						// Each element is converted with Runtime.toString, so non-string entries
						// in the source list are stored as their string form.
						result[i]=global::haxe.lang.Runtime.toString(array.__get(i));
					}
					// The stored array is the freshly allocated one, so later edits to the source
					// haxe Array do not reach this field.
					this._buildMapItem = ((string[]) (result) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "captureCell")) {
				{
					// The raw sub-object is handed to the ConditionDef_captureCell constructor
					// unchanged; whatever it contains is read there, not here.
					this._captureCell = new global::lanvetor.evtedor.defData.ConditionDef_captureCell(((object) (global::haxe.lang.Runtime.getField(value, "captureCell", 1354881352, true)) ));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "captureResource")) {
				{
					// Text settings are converted with Runtime.toString rather than cast, so a
					// non-string value in the source is stored in string form instead of failing.
					this._captureResource = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "captureResource", 1548803956, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "clearObstacle")) {
				{
					this._clearObstacle = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "clearObstacle", 1902308604, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "collectContractReward")) {
				{
					this._collectContractReward = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "collectContractReward", 1306072939, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "collectHeroTomb")) {
				{
					// Same pattern as captureCell: the nested object is built only when the key
					// exists, otherwise the field stays null.
					this._collectHeroTomb = new global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb(((object) (global::haxe.lang.Runtime.getField(value, "collectHeroTomb", 780754548, true)) ));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "collectResource")) {
				{
					this._collectResource = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "collectResource", 1722775704, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "completeMission")) {
				{
					this._completeMission = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "completeMission", 1602379923, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "completeResearch")) {
				{
					this._completeResearch = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "completeResearch", 357886260, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "controlCell")) {
				{
					this._controlCell = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "controlCell", 116206495, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "craftEquipment")) {
				{
					this._craftEquipment = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "craftEquipment", 419220366, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "defendBase")) {
				{
					this._defendBase = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "defendBase", 1134844519, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "donateClanResource")) {
				{
					this._donateClanResource = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "donateClanResource", 997813971, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "finishClanWar")) {
				{
					// The finishClanWar sub-object becomes its own object here, and later changes
					// inside it arrive through finishClanWar.Dispatch rather than through this
					// constructor.
					this._finishClanWar = new global::lanvetor.evtedor.defData.ConditionDef_finishClanWar(((object) (global::haxe.lang.Runtime.getField(value, "finishClanWar", 851632863, true)) ));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "finishMission")) {
				{
					this._finishMission = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "finishMission", 1681465, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "finishTournament")) {
				{
					this._finishTournament = new global::lanvetor.evtedor.defData.ConditionDef_finishTournament(((object) (global::haxe.lang.Runtime.getField(value, "finishTournament", 1935550492, true)) ));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "fuseHero")) {
				{
					this._fuseHero = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "fuseHero", 500185147, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "gainHeroBoostConsumables")) {
				{
					this._gainHeroBoostConsumables = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "gainHeroBoostConsumables", 471995974, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "gainRating")) {
				{
					this._gainRating = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "gainRating", 259490300, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "gainReputation")) {
				{
					this._gainReputation = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "gainReputation", 2038241688, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "getHeroParts")) {
				{
					this._getHeroParts = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "getHeroParts", 150944592, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "getHeroes")) {
				{
					this._getHeroes = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "getHeroes", 77302814, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "haveRating")) {
				{
					this._haveRating = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "haveRating", 1091606693, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "joinClan")) {
				{
					this._joinClan = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "joinClan", 886703328, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "openCell")) {
				{
					this._openCell = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "openCell", 1660485260, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "openChest")) {
				{
					this._openChest = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "openChest", 953947799, true))) );
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "spendResource")) {
				{
					this._spendResource = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "spendResource", 1670858316, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "upgradeMapItemTo")) {
				{
					this._upgradeMapItemTo = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "upgradeMapItemTo", 1175768302, true));
				}
			}
			;
			if (global::haxe.root.Reflect.hasField(value, "winBattle")) {
				{
					// winBattle is the last key read; the order of these blocks has no effect,
					// since each touches only its own field.
					this._winBattle = new global::lanvetor.evtedor.defData.ConditionDef_winBattle(((object) (global::haxe.lang.Runtime.getField(value, "winBattle", 1821564532, true)) ));
				}
			}
			;
		}
		
		
		/// <summary>
		/// Each Changed event is raised only by Dispatch, right after that field has been directly
		/// replaced, and it carries the newly stored value, which may be null. It fires even when
		/// the new value equals the old one, because nothing compares them. A change routed into a
		/// nested object does not raise that object's event here.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_winBattle> winBattleChanged;
		
		public event global::System.Action<string> upgradeMapItemToChanged;
		
		public event global::System.Action<string> spendResourceChanged;
		
		public event global::System.Action<bool?> openChestChanged;
		
		public event global::System.Action<bool?> openCellChanged;
		
		public event global::System.Action<bool?> joinClanChanged;
		
		public event global::System.Action<bool?> haveRatingChanged;
		
		public event global::System.Action<bool?> getHeroesChanged;
		
		public event global::System.Action<bool?> getHeroPartsChanged;
		
		public event global::System.Action<string> gainReputationChanged;
		
		public event global::System.Action<bool?> gainRatingChanged;
		
		public event global::System.Action<string> gainHeroBoostConsumablesChanged;
		
		public event global::System.Action<bool?> fuseHeroChanged;
		
		/// <summary>
		/// Raised when finishTournament as a whole is replaced or cleared, not when a field inside
		/// it changes through the nested Dispatch.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_finishTournament> finishTournamentChanged;
		
		public event global::System.Action<bool?> finishMissionChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_finishClanWar> finishClanWarChanged;
		
		public event global::System.Action<string> donateClanResourceChanged;
		
		public event global::System.Action<bool?> defendBaseChanged;
		
		public event global::System.Action<bool?> craftEquipmentChanged;
		
		public event global::System.Action<string> controlCellChanged;
		
		public event global::System.Action<bool?> completeResearchChanged;
		
		public event global::System.Action<string> completeMissionChanged;
		
		public event global::System.Action<string> collectResourceChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb> collectHeroTombChanged;
		
		public event global::System.Action<bool?> collectContractRewardChanged;
		
		public event global::System.Action<bool?> clearObstacleChanged;
		
		public event global::System.Action<string> captureResourceChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_captureCell> captureCellChanged;
		
		/// <summary>
		/// Handlers receive the same array instance that the field now holds, so changing its
		/// elements in a handler changes the stored value without raising another event.
		/// </summary>
		public event global::System.Action<string[]> buildMapItemChanged;
		
		public event global::System.Action<bool?> boostHeroChanged;
		
		public event global::System.Action<bool?> addHeroSkillChanged;
		
		/// <summary>
		/// The public properties are read-only; each one forwards to its protected _get_ method.
		/// Inside this class only the constructor and Dispatch assign the backing fields, so
		/// subscribing to the matching Changed event is the way to learn of updates.
		/// </summary>
		public global::lanvetor.evtedor.defData.ConditionDef_winBattle winBattle {
			get {
				return this._get_winBattle();
			}
		}
		
		
		/// <summary>
		/// A new ConditionDef_winBattle instance replaces this one whenever Dispatch receives a
		/// whole value for winBattle, so holding a reference to the old instance will not show
		/// later replacements.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ConditionDef_winBattle _winBattle;
		
		public string upgradeMapItemTo {
			get {
				return this._get_upgradeMapItemTo();
			}
		}
		
		
		/// <summary>
		/// The null and string cases differ only by key presence or by an explicit null change; an
		/// empty string stays an empty string.
		/// </summary>
		protected string _upgradeMapItemTo;
		
		public string spendResource {
			get {
				return this._get_spendResource();
			}
		}
		
		
		protected string _spendResource;
		
		public bool? openChest {
			get {
				return this._get_openChest();
			}
		}
		
		
		/// <summary>
		/// Three states: null (unset or cleared), true or false (set). Code reading this flag must
		/// handle null separately from false.
		/// </summary>
		protected bool? _openChest;
		
		public bool? openCell {
			get {
				return this._get_openCell();
			}
		}
		
		
		protected bool? _openCell;
		
		public bool? joinClan {
			get {
				return this._get_joinClan();
			}
		}
		
		
		protected bool? _joinClan;
		
		public bool? haveRating {
			get {
				return this._get_haveRating();
			}
		}
		
		
		protected bool? _haveRating;
		
		public bool? getHeroes {
			get {
				return this._get_getHeroes();
			}
		}
		
		
		protected bool? _getHeroes;
		
		public bool? getHeroParts {
			get {
				return this._get_getHeroParts();
			}
		}
		
		
		protected bool? _getHeroParts;
		
		public string gainReputation {
			get {
				return this._get_gainReputation();
			}
		}
		
		
		protected string _gainReputation;
		
		public bool? gainRating {
			get {
				return this._get_gainRating();
			}
		}
		
		
		protected bool? _gainRating;
		
		public string gainHeroBoostConsumables {
			get {
				return this._get_gainHeroBoostConsumables();
			}
		}
		
		
		protected string _gainHeroBoostConsumables;
		
		public bool? fuseHero {
			get {
				return this._get_fuseHero();
			}
		}
		
		
		protected bool? _fuseHero;
		
		public global::lanvetor.evtedor.defData.ConditionDef_finishTournament finishTournament {
			get {
				return this._get_finishTournament();
			}
		}
		
		
		/// <summary>
		/// Set by the constructor or by a whole-value dispatch for finishTournament. Deeper changes
		/// go through this instance's own Dispatch and leave the reference unchanged.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ConditionDef_finishTournament _finishTournament;
		
		public bool? finishMission {
			get {
				return this._get_finishMission();
			}
		}
		
		
		protected bool? _finishMission;
		
		public global::lanvetor.evtedor.defData.ConditionDef_finishClanWar finishClanWar {
			get {
				return this._get_finishClanWar();
			}
		}
		
		
		/// <summary>
		/// Must be non-null before a change aimed below finishClanWar is dispatched, since Dispatch
		/// calls into this instance directly.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ConditionDef_finishClanWar _finishClanWar;
		
		public string donateClanResource {
			get {
				return this._get_donateClanResource();
			}
		}
		
		
		protected string _donateClanResource;
		
		public bool? defendBase {
			get {
				return this._get_defendBase();
			}
		}
		
		
		protected bool? _defendBase;
		
		public bool? craftEquipment {
			get {
				return this._get_craftEquipment();
			}
		}
		
		
		protected bool? _craftEquipment;
		
		public string controlCell {
			get {
				return this._get_controlCell();
			}
		}
		
		
		protected string _controlCell;
		
		public bool? completeResearch {
			get {
				return this._get_completeResearch();
			}
		}
		
		
		protected bool? _completeResearch;
		
		public string completeMission {
			get {
				return this._get_completeMission();
			}
		}
		
		
		protected string _completeMission;
		
		public string collectResource {
			get {
				return this._get_collectResource();
			}
		}
		
		
		protected string _collectResource;
		
		public global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb collectHeroTomb {
			get {
				return this._get_collectHeroTomb();
			}
		}
		
		
		/// <summary>
		/// Replaced wholesale on a direct change to collectHeroTomb; nested changes act on the
		/// existing instance in place.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb _collectHeroTomb;
		
		public bool? collectContractReward {
			get {
				return this._get_collectContractReward();
			}
		}
		
		
		protected bool? _collectContractReward;
		
		public bool? clearObstacle {
			get {
				return this._get_clearObstacle();
			}
		}
		
		
		protected bool? _clearObstacle;
		
		public string captureResource {
			get {
				return this._get_captureResource();
			}
		}
		
		
		protected string _captureResource;
		
		public global::lanvetor.evtedor.defData.ConditionDef_captureCell captureCell {
			get {
				return this._get_captureCell();
			}
		}
		
		
		/// <summary>
		/// Target of captureCell.Dispatch when a path continues past captureCell, so it has to
		/// exist by then.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ConditionDef_captureCell _captureCell;
		
		/// <summary>
		/// Returns the stored array itself rather than a copy, so a caller that writes into it
		/// changes this object's state without any event.
		/// </summary>
		public string[] buildMapItem {
			get {
				return this._get_buildMapItem();
			}
		}
		
		
		/// <summary>
		/// An empty array means the key was present with no entries, while null means it was absent
		/// or cleared; the constructor and Dispatch keep these two cases apart.
		/// </summary>
		protected string[] _buildMapItem;
		
		public bool? boostHero {
			get {
				return this._get_boostHero();
			}
		}
		
		
		protected bool? _boostHero;
		
		public bool? addHeroSkill {
			get {
				return this._get_addHeroSkill();
			}
		}
		
		
		protected bool? _addHeroSkill;
		
		/// <summary>
		/// The _get_ methods are plain, non-virtual returns of the protected fields; the public
		/// properties read through them and add nothing.
		/// </summary>
		protected bool? _get_addHeroSkill() {
			return this._addHeroSkill;
		}
		
		
		protected bool? _get_boostHero() {
			return this._boostHero;
		}
		
		
		/// <summary>
		/// No defensive copy is made, which matches the buildMapItem property.
		/// </summary>
		protected string[] _get_buildMapItem() {
			return this._buildMapItem;
		}
		
		
		protected global::lanvetor.evtedor.defData.ConditionDef_captureCell _get_captureCell() {
			return this._captureCell;
		}
		
		
		protected string _get_captureResource() {
			return this._captureResource;
		}
		
		
		protected bool? _get_clearObstacle() {
			return this._clearObstacle;
		}
		
		
		protected bool? _get_collectContractReward() {
			return this._collectContractReward;
		}
		
		
		protected global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb _get_collectHeroTomb() {
			return this._collectHeroTomb;
		}
		
		
		protected string _get_collectResource() {
			return this._collectResource;
		}
		
		
		protected string _get_completeMission() {
			return this._completeMission;
		}
		
		
		protected bool? _get_completeResearch() {
			return this._completeResearch;
		}
		
		
		protected string _get_controlCell() {
			return this._controlCell;
		}
		
		
		protected bool? _get_craftEquipment() {
			return this._craftEquipment;
		}
		
		
		protected bool? _get_defendBase() {
			return this._defendBase;
		}
		
		
		protected string _get_donateClanResource() {
			return this._donateClanResource;
		}
		
		
		protected global::lanvetor.evtedor.defData.ConditionDef_finishClanWar _get_finishClanWar() {
			return this._finishClanWar;
		}
		
		
		protected bool? _get_finishMission() {
			return this._finishMission;
		}
		
		
		protected global::lanvetor.evtedor.defData.ConditionDef_finishTournament _get_finishTournament() {
			return this._finishTournament;
		}
		
		
		protected bool? _get_fuseHero() {
			return this._fuseHero;
		}
		
		
		protected string _get_gainHeroBoostConsumables() {
			return this._gainHeroBoostConsumables;
		}
		
		
		protected bool? _get_gainRating() {
			return this._gainRating;
		}
		
		
		protected string _get_gainReputation() {
			return this._gainReputation;
		}
		
		
		protected bool? _get_getHeroParts() {
			return this._getHeroParts;
		}
		
		
		protected bool? _get_getHeroes() {
			return this._getHeroes;
		}
		
		
		protected bool? _get_haveRating() {
			return this._haveRating;
		}
		
		
		protected bool? _get_joinClan() {
			return this._joinClan;
		}
		
		
		protected bool? _get_openCell() {
			return this._openCell;
		}
		
		
		protected bool? _get_openChest() {
			return this._openChest;
		}
		
		
		protected string _get_spendResource() {
			return this._spendResource;
		}
		
		
		protected string _get_upgradeMapItemTo() {
			return this._upgradeMapItemTo;
		}
		
		
		protected global::lanvetor.evtedor.defData.ConditionDef_winBattle _get_winBattle() {
			return this._winBattle;
		}
		
		
		/// <summary>
		/// Applies one change addressed by a path stack whose top entry names a field of this
		/// object. If it is the last entry, the field is replaced from value and its Changed event
		/// fires. If more entries remain, a scalar field throws, while an object field forwards the
		/// remaining stack to its child's Dispatch. An unknown key is pushed back and false is
		/// returned; every matched key ends with true. Example: a stack holding only "openChest"
		/// with value true sets _openChest to true and raises openChestChanged(true).
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			// Popping first means every later branch sees the stack already shortened by this key.
			// The stack must not be empty, since Stack.Pop throws InvalidOperationException on an
			// empty stack.
			string key = path.Pop();
			// flag is true when the path continues below this key. For a stack of "captureCell"
			// above one deeper key, Count is 1 after the pop, so flag is true and the change is
			// forwarded.
			bool flag = (path.Count > 0);
			// Matching is exact and case-sensitive against the same key names the constructor
			// reads.
			switch (((string) (key) )) {
				case "addHeroSkill":
				{
					if (flag) {
						// A flag cannot contain sub-fields, so a longer path is rejected. The key
						// has already been popped at this point, so the caller's stack is left one
						// entry shorter after the exception.
						throw new global::System.Exception(("Invalid change dispatch: " + "addHeroSkill"));
					}
					
					else {
						// Unlike the constructor, a null value clears the flag to null here, so
						// Dispatch is the only way a present flag can return to the unset state.
						this._addHeroSkill = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						// Copying the delegate to a local before the null test means a handler
						// removed between the test and the call cannot leave a null delegate to
						// invoke.
						global::System.Action<bool?> handler = this.addHeroSkillChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							// The field is assigned before the handler runs, so a handler that
							// reads the addHeroSkill property already sees the new value.
							handler(this._addHeroSkill);
						}
						
					}
					
					break;
				}
				
				
				case "boostHero":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "boostHero"));
					}
					
					else {
						// The same null-or-toBool rule as every flag: null clears it, anything
						// else is converted by Runtime.toBool.
						this._boostHero = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.boostHeroChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._boostHero);
						}
						
					}
					
					break;
				}
				
				
				case "buildMapItem":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "buildMapItem"));
					}
					
					else {
						// items starts as null, so a null change clears the list instead of
						// leaving an empty array. Only a non-null value goes through the copy
						// below.
						string[] items = null;
						if ((value != null)) {
							// The value must be a haxe Array, as in the constructor.
							global::haxe.root.Array array = ((global::haxe.root.Array) (value) );
							int i = array.length;
							string[] result = new string[i];
							// The same backwards copy as in the constructor: length 2 fills index
							// 1 and then index 0, keeping the original order.
							while (((i)-- > 0)) {
								result[i]=global::haxe.lang.Runtime.toString(array.__get(i));
							}
							items = result;
						}
						// The whole array is replaced; there is no merging with the previous
						// entries.
						this._buildMapItem = items;
						global::System.Action<string[]> handler = this.buildMapItemChanged;
						if ((handler != default(global::System.Action<string[]>))) {
							handler(this._buildMapItem);
						}
						
					}
					
					break;
				}
				
				
				case "captureCell":
				{
					// The branch is reversed compared with the flag cases: the leaf case is
					// handled first, and a longer path is forwarded instead of rejected.
					if ( !( flag ) ) {
						// A non-null value becomes a brand-new ConditionDef_captureCell, and a
						// null value clears the field. Either way the previous instance is dropped
						// rather than updated.
						this._captureCell = (((value == null )) ? (((global::lanvetor.evtedor.defData.ConditionDef_captureCell) (default(global::lanvetor.evtedor.defData.ConditionDef_captureCell))) ) : new global::lanvetor.evtedor.defData.ConditionDef_captureCell(((object) (value) )));
						global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_captureCell> handler = this.captureCellChanged;
						if ((handler != default(global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_captureCell>))) {
							handler(this._captureCell);
						}
						
					}
					
					else {
						// Passes the already shortened stack and the same value down one level.
						// _captureCell must be non-null here, because the call is made on it
						// directly. No captureCellChanged event is raised for changes made inside
						// it.
						this.captureCell.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "captureResource":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "captureResource"));
					}
					
					else {
						// Text settings accept null to clear them; any other value is converted by
						// Runtime.toString.
						this._captureResource = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.captureResourceChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._captureResource);
						}
						
					}
					
					break;
				}
				
				
				case "clearObstacle":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "clearObstacle"));
					}
					
					else {
						this._clearObstacle = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.clearObstacleChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._clearObstacle);
						}
						
					}
					
					break;
				}
				
				
				case "collectContractReward":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "collectContractReward"));
					}
					
					else {
						this._collectContractReward = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.collectContractRewardChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._collectContractReward);
						}
						
					}
					
					break;
				}
				
				
				case "collectHeroTomb":
				{
					if ( !( flag ) ) {
						// A whole-value change to collectHeroTomb follows the same
						// replace-or-clear rule as captureCell.
						this._collectHeroTomb = (((value == null )) ? (((global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb) (default(global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb))) ) : new global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb(((object) (value) )));
						global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb> handler = this.collectHeroTombChanged;
						if ((handler != default(global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_collectHeroTomb>))) {
							handler(this._collectHeroTomb);
						}
						
					}
					
					else {
						// Deeper changes reach the existing collectHeroTomb instance, which must
						// already be set.
						this.collectHeroTomb.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "collectResource":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "collectResource"));
					}
					
					else {
						// collectResource follows the shared text rule: a null change clears it,
						// and anything else is stored in string form.
						this._collectResource = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.collectResourceChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._collectResource);
						}
						
					}
					
					break;
				}
				
				
				case "completeMission":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "completeMission"));
					}
					
					else {
						this._completeMission = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.completeMissionChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._completeMission);
						}
						
					}
					
					break;
				}
				
				
				case "completeResearch":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "completeResearch"));
					}
					
					else {
						this._completeResearch = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.completeResearchChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._completeResearch);
						}
						
					}
					
					break;
				}
				
				
				case "controlCell":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "controlCell"));
					}
					
					else {
						this._controlCell = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.controlCellChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._controlCell);
						}
						
					}
					
					break;
				}
				
				
				case "craftEquipment":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "craftEquipment"));
					}
					
					else {
						this._craftEquipment = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.craftEquipmentChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._craftEquipment);
						}
						
					}
					
					break;
				}
				
				
				case "defendBase":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "defendBase"));
					}
					
					else {
						this._defendBase = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.defendBaseChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._defendBase);
						}
						
					}
					
					break;
				}
				
				
				case "donateClanResource":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "donateClanResource"));
					}
					
					else {
						this._donateClanResource = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.donateClanResourceChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._donateClanResource);
						}
						
					}
					
					break;
				}
				
				
				case "finishClanWar":
				{
					if ( !( flag ) ) {
						// Rebuilds finishClanWar from the incoming value, or clears it to null.
						this._finishClanWar = (((value == null )) ? (((global::lanvetor.evtedor.defData.ConditionDef_finishClanWar) (default(global::lanvetor.evtedor.defData.ConditionDef_finishClanWar))) ) : new global::lanvetor.evtedor.defData.ConditionDef_finishClanWar(((object) (value) )));
						global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_finishClanWar> handler = this.finishClanWarChanged;
						if ((handler != default(global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_finishClanWar>))) {
							handler(this._finishClanWar);
						}
						
					}
					
					else {
						// The remaining path entries are resolved by finishClanWar's own Dispatch.
						this.finishClanWar.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "finishMission":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "finishMission"));
					}
					
					else {
						this._finishMission = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.finishMissionChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._finishMission);
						}
						
					}
					
					break;
				}
				
				
				case "finishTournament":
				{
					if ( !( flag ) ) {
						// A whole-value change replaces finishTournament with a new instance built
						// from value.
						this._finishTournament = (((value == null )) ? (((global::lanvetor.evtedor.defData.ConditionDef_finishTournament) (default(global::lanvetor.evtedor.defData.ConditionDef_finishTournament))) ) : new global::lanvetor.evtedor.defData.ConditionDef_finishTournament(((object) (value) )));
						global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_finishTournament> handler = this.finishTournamentChanged;
						if ((handler != default(global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_finishTournament>))) {
							handler(this._finishTournament);
						}
						
					}
					
					else {
						// Forwards to the current finishTournament instance, which must be
						// non-null.
						this.finishTournament.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "fuseHero":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "fuseHero"));
					}
					
					else {
						this._fuseHero = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.fuseHeroChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._fuseHero);
						}
						
					}
					
					break;
				}
				
				
				case "gainHeroBoostConsumables":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "gainHeroBoostConsumables"));
					}
					
					else {
						// gainHeroBoostConsumables is stored as text even though its name suggests
						// an amount; Runtime.toString turns any non-null value into its string
						// form.
						this._gainHeroBoostConsumables = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.gainHeroBoostConsumablesChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._gainHeroBoostConsumables);
						}
						
					}
					
					break;
				}
				
				
				case "gainRating":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "gainRating"));
					}
					
					else {
						this._gainRating = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.gainRatingChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._gainRating);
						}
						
					}
					
					break;
				}
				
				
				case "gainReputation":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "gainReputation"));
					}
					
					else {
						this._gainReputation = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.gainReputationChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._gainReputation);
						}
						
					}
					
					break;
				}
				
				
				case "getHeroParts":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "getHeroParts"));
					}
					
					else {
						this._getHeroParts = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.getHeroPartsChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._getHeroParts);
						}
						
					}
					
					break;
				}
				
				
				case "getHeroes":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "getHeroes"));
					}
					
					else {
						this._getHeroes = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.getHeroesChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._getHeroes);
						}
						
					}
					
					break;
				}
				
				
				case "haveRating":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "haveRating"));
					}
					
					else {
						this._haveRating = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.haveRatingChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._haveRating);
						}
						
					}
					
					break;
				}
				
				
				case "joinClan":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "joinClan"));
					}
					
					else {
						this._joinClan = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.joinClanChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._joinClan);
						}
						
					}
					
					break;
				}
				
				
				case "openCell":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "openCell"));
					}
					
					else {
						this._openCell = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.openCellChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._openCell);
						}
						
					}
					
					break;
				}
				
				
				case "openChest":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "openChest"));
					}
					
					else {
						this._openChest = (((value == null )) ? (((bool?) (default(bool?))) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value))) );
						global::System.Action<bool?> handler = this.openChestChanged;
						if ((handler != default(global::System.Action<bool?>))) {
							handler(this._openChest);
						}
						
					}
					
					break;
				}
				
				
				case "spendResource":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "spendResource"));
					}
					
					else {
						this._spendResource = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.spendResourceChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._spendResource);
						}
						
					}
					
					break;
				}
				
				
				case "upgradeMapItemTo":
				{
					if (flag) {
						throw new global::System.Exception(("Invalid change dispatch: " + "upgradeMapItemTo"));
					}
					
					else {
						this._upgradeMapItemTo = (((value == null )) ? (null) : global::haxe.lang.Runtime.toString(value));
						global::System.Action<string> handler = this.upgradeMapItemToChanged;
						if ((handler != default(global::System.Action<string>))) {
							handler(this._upgradeMapItemTo);
						}
						
					}
					
					break;
				}
				
				
				case "winBattle":
				{
					if ( !( flag ) ) {
						// The last nested case works like the other four: a new instance or null,
						// then winBattleChanged.
						this._winBattle = (((value == null )) ? (((global::lanvetor.evtedor.defData.ConditionDef_winBattle) (default(global::lanvetor.evtedor.defData.ConditionDef_winBattle))) ) : new global::lanvetor.evtedor.defData.ConditionDef_winBattle(((object) (value) )));
						global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_winBattle> handler = this.winBattleChanged;
						if ((handler != default(global::System.Action<global::lanvetor.evtedor.defData.ConditionDef_winBattle>))) {
							handler(this._winBattle);
						}
						
					}
					
					else {
						// Forwarded changes leave _winBattle pointing at the same instance, so
						// holders of that reference see the update in place.
						this.winBattle.Dispatch(path, value);
					}
					
					break;
				}
				
				
				default:
				{
					// Restores the popped key so the stack is left exactly as the caller passed
					// it, which lets the caller try another target with the same path.
					path.Push(key);
					return false;
				}
				
			}
			;
			// Reached only through a matched case's break, so true means the key belonged to this
			// object. A forwarded change also ends here once the child's Dispatch returns.
			return true;
		}
		
		
		private static global::System.Collections.Generic.Dictionary<string, int> gd;
		
	}
} // end namespace lanvetor.evtedor.defData
