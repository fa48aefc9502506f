/*
 * Turns a single-key condition description into a check over the events of the current command.
 * processCondition reads the condition's first field name to choose a checker function, passes
 * that field's value to the checker when the kind needs one, and then calls iterEvents. iterEvents
 * applies the checker to each event in commandEvents.events in order, producing a ConditionResult,
 * and hands that result to the caller's callback, which can stop the walk by returning false.
 * Kinds without an argument reuse one checker instance stored in a static field, while kinds with
 * an argument get a new checker on each call.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using evtedor.core;

namespace evtedor.modules
{
	/// <summary>
	/// Holds storage and defs alongside the event source. The dispatch itself reads only
	/// commandEvents, but four kinds hand the processor itself to their checker.
	/// </summary>
	public class ConditionProcessor : global::haxe.lang.HxObject
	{
		/// <summary>
		/// Leaves storage, defs and commandEvents null, so iterEvents fails on its first call
		/// unless commandEvents is assigned.
		/// </summary>
		public ConditionProcessor(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		/// <summary>
		/// Field assignment is done by the static initializer below, and nothing is read at
		/// construction time.
		/// </summary>
		public ConditionProcessor(global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.CommandEvents commandEvents)
		{
			global::evtedor.modules.ConditionProcessor.__hx_ctor_evtedor_modules_ConditionProcessor(this, storage, defs, commandEvents);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_ConditionProcessor(global::evtedor.modules.ConditionProcessor __hx_this, global::evtedor.core.DataStorage storage, global::evtedor.core.DefStorage defs, global::evtedor.CommandEvents commandEvents)
		{
			__hx_this.storage = storage;
			__hx_this.defs = defs;
			__hx_this.commandEvents = commandEvents;
		}

		private static global::System.Collections.Generic.Dictionary<string, int> cr;


		public global::evtedor.core.DataStorage storage;


		public global::evtedor.core.DefStorage defs;


		/// <summary>
		/// Source of the events walked by iterEvents; its events array is read once at the start of
		/// each walk.
		/// </summary>
		public global::evtedor.CommandEvents commandEvents;


		/// <summary>
		/// Calls check on each event in list order and passes the ConditionResult it returns to
		/// callback. The walk ends after the last event or as soon as callback returns a false
		/// value. With no events, neither function is called.
		/// </summary>
		public virtual void iterEvents(global::haxe.lang.Function check, global::haxe.lang.Function callback)
		{
			{
				int next = 0;
				global::haxe.root.Array events = this.commandEvents.events;
				// The length is read again on every pass, so events appended to this same array
				// during the walk are visited too.
				while (( next < events.length )) {
					global::evtedor.Event e = ((global::evtedor.Event) (events.__get(next++)) );
					// Both functions are called in the one-argument object form, and the 0 fills
					// the unused numeric slot. A check that returns something other than a
					// ConditionResult fails the cast here.
					if (! global::haxe.lang.Runtime.toBool(callback.__hx_invoke1_o(((double) (0) ), ((global::evtedor.modules.ConditionResult) (check.__hx_invoke1_o(((double) (0) ), ((global::evtedor.Event) (e) )) )) )) ) {
						break;
					}
					
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dispatches on the condition's first field name, which names the kind; for kinds that
		/// take an argument, the value under that name is the argument. Each handled kind ends in
		/// exactly one iterEvents call with the caller's callback, so the callback sees one result
		/// per event visited.
		/// </summary>
		public virtual void processCondition(object condition, global::haxe.lang.Function callback)
		{
			// Passed to the checkers of captureCell, completeMission, controlCell and
			// upgradeMapItemTo, the only kinds whose checker receives the processor.
			global::evtedor.modules.ConditionProcessor thisIter = ((global::evtedor.modules.ConditionProcessor) (this) );
			// Only the first name from Reflect.fields is used, so a condition with extra fields is
			// handled by whichever name comes first.
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(condition).__get(0)))
			{
				case "addHeroSkill":
				{
					// Argument-free kind: the checker is created once and stored in its static
					// __hx_current, and that same instance serves every later addHeroSkill
					// condition from any processor.
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_361__Fun check = ((ConditionProcessor_processCondition_361__Fun) (ConditionProcessor_processCondition_361__Fun.__hx_current ?? new ConditionProcessor_processCondition_361__Fun()) );
					ConditionProcessor_processCondition_361__Fun.__hx_current = ((ConditionProcessor_processCondition_361__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_361__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_361__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "boostHero":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_116__Fun check = ((ConditionProcessor_processCondition_116__Fun) (ConditionProcessor_processCondition_116__Fun.__hx_current ?? new ConditionProcessor_processCondition_116__Fun()) );
					ConditionProcessor_processCondition_116__Fun.__hx_current = ((ConditionProcessor_processCondition_116__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_116__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_116__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "buildMapItem":
				{
					// The value is cast to an Array and handed to a new checker as is, so a
					// non-array value fails the cast here.
					global::haxe.root.Array items = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(condition, "buildMapItem", 1024698433, true)) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_314__Fun(items)) ), callback);
					break;
				}
				
				
				case "captureCell":
				{
					// The raw value goes to the checker unconverted, together with the processor.
					object cellId = ((object) (global::haxe.lang.Runtime.getField(condition, "captureCell", 1354881352, true)) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_125__Fun(cellId, thisIter)) ), callback);
					break;
				}
				
				
				case "captureResource":
				{
					// The value is converted to a string before the checker gets it, so a numeric
					// id arrives in its string form.
					string id = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "captureResource", 1548803956, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_251__Fun(id)) ), callback);
					break;
				}
				
				
				case "clearObstacle":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_310__Fun check = ((ConditionProcessor_processCondition_310__Fun) (ConditionProcessor_processCondition_310__Fun.__hx_current ?? new ConditionProcessor_processCondition_310__Fun()) );
					ConditionProcessor_processCondition_310__Fun.__hx_current = ((ConditionProcessor_processCondition_310__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_310__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_310__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "collectContractReward":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_89__Fun check = ((ConditionProcessor_processCondition_89__Fun) (ConditionProcessor_processCondition_89__Fun.__hx_current ?? new ConditionProcessor_processCondition_89__Fun()) );
					ConditionProcessor_processCondition_89__Fun.__hx_current = ((ConditionProcessor_processCondition_89__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_89__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_89__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "collectHeroTomb":
				{
					// Passed as an untyped object, and its structure is left for the checker to
					// read.
					object tomb = ((object) (global::haxe.lang.Runtime.getField(condition, "collectHeroTomb", 780754548, true)) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_365__Fun(tomb)) ), callback);
					break;
				}
				
				
				case "collectResource":
				{
					string id1 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "collectResource", 1722775704, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_242__Fun(id1)) ), callback);
					break;
				}
				
				
				case "completeMission":
				{
					// Converted to a string and paired with the processor, unlike finishMission,
					// which takes no argument and uses the shared cached checker.
					string id2 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "completeMission", 1602379923, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_380__Fun(id2, thisIter)) ), callback);
					break;
				}
				
				
				case "completeResearch":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_323__Fun check = ((ConditionProcessor_processCondition_323__Fun) (ConditionProcessor_processCondition_323__Fun.__hx_current ?? new ConditionProcessor_processCondition_323__Fun()) );
					ConditionProcessor_processCondition_323__Fun.__hx_current = ((ConditionProcessor_processCondition_323__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_323__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_323__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "controlCell":
				{
					// The cell id is converted to a string and captured along with the processor.
					string id3 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "controlCell", 116206495, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_225__Fun(id3, thisIter)) ), callback);
					break;
				}
				
				
				case "craftEquipment":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_350__Fun check = ((ConditionProcessor_processCondition_350__Fun) (ConditionProcessor_processCondition_350__Fun.__hx_current ?? new ConditionProcessor_processCondition_350__Fun()) );
					ConditionProcessor_processCondition_350__Fun.__hx_current = ((ConditionProcessor_processCondition_350__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_350__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_350__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "defendBase":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_327__Fun check = ((ConditionProcessor_processCondition_327__Fun) (ConditionProcessor_processCondition_327__Fun.__hx_current ?? new ConditionProcessor_processCondition_327__Fun()) );
					ConditionProcessor_processCondition_327__Fun.__hx_current = ((ConditionProcessor_processCondition_327__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_327__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_327__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "donateClanResource":
				{
					// Converted to a string like the other resource kinds before the new checker
					// captures it.
					string id4 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "donateClanResource", 997813971, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_98__Fun(id4)) ), callback);
					break;
				}
				
				
				case "finishClanWar":
				{
					// finishClanWar and finishTournament both pass their value through without
					// conversion.
					object what = ((object) (global::haxe.lang.Runtime.getField(condition, "finishClanWar", 851632863, true)) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_51__Fun(what)) ), callback);
					break;
				}
				
				
				case "finishMission":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_32__Fun check = ((ConditionProcessor_processCondition_32__Fun) (ConditionProcessor_processCondition_32__Fun.__hx_current ?? new ConditionProcessor_processCondition_32__Fun()) );
					ConditionProcessor_processCondition_32__Fun.__hx_current = ((ConditionProcessor_processCondition_32__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_32__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_32__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "finishTournament":
				{
					object what1 = ((object) (global::haxe.lang.Runtime.getField(condition, "finishTournament", 1935550492, true)) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_34__Fun(what1)) ), callback);
					break;
				}
				
				
				case "fuseHero":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_346__Fun check = ((ConditionProcessor_processCondition_346__Fun) (ConditionProcessor_processCondition_346__Fun.__hx_current ?? new ConditionProcessor_processCondition_346__Fun()) );
					ConditionProcessor_processCondition_346__Fun.__hx_current = ((ConditionProcessor_processCondition_346__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_346__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_346__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "gainHeroBoostConsumables":
				{
					// The level value is converted to a string before it is captured.
					string level = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "gainHeroBoostConsumables", 471995974, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_65__Fun(level)) ), callback);
					break;
				}
				
				
				case "gainRating":
				{
					// gainRating takes no argument, whereas gainReputation below captures a
					// string.
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_269__Fun check = ((ConditionProcessor_processCondition_269__Fun) (ConditionProcessor_processCondition_269__Fun.__hx_current ?? new ConditionProcessor_processCondition_269__Fun()) );
					ConditionProcessor_processCondition_269__Fun.__hx_current = ((ConditionProcessor_processCondition_269__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_269__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_269__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "gainReputation":
				{
					// Converted to a string, the same way as gainHeroBoostConsumables.
					string level1 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "gainReputation", 2038241688, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_76__Fun(level1)) ), callback);
					break;
				}
				
				
				case "getHeroParts":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_335__Fun check = ((ConditionProcessor_processCondition_335__Fun) (ConditionProcessor_processCondition_335__Fun.__hx_current ?? new ConditionProcessor_processCondition_335__Fun()) );
					ConditionProcessor_processCondition_335__Fun.__hx_current = ((ConditionProcessor_processCondition_335__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_335__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_335__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "getHeroes":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_331__Fun check = ((ConditionProcessor_processCondition_331__Fun) (ConditionProcessor_processCondition_331__Fun.__hx_current ?? new ConditionProcessor_processCondition_331__Fun()) );
					ConditionProcessor_processCondition_331__Fun.__hx_current = ((ConditionProcessor_processCondition_331__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_331__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_331__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "haveRating":
				{
					// haveRating also uses the single cached checker, so every processor that
					// handles it shares one instance.
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_278__Fun check = ((ConditionProcessor_processCondition_278__Fun) (ConditionProcessor_processCondition_278__Fun.__hx_current ?? new ConditionProcessor_processCondition_278__Fun()) );
					ConditionProcessor_processCondition_278__Fun.__hx_current = ((ConditionProcessor_processCondition_278__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_278__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_278__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "joinClan":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_107__Fun check = ((ConditionProcessor_processCondition_107__Fun) (ConditionProcessor_processCondition_107__Fun.__hx_current ?? new ConditionProcessor_processCondition_107__Fun()) );
					ConditionProcessor_processCondition_107__Fun.__hx_current = ((ConditionProcessor_processCondition_107__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_107__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_107__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "openCell":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_86__Fun check = ((ConditionProcessor_processCondition_86__Fun) (ConditionProcessor_processCondition_86__Fun.__hx_current ?? new ConditionProcessor_processCondition_86__Fun()) );
					ConditionProcessor_processCondition_86__Fun.__hx_current = ((ConditionProcessor_processCondition_86__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_86__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_86__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "openChest":
				{
					ConditionProcessor owner = ((global::evtedor.modules.ConditionProcessor) (this) );
					ConditionProcessor_processCondition_287__Fun check = ((ConditionProcessor_processCondition_287__Fun) (ConditionProcessor_processCondition_287__Fun.__hx_current ?? new ConditionProcessor_processCondition_287__Fun()) );
					ConditionProcessor_processCondition_287__Fun.__hx_current = ((ConditionProcessor_processCondition_287__Fun) (check) );
					owner.iterEvents(((global::haxe.lang.Function) (((ConditionProcessor_processCondition_287__Fun) (global::evtedor.modules.ConditionProcessor_processCondition_287__Fun.__hx_current) )) ), callback);
					break;
				}
				
				
				case "spendResource":
				{
					// The resource id is converted to a string before the checker captures it.
					string id5 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "spendResource", 1670858316, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_260__Fun(id5)) ), callback);
					break;
				}
				
				
				case "upgradeMapItemTo":
				{
					// The target id is converted to a string and captured with the processor.
					string id6 = ((string) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(condition, "upgradeMapItemTo", 1175768302, true))) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_291__Fun(id6, thisIter)) ), callback);
					break;
				}
				
				
				case "winBattle":
				{
					// Passed through as an untyped object, as with the clan war and tournament
					// kinds.
					object critter = ((object) (global::haxe.lang.Runtime.getField(condition, "winBattle", 1821564532, true)) );
					this.iterEvents(((global::haxe.lang.Function) (new global::evtedor.modules.ConditionProcessor_processCondition_190__Fun(critter)) ), callback);
					break;
				}
				
				
				default:
				{
					// Any first field name not listed above, including a misspelled kind, throws
					// here before any event is examined.
					throw global::haxe.lang.HaxeException.wrap("invalid choice");
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic writes: each hash case replaces one of the three dependencies, and any other
		/// name goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			switch (hash)
			{
				case 1147190980:
				{
					this.commandEvents = ((global::evtedor.CommandEvents) (value) );
					return value;
				}
				
				
				case 1114002190:
				{
					this.defs = ((global::evtedor.core.DefStorage) (value) );
					return value;
				}
				
				
				case 1151917883:
				{
					this.storage = ((global::evtedor.core.DataStorage) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic reads return the dependency fields directly and a bound Closure for
		/// processCondition and iterEvents.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1147190980:
				{
					return this.commandEvents;
				}
				
				
				case 1114002190:
				{
					return this.defs;
				}
				
				
				case 1151917883:
				{
					return this.storage;
				}
				
				
				case 866246956:
				{
					return new global::haxe.lang.Closure(this, "processCondition", 866246956);
				}
				
				
				case 1415801425:
				{
					return new global::haxe.lang.Closure(this, "iterEvents", 1415801425);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic calls cast the arguments to a condition object and Function values; both methods
		/// return nothing, so these cases end at the null return below.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 866246956:
				{
					this.processCondition(((object) (dynargs[0]) ), ((global::haxe.lang.Function) (dynargs[1]) ));
					break;
				}
				
				
				case 1415801425:
				{
					this.iterEvents(((global::haxe.lang.Function) (dynargs[0]) ), ((global::haxe.lang.Function) (dynargs[1]) ));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Lists the three instance fields before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr)
		{
			baseArr.push("commandEvents");
			baseArr.push("defs");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
		
	}
}
