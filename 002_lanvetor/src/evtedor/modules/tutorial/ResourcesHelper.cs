/*
 * Grants tutorial resources and a tutorial hero, each grant tied to one tutorial stage. Every Add*
 * method reads self.tutorialStage from context.storage.data and does nothing unless it matches
 * that method's own stage name. At the matching stage it takes amounts from context.defs and
 * passes them to the player or consumables module with ResourceChangeReason.Tutorial. Nothing here
 * records that a grant was made, so a repeat call at the same stage runs again. The __hx_*
 * overrides expose the same methods and the shared context field to the haxe runtime's dynamic
 * field access.
 */
using System;

namespace evtedor.modules.tutorial {
	public class ResourcesHelper : haxe.lang.HxObject {
		/// <summary>
		/// Leaves context null, so every method fails until context is assigned, for example
		/// through __hx_setField.
		/// </summary>
		public ResourcesHelper(haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// Stores the context through the static initialiser below with no null check, so a null
		/// context only fails later, when a method dereferences it.
		/// </summary>
		public ResourcesHelper(Context context) {
			global::evtedor.modules.tutorial.ResourcesHelper.__hx_ctor_evtedor_modules_tutorial_ResourcesHelper(this, context);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_tutorial_ResourcesHelper(global::evtedor.modules.tutorial.ResourcesHelper __hx_this, Context context) {
			__hx_this.context = context;
		}
		
		
		/// <summary>
		/// At stage6, grants bucks equal to attackCost in the player's current level row. The level
		/// is clamped to the last row: with a 10-row table, level 3 reads row 3 and level 12 reads
		/// row 9.
		/// </summary>
		public virtual void AddTutorialBattleCoins() {
			global::evtedor.modules.tutorial.ResourcesHelper _gthis = this;
			// A missing self record gives a null stage, which fails the check below and makes the
			// call a no-op; the other Add* methods read the stage the same way.
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string tutorialStage = ( ( self != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true))) : (null) );
			if (( ( tutorialStage != null ) && ( tutorialStage == "stage6" ) )) {
				int cityLevel = _gthis.context.modules.player.getCurrentLevel();
				global::haxe.root.Array<object> levelTable = ( (global::haxe.root.Array<object>) (_gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"playerLevelsTable"}))) );
				// getField_f returns a double, and the int cast drops any fraction before the
				// amount is granted.
				_gthis.context.modules.player.addOneResource("bucks", ( (int) (global::haxe.lang.Runtime.getField_f(levelTable.__get(( (( cityLevel < levelTable.length )) ? (cityLevel) : ((levelTable.length - 1))) ), "attackCost", 2079025717, true)) ), ResourceChangeReason.Tutorial);
			}
		}
		
		
		/// <summary>
		/// At stage clan1, grants the dock def's whole buildCost object through addResources;
		/// throws a HaxeException when mapItems.dock is absent from defs.
		/// </summary>
		public virtual void AddTutorialDockWoods() {
			global::evtedor.modules.tutorial.ResourcesHelper _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string tutorialStage = ( ( self != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true))) : (null) );
			if (( ( tutorialStage != null ) && ( tutorialStage == "clan1" ) )) {
				object dockDef = _gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"mapItems", "dock"}));
				if (( dockDef == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/ResourcesHelper.hx:32: characters 31-84)");
				}
				
				object buildCost = global::haxe.lang.Runtime.getField(CastTools.to_DockDef(dockDef), "buildCost", 1644229787, true);
				_gthis.context.modules.player.addResources(buildCost, ResourceChangeReason.Tutorial);
			}
		}
		
		
		/// <summary>
		/// At stage craft0, grants the helmet blueprint's cost as resources and its
		/// requiredConsumables through the consumables module; a missing blueprint throws before
		/// anything is granted.
		/// </summary>
		public virtual void AddCraftingResources() {
			global::evtedor.modules.tutorial.ResourcesHelper _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string tutorialStage = ( ( self != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true))) : (null) );
			if (( ( tutorialStage != null ) && ( tutorialStage == "craft0" ) )) {
				object blueprint = _gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"craftBlueprints", "helmet"}));
				if (( blueprint == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/ResourcesHelper.hx:43: characters 36-91)");
				}
				
				_gthis.context.modules.player.addResources(global::haxe.lang.Runtime.getField(blueprint, "cost", 1103412813, true), ResourceChangeReason.Tutorial);
				_gthis.context.modules.consumables.addConsumables(global::haxe.lang.Runtime.getField(blueprint, "requiredConsumables", 2031107921, true), ResourceChangeReason.Tutorial);
			}
		}
		
		
		/// <summary>
		/// At stage clanWar1, grants only the cost of the clanwarblueprint blueprint; unlike the
		/// helmet case, no consumables are added.
		/// </summary>
		public virtual void AddClanWarResouces() {
			global::evtedor.modules.tutorial.ResourcesHelper _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string tutorialStage = ( ( self != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true))) : (null) );
			if (( ( tutorialStage != null ) && ( tutorialStage == "clanWar1" ) )) {
				object blueprint = _gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"craftBlueprints", "clanwarblueprint"}));
				if (( blueprint == null )) {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/ResourcesHelper.hx:56: characters 36-101)");
				}
				
				_gthis.context.modules.player.addResources(global::haxe.lang.Runtime.getField(blueprint, "cost", 1103412813, true), ResourceChangeReason.Tutorial);
			}
		}
		
		
		/// <summary>
		/// At stage openGlobalMap0, reads the tutorial def of that name. If its args name cellId
		/// first, it grants the positive parts of ResourceTools.sub applied to that global map
		/// cell's cost and the player's resources.
		/// </summary>
		public virtual void AddTutorialOpenCellCoins() {
			global::evtedor.modules.tutorial.ResourcesHelper _gthis = this;
			object self = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
			string tutorialStage = ( ( self != null ) ? (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(self, "tutorialStage", 1499459136, true))) : (null) );
			string lastBranchVar = tutorialStage;
			if (( lastBranchVar != null )) {
				string switchtmp = ( lastBranchVar );
				if (( switchtmp == "openGlobalMap0" )) {
					object dialogDef = _gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"tutorial", switchtmp}));
					if (( dialogDef == null )) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/ResourcesHelper.hx:66: characters 32-72)");
					}
					
					object dialogDefArgs = global::haxe.lang.Runtime.getField(dialogDef, "args", 1081380189, true);
					// Only the first field name of args is compared, so args that list another
					// field first skip the grant without an error.
					if (( ( dialogDefArgs != null ) && ( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(dialogDefArgs).__get(0)) == "cellId" ) )) {
						object cost = _gthis.context.defs._get(new global::haxe.root.Array<object>(new object[]{"globalMap", "cells", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(dialogDefArgs, "cellId", 75664925, true)), "cost"}));
						if (( cost == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/ResourcesHelper.hx:70: characters 36-88)");
						}
						
						// Throws if self, self.player or its resources is missing, because the
						// subtraction below needs the player's current amounts.
						object playerSelf = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
						object player = ( ( playerSelf != null ) ? (global::haxe.lang.Runtime.getField(playerSelf, "player", 934865761, true)) : (null) );
						object resources = ( ( player != null ) ? (global::haxe.lang.Runtime.getField(player, "resources", 967890917, true)) : (null) );
						if (( resources == null )) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/tutorial/ResourcesHelper.hx:71: characters 48-97)");
						}
						
						// Each field of the result whose integer value is above zero is granted at
						// that amount, and fields at zero or below are skipped. For example, a
						// result of wood 30 and stone -5 grants 30 wood and nothing else.
						object subtraction = ResourceTools.sub(cost, resources);
						int _g = 0;
						global::haxe.root.Array<object> _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(subtraction);
						while (( _g < _g1.length )) {
							string fieldName = global::haxe.lang.Runtime.toString(_g1.__get(_g));
							++_g;
							if (( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(subtraction, fieldName)) > 0 )) {
								_gthis.context.modules.player.addOneResource(fieldName, global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(subtraction, fieldName)), ResourceChangeReason.Tutorial);
							}
							
						}
						
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Adds the hero gustavo at the given time through the heroes module and returns addHero's
		/// int result unchanged. The options object carries one field set to true, and the last
		/// argument is passed as no value.
		/// </summary>
		public virtual int getHeroesForSkillsTutorial(double time) {
			return this.context.modules.heroes.addHero("gustavo", new global::haxe.lang.DynamicObject(new int[]{45453214}, new object[]{true}, new int[0], new double[0]), time, default(global::haxe.lang.Null<double>));
		}
		
		
		/// <summary>
		/// Runtime write by field hash: only context is handled here, and the cast to Context
		/// throws for a value of another type; other hashes go to the base class.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 427267567:
				{
					return this.context = ((Context) (value) );
				}
				
				default:
				{
					return base.__hx_setField(@field, hash, value, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Runtime read by field hash: method names come back as Closure objects bound to this
		/// instance, context returns the field, and anything else defers to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1228608107:
				{
					return new global::haxe.lang.Closure(this, "getHeroesForSkillsTutorial", 1228608107);
				}
				
				case 273073495:
				{
					return new global::haxe.lang.Closure(this, "AddTutorialOpenCellCoins", 273073495);
				}
				
				case 1915600092:
				{
					return new global::haxe.lang.Closure(this, "AddClanWarResouces", 1915600092);
				}
				
				case 1361373186:
				{
					return new global::haxe.lang.Closure(this, "AddCraftingResources", 1361373186);
				}
				
				case 576385524:
				{
					return new global::haxe.lang.Closure(this, "AddTutorialDockWoods", 576385524);
				}
				
				case 1052683499:
				{
					return new global::haxe.lang.Closure(this, "AddTutorialBattleCoins", 1052683499);
				}
				
				case 427267567:
				{
					return this.context;
				}
				
				default:
				{
					return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
		}
		
		
		/// <summary>
		/// Runtime call by field hash: arguments are taken from dynargs by position,
		/// getHeroesForSkillsTutorial returns its int boxed, and the void methods fall through to
		/// return null.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 1228608107:
				{
					return this.getHeroesForSkillsTutorial(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				
				case 273073495:
				{
					this.AddTutorialOpenCellCoins();
					break;
				}
				
				case 1915600092:
				{
					this.AddClanWarResouces();
					break;
				}
				
				case 1361373186:
				{
					this.AddCraftingResources();
					break;
				}
				
				case 576385524:
				{
					this.AddTutorialDockWoods();
					break;
				}
				
				case 1052683499:
				{
					this.AddTutorialBattleCoins();
					break;
				}
				
				default:
				{
					return base.__hx_invokeField(@field, hash, dynargs);
				}
				
			}
			
			return null;
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("context");
			{
				base.__hx_getFields(baseArr);
			}
			
		}
		
		
		/// <summary>
		/// Supplies storage, defs and modules to every method; it is set by the constructor and
		/// otherwise only through __hx_setField.
		/// </summary>
		public Context context;
		
	}
}
