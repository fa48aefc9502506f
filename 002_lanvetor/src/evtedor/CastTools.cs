/*
 * Decides whether a loosely typed definition object or map instance is of a given kind by reading
 * string data off it, not by its runtime class. Definition checks read the object's "type" string
 * and compare it with one literal, or with a set of literals in the is_ predicates. Instance
 * checks build a key from the object's "cellId" or "defId", look it up in the shared static
 * defTypeRegistry, and compare the stored name with a class name. On a match, as_ methods return
 * the same object and to_ methods return it too; on a mismatch, as_ methods return null and to_
 * methods throw a HaxeException. The registry checks depend on defTypeRegistry being filled before
 * they run.
 */
using haxe.root;

namespace evtedor {
	/// <summary>
	/// All members are static, and the only state is defTypeRegistry. No method copies or converts
	/// its argument, so a successful cast hands back the same reference that was passed in.
	/// </summary>
	public class CastTools {
		
		/// <summary>
		/// The match is an exact, case-sensitive comparison of the "type" field after
		/// Runtime.toString. For example, "temporaryBuff" returns the object, while "TemporaryBuff"
		/// or "temporaryBuffX" returns null.
		/// </summary>
		public static   object as_GlobalMapCellTemporaryBuffDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "temporaryBuff") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Uses the same test as as_GlobalMapCellTemporaryBuffDef, but a mismatch throws a
		/// HaxeException with the text "Not a GlobalMapCellTemporaryBuffDef". The caller gets an
		/// exception instead of having to test for null.
		/// </summary>
		public static   object to_GlobalMapCellTemporaryBuffDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "temporaryBuff") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a GlobalMapCellTemporaryBuffDef");
			}
		}
		
		
		/// <summary>
		/// The expected string is "heroPartsCell", which does not follow the method name. A change
		/// to that type string must be made here and in to_GlobalMapCellHeroPartsDef together.
		/// </summary>
		public static   object as_GlobalMapCellHeroPartsDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "heroPartsCell") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object to_GlobalMapCellHeroPartsDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "heroPartsCell") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a GlobalMapCellHeroPartsDef");
			}
		}
		
		
		/// <summary>
		/// Accepts only the literal "mine". is_MineDef accepts "bigMine" and "smallMine" but not
		/// "mine", so this check and is_MineDef never accept the same value.
		/// </summary>
		public static   object as_GlobalMapCellMineDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "mine") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object to_GlobalMapCellMineDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "mine") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a GlobalMapCellMineDef");
			}
		}
		
		
		public static   object as_GlobalMapCellStoryDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "story") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// This class has no throwing or predicate form for "playerBase" (or for "story" above), so
		/// a mismatch here always comes back as null.
		/// </summary>
		public static   object as_GlobalMapCellPlayerBaseDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "playerBase") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Only a throwing form exists here for "obstacle". Testing without risking an exception
		/// means comparing the "type" field directly.
		/// </summary>
		public static   object to_ObstacleDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "obstacle") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a ObstacleDef");
			}
		}
		
		
		public static   object as_BuildersBaseDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "buildersBase") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_TrainingGroundDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "trainingGround") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object to_TrainingGroundDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "trainingGround") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a TrainingGroundDef");
			}
		}
		
		
		public static   object to_GuerillaFacilityDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "guerillaFacility") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a GuerillaFacilityDef");
			}
		}
		
		
		public static   object as_WeaponStorageDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "weaponStorage") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_CommandPostDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "commandPost") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// A value whose type is "safeBox" also passes is_ResourceStorageBaseDef, so it casts both
		/// as this specific kind and as a resource storage.
		/// </summary>
		public static   object as_SafeBoxDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "safeBox") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Returns true for exactly the six generator type strings listed, including "clanFactory",
		/// and false for anything else. as_ResGeneratorDef delegates here, so a new generator kind
		/// needs only a new case label in this switch.
		/// </summary>
		public static   bool is_ResGeneratorDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "bucksGenerator":
				case "clanFactory":
				case "ironGenerator":
				case "productGenerator":
				case "stoneGenerator":
				case "woodGenerator":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Returns the same reference when is_ResGeneratorDef accepts the type, otherwise null.
		/// </summary>
		public static   object as_ResGeneratorDef(object value){
			if (global::evtedor.CastTools.is_ResGeneratorDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Fifteen type strings count as resource storage: player and clan storages, both
		/// headquarters kinds and "safeBox". as_ResourceStorageBaseDef delegates here, so this list
		/// alone decides membership.
		/// </summary>
		public static   bool is_ResourceStorageBaseDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "bucksStorage":
				case "clanAmmoStorage":
				case "clanBucksStorage":
				case "clanHeadquarters":
				case "clanIronStorage":
				case "clanJewelStorage":
				case "clanProductStorage":
				case "clanStoneStorage":
				case "clanWoodStorage":
				case "headquarters":
				case "ironStorage":
				case "productStorage":
				case "safeBox":
				case "stoneStorage":
				case "woodStorage":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_ResourceStorageBaseDef(object value){
			if (global::evtedor.CastTools.is_ResourceStorageBaseDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// "clanHeadquarters" also appears in the is_ResourceStorageBaseDef list, so such a value
		/// passes both casts.
		/// </summary>
		public static   object as_ClanHeadquartersDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "clanHeadquarters") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_HeadquartersDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "headquarters") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object to_HeadquartersDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "headquarters") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a HeadquartersDef");
			}
		}
		
		
		/// <summary>
		/// All three rocket type strings also appear in is_TowerDef, so any value accepted here is
		/// a tower as well.
		/// </summary>
		public static   bool is_RocketLauncherDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "clanRocketLauncher":
				case "rocketBattery":
				case "rocketLauncher":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_RocketLauncherDef(object value){
			if (global::evtedor.CastTools.is_RocketLauncherDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Accepts three type strings, each also listed in is_TowerDef.
		/// </summary>
		public static   bool is_TeslaTowerDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "clanBigMortar":
				case "clanTeslaTower":
				case "teslaTower":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_TeslaTowerDef(object value){
			if (global::evtedor.CastTools.is_TeslaTowerDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// "neuroMachinegun" is not in the is_MachineGunDef set. Such a value passes this cast and
		/// is_TowerDef but fails as_MachineGunDef.
		/// </summary>
		public static   object as_NeuroMachinegunDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "neuroMachinegun") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Only "clanMachinegun" and "machinegun" match.
		/// </summary>
		public static   bool is_MachineGunDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "clanMachinegun":
				case "machinegun":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_MachineGunDef(object value){
			if (global::evtedor.CastTools.is_MachineGunDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// A "hiddenFlamethrower" value passes this cast and also is_FlameGunDef and is_TowerDef.
		/// </summary>
		public static   object as_HiddenFlameGunDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "hiddenFlamethrower") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   bool is_FlameGunDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "clanFlameGun":
				case "flameGun":
				case "hiddenFlamethrower":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_FlameGunDef(object value){
			if (global::evtedor.CastTools.is_FlameGunDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// The broadest predicate here, with 25 type strings. It covers every string accepted by
		/// is_RocketLauncherDef, is_TeslaTowerDef, is_MachineGunDef, is_FlameGunDef and
		/// as_NeuroMachinegunDef. The lists are kept separately, so a tower kind added to one of
		/// the narrower predicates must also be added here for that to stay true.
		/// </summary>
		public static   bool is_TowerDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "bigCannon":
				case "cannon":
				case "clanBigCannon":
				case "clanBigMortar":
				case "clanCannon":
				case "clanFlameGun":
				case "clanLaserGun":
				case "clanMachinegun":
				case "clanMortar":
				case "clanRailGun":
				case "clanRocketLauncher":
				case "clanSniperTower":
				case "clanTeslaTower":
				case "flameGun":
				case "heavyArtillery":
				case "hiddenFlamethrower":
				case "machinegun":
				case "mortar":
				case "nemesisCannon":
				case "neuroMachinegun":
				case "playerNemesisCannon":
				case "rocketBattery":
				case "rocketLauncher":
				case "sniperTower":
				case "teslaTower":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_TowerDef(object value){
			if (global::evtedor.CastTools.is_TowerDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   bool is_MineDef(object value){
			switch (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true))) {
				case "bigMine":
				case "smallMine":
				{
					return true;
				}
				
				
				default:
				{
					return false;
				}
				
			}
			
		}
		
		
		public static   object as_MineDef(object value){
			if (global::evtedor.CastTools.is_MineDef(value)) {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Throws "Not a MineDef" for every type except "bigMine" and "smallMine", including plain
		/// "mine".
		/// </summary>
		public static   object to_MineDef(object value){
			if (global::evtedor.CastTools.is_MineDef(value)) {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a MineDef");
			}
		}
		
		
		public static   object as_DockDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "dock") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object to_DockDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "dock") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a DockDef");
			}
		}
		
		
		public static   object as_BlackMarketDef(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "type", 1292432058, true)) == "blackMarket") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Reads the value's "cellId", prefixes it with "GlobalMapCellDef." to form a registry key,
		/// and requires defTypeRegistry to hold exactly "GlobalMapCellTemporaryBuffDef" under that
		/// key. A cellId of 7 gives the key "GlobalMapCellDef.7". A key with no entry yields null
		/// from Reflect.field, which cannot equal the name, so the method throws.
		/// </summary>
		public static   object to_TemporaryBuffCell(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"GlobalMapCellDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true))))) == "GlobalMapCellTemporaryBuffDef") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a TemporaryBuffCell");
			}
		}
		
		
		/// <summary>
		/// Checks the cell's registry entry for "GlobalMapCellMineDef", the class whose definitions
		/// as_GlobalMapCellMineDef recognises by their "mine" type.
		/// </summary>
		public static   object as_MineMapCell(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"GlobalMapCellDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true))))) == "GlobalMapCellMineDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Checks keyed by "defId" use the "MapItemDef." prefix, so a defId of "woodGen1" forms
		/// "MapItemDef.woodGen1". The stored name must be exactly "ResGeneratorDef"; the type
		/// strings in is_ResGeneratorDef play no part here.
		/// </summary>
		public static   object as_ResGenerator(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "ResGeneratorDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_HeroTomb(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "HeroTombDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_HeroPlace(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "HeroPlaceDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Runs the same registry lookup as as_HeroPlace but throws "Not a HeroPlace" instead of
		/// returning null.
		/// </summary>
		public static   object to_HeroPlace(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "HeroPlaceDef") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a HeroPlace");
			}
		}
		
		
		public static   object as_MercenaryCenter(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "MercenaryCenterDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// Unlike as_TrainingGroundDef, which reads a "type" field, this reads "defId" and decides
		/// by the registry entry for that id.
		/// </summary>
		public static   object as_TrainingGround(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "TrainingGroundDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object to_TrainingGround(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "TrainingGroundDef") {
				return value;
			}
			else {
				throw global::haxe.lang.HaxeException.wrap(@"Not a TrainingGround");
			}
		}
		
		
		/// <summary>
		/// The counterpart of as_BuildersBaseDef for objects that carry a "defId", judged through
		/// the registry rather than a "type" string.
		/// </summary>
		public static   object as_BuildersBase(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "BuildersBaseDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_Workshop(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "WorkshopDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		public static   object as_Headquarters(object value){
			if (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat(@"MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true))))) == "HeadquartersDef") {
				return value;
			}
			else {
				return null;
			}
		}
		
		
		/// <summary>
		/// A public, mutable registry read with Reflect.field. Its keys are a prefix plus an id
		/// ("GlobalMapCellDef." + cellId or "MapItemDef." + defId), and each entry holds a
		/// definition class name as a string. Until it holds those entries, every registry-based
		/// as_ returns null and every registry-based to_ throws.
		/// </summary>
		public static   object defTypeRegistry;
	}
}
