using System;

namespace evtedor.modules {
	/// <summary>
	/// Check of one recorded event for a quest condition. Each hero skill added counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_361__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_361__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_361__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_AddHeroSkill ev = e as global::evtedor.Event_AddHeroSkill;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A hero boost counts the levels it gives.
	/// </summary>
	public class ConditionProcessor_processCondition_116__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_116__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_116__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_BoostHero ev = e as global::evtedor.Event_BoostHero;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(ev.numLevels);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A build counts when its map item is one of the listed ones.
	/// </summary>
	public class ConditionProcessor_processCondition_314__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_314__Fun(global::haxe.root.Array items) : base(1, 0) {
			this.items = items;
		}
		
		
		public global::haxe.root.Array items;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_BuildMapItem ev = e as global::evtedor.Event_BuildMapItem;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (this.items.indexOf(ev.defId, null) >= 0) {
				return global::evtedor.modules.ConditionResult.Delta(1);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A capture counts when it meets every field the condition sets: the cell id, whether the cell is a
	/// player base, the cell type, that no hero died, and that a squad of the given unit took part.
	/// </summary>
	public class ConditionProcessor_processCondition_125__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_125__Fun(object cellId, global::evtedor.modules.ConditionProcessor thisIter) : base(1, 0) {
			this.cellId = cellId;
			this.thisIter = thisIter;
		}
		
		
		public object cellId;
		
		public global::evtedor.modules.ConditionProcessor thisIter;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_CaptureCell ev = e as global::evtedor.Event_CaptureCell;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			string id = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.cellId, "id", 23515, true));
			if (id != null && id != ev.cellId) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object player = global::haxe.lang.Runtime.getField(this.cellId, "player", 934865761, true);
			if (player != null && global::haxe.lang.Runtime.toBool(player) != ev.player) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.cellId, "type", 1292432058, true));
			if (type != null && type != global::haxe.lang.Runtime.toString(this.thisIter.defs._get(new global::haxe.root.Array(new object[]{"globalMap", "cells", ev.cellId, "type"})))) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(this.cellId, "noHeroLoss", 1166956638, true)) && global::evtedor.modules.ConditionProcessor_processCondition_190__Fun.heroLost(ev.result)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			string unitDefId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(this.cellId, "useUnitDefId", 1168158357, true));
			if (unitDefId != null) {
				// The squads of the result are the player's squads by id; one of them that was
				// deployed must hold units of this kind.
				bool used = false;
				object squads = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(this.thisIter.storage.data, "self", 1280347020, true), "squads", 1492251769, true);
				object it = ev.result.squads.keys();
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(it, "hasNext", 407283053, null))) {
					int key = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(it, "next", 1224901875, null));
					object squad = ( squads != null ) ? global::haxe.root.Reflect.field(squads, global::haxe.root.Std.@string(key)) : null;
					object units = ( squad != null ) ? global::haxe.lang.Runtime.getField(squad, "units", 652700015, true) : null;
					if (ev.result.squads.@get(key).deployed && units != null && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(units, "defId", 1461859584, true)) == unitDefId) {
						used = true;
						break;
					}
					
				}
				
				if (!used) {
					return global::evtedor.modules.ConditionResult.None;
				}
				
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Resources of this kind won in battle count by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_251__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_251__Fun(string id) : base(1, 0) {
			this.id = id;
		}
		
		
		public string id;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_GainResource ev = e as global::evtedor.Event_GainResource;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.name == this.id && ev.source is global::evtedor.ResourceChangeReason_BattleVictory) {
				return global::evtedor.modules.ConditionResult.Delta(ev.amount);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each obstacle cleared counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_310__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_310__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_310__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_ClearObstacle ev = e as global::evtedor.Event_ClearObstacle;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each contract reward collected counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_89__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_89__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_89__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			if (!(e is global::evtedor.Event_CollectContractReward)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A collected tomb counts when the condition sets no fuse or the same fuse.
	/// </summary>
	public class ConditionProcessor_processCondition_365__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_365__Fun(object tomb) : base(1, 0) {
			this.tomb = tomb;
		}
		
		
		public object tomb;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_CollectHeroTomb ev = e as global::evtedor.Event_CollectHeroTomb;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object fuse = global::haxe.lang.Runtime.getField(this.tomb, "fuse", 1136979873, true);
			if (fuse == null || global::haxe.lang.Runtime.toInt(fuse) == ev.fuse) {
				return global::evtedor.modules.ConditionResult.Delta(1);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Resources of this kind collected from production count by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_242__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_242__Fun(string id1) : base(1, 0) {
			this.id1 = id1;
		}
		
		
		public string id1;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_GainResource ev = e as global::evtedor.Event_GainResource;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.name == this.id1 && ev.source is global::evtedor.ResourceChangeReason_Production) {
				return global::evtedor.modules.ConditionResult.Delta(ev.amount);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Completing the mission queue with this id counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_380__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_380__Fun(string id2, global::evtedor.modules.ConditionProcessor thisIter) : base(1, 0) {
			this.id2 = id2;
			this.thisIter = thisIter;
		}
		
		
		public string id2;
		
		public global::evtedor.modules.ConditionProcessor thisIter;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_CompleteMission ev = e as global::evtedor.Event_CompleteMission;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.queueDefId == this.id2) {
				return global::evtedor.modules.ConditionResult.Delta(1);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each research completed counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_323__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_323__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_323__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			if (!(e is global::evtedor.Event_ResearchComplete)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Any open, capture or loss of this cell sets the progress to 1 while the cell is among the
	/// player's open cells, and to 0 otherwise.
	/// </summary>
	public class ConditionProcessor_processCondition_225__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_225__Fun(string id3, global::evtedor.modules.ConditionProcessor thisIter) : base(1, 0) {
			this.id3 = id3;
			this.thisIter = thisIter;
		}
		
		
		public string id3;
		
		public global::evtedor.modules.ConditionProcessor thisIter;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			string cellId = null;
			if (e is global::evtedor.Event_CaptureCell) {
				cellId = ((global::evtedor.Event_CaptureCell) (e) ).cellId;
			}
			else if (e is global::evtedor.Event_LoseCell) {
				cellId = ((global::evtedor.Event_LoseCell) (e) ).cellId;
			}
			else if (e is global::evtedor.Event_OpenCell) {
				cellId = ((global::evtedor.Event_OpenCell) (e) ).cellId;
			}
			
			if (cellId != this.id3) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object self = global::haxe.lang.Runtime.getField(this.thisIter.storage.data, "self", 1280347020, true);
			object globalMap = ( self != null ) ? global::haxe.lang.Runtime.getField(self, "globalMap", 1487753465, true) : null;
			object openCells = ( globalMap != null ) ? global::haxe.lang.Runtime.getField(globalMap, "openCells", 921025639, true) : null;
			return global::evtedor.modules.ConditionResult.Absolute(( openCells != null && global::haxe.root.Reflect.field(openCells, this.id3) != null ) ? 1 : 0);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Crafted equipment counts by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_350__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_350__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_350__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_CraftEquipment ev = e as global::evtedor.Event_CraftEquipment;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(ev.amount);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each defended base counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_327__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_327__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_327__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			if (!(e is global::evtedor.Event_DefendBase)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Donations of this resource count by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_98__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_98__Fun(string id4) : base(1, 0) {
			this.id4 = id4;
		}
		
		
		public string id4;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_DonateClanResource ev = e as global::evtedor.Event_DonateClanResource;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.type == this.id4) {
				return global::evtedor.modules.ConditionResult.Delta(ev.amount);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A finished clan war counts when the condition sets no outcome or the same one.
	/// </summary>
	public class ConditionProcessor_processCondition_51__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_51__Fun(object what) : base(1, 0) {
			this.what = what;
		}
		
		
		public object what;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_FinishClanWar ev = e as global::evtedor.Event_FinishClanWar;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object victory = global::haxe.lang.Runtime.getField(this.what, "victory", 1946840018, true);
			if (victory == null || global::haxe.lang.Runtime.toBool(victory) == ev.victory) {
				return global::evtedor.modules.ConditionResult.Delta(1);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each finished mission counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_32__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_32__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_32__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			if (!(e is global::evtedor.Event_FinishMission)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A finished tournament counts when the condition sets no straight top-league win or the same.
	/// </summary>
	public class ConditionProcessor_processCondition_34__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_34__Fun(object what1) : base(1, 0) {
			this.what1 = what1;
		}
		
		
		public object what1;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_FinishTournament ev = e as global::evtedor.Event_FinishTournament;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object straight = global::haxe.lang.Runtime.getField(this.what1, "winTopLeagueStraight", 1545233794, true);
			if (straight == null || global::haxe.lang.Runtime.toBool(straight) == ev.winTopLeagueStraight) {
				return global::evtedor.modules.ConditionResult.Delta(1);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each hero fusion counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_346__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_346__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_346__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_FuseHero ev = e as global::evtedor.Event_FuseHero;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Hero boost consumables of this kind count by number.
	/// </summary>
	public class ConditionProcessor_processCondition_65__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_65__Fun(string level) : base(1, 0) {
			this.level = level;
		}
		
		
		public string level;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_GainHeroBoostConsumables ev = e as global::evtedor.Event_GainHeroBoostConsumables;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.type == this.level) {
				return global::evtedor.modules.ConditionResult.Delta(ev.count);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Rating gained counts by the gain; losses do not count.
	/// </summary>
	public class ConditionProcessor_processCondition_269__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_269__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_269__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_ChangeRating ev = e as global::evtedor.Event_ChangeRating;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.delta > 0) {
				return global::evtedor.modules.ConditionResult.Delta(ev.delta);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Reputation of this kind counts by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_76__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_76__Fun(string level1) : base(1, 0) {
			this.level1 = level1;
		}
		
		
		public string level1;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_GainReputation ev = e as global::evtedor.Event_GainReputation;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.type == this.level1) {
				return global::evtedor.modules.ConditionResult.Delta(ev.amount);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Hero parts count by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_335__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_335__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_335__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_AddHeroParts ev = e as global::evtedor.Event_AddHeroParts;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(ev.amount);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each hero got counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_331__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_331__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_331__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_AddHero ev = e as global::evtedor.Event_AddHero;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. The progress is the rating after each change.
	/// </summary>
	public class ConditionProcessor_processCondition_278__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_278__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_278__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_ChangeRating ev = e as global::evtedor.Event_ChangeRating;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Absolute(ev.newValue);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Joining a clan counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_107__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_107__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_107__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			if (!(e is global::evtedor.Event_JoinClan)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each cell opened counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_86__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_86__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_86__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_OpenCell ev = e as global::evtedor.Event_OpenCell;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Each chest opened counts one.
	/// </summary>
	public class ConditionProcessor_processCondition_287__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_287__Fun() : base(1, 0) {
		}
		
		
		public static ConditionProcessor_processCondition_287__Fun __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_OpenChest ev = e as global::evtedor.Event_OpenChest;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Spending of this resource counts by amount.
	/// </summary>
	public class ConditionProcessor_processCondition_260__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_260__Fun(string id5) : base(1, 0) {
			this.id5 = id5;
		}
		
		
		public string id5;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_SpendResource ev = e as global::evtedor.Event_SpendResource;
			if (ev == null) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (ev.name == this.id5) {
				return global::evtedor.modules.ConditionResult.Delta(ev.amount);
			}
			
			return global::evtedor.modules.ConditionResult.None;
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. Building or upgrading a map item of this kind sets the progress to the highest level such an
	/// item has on the map.
	/// </summary>
	public class ConditionProcessor_processCondition_291__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_291__Fun(string id6, global::evtedor.modules.ConditionProcessor thisIter) : base(1, 0) {
			this.id6 = id6;
			this.thisIter = thisIter;
		}
		
		
		public string id6;
		
		public global::evtedor.modules.ConditionProcessor thisIter;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			string defId = null;
			if (e is global::evtedor.Event_UpgradeMapItem) {
				defId = ((global::evtedor.Event_UpgradeMapItem) (e) ).defId;
			}
			else if (e is global::evtedor.Event_BuildMapItem) {
				defId = ((global::evtedor.Event_BuildMapItem) (e) ).defId;
			}
			
			if (defId != this.id6) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			int level = 0;
			object map = global::haxe.lang.Runtime.getField(this.thisIter.storage.data, "map", 5442204, true);
			object items = ( map != null ) ? global::haxe.lang.Runtime.getField(map, "items", 1108126720, true) : null;
			if (items != null) {
				global::haxe.root.Array keys = global::haxe.root.Reflect.fields(items);
				for (int i = 0; i < keys.length; i++) {
					object item = global::haxe.root.Reflect.field(items, global::haxe.lang.Runtime.toString(keys.__get(i)));
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(item, "defId", 1461859584, true)) == this.id6) {
						level = global::System.Math.Max(level, ((int) (global::haxe.lang.Runtime.getField_f(item, "level", 1919096196, true)) ));
					}
					
				}
				
			}
			
			return global::evtedor.modules.ConditionResult.Absolute(level);
		}
		
	}
	
	
	/// <summary>
	/// Check of one recorded event for a quest condition. A won battle counts when it meets every field the condition sets: whether the enemy was a
	/// player, at least the given level, and no unit or hero lost.
	/// </summary>
	public class ConditionProcessor_processCondition_190__Fun : global::haxe.lang.Function {
		public ConditionProcessor_processCondition_190__Fun(object critter) : base(1, 0) {
			this.critter = critter;
		}
		
		
		public object critter;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			global::evtedor.Event e = ((global::evtedor.Event) (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : __fn_dyn1) );
			global::evtedor.Event_BattleEnd ev = e as global::evtedor.Event_BattleEnd;
			if (ev == null || !ev.result.victory) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object player = global::haxe.lang.Runtime.getField(this.critter, "player", 934865761, true);
			if (player != null && global::haxe.lang.Runtime.toBool(player) != ev.player) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			object level = global::haxe.lang.Runtime.getField(this.critter, "level", 1919096196, true);
			if (level != null && ev.level < global::haxe.lang.Runtime.toInt(level)) {
				return global::evtedor.modules.ConditionResult.None;
			}
			
			if (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(this.critter, "noLoss", 390916804, true))) {
				object it = ev.result.squads.keys();
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(it, "hasNext", 407283053, null))) {
					global::evtedor.battle.SquadResult squad = ev.result.squads.@get(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(it, "next", 1224901875, null)));
					if (squad.losses != null && squad.losses.units > 0) {
						return global::evtedor.modules.ConditionResult.None;
					}
					
				}
				
				if (heroLost(ev.result)) {
					return global::evtedor.modules.ConditionResult.None;
				}
				
			}
			
			return global::evtedor.modules.ConditionResult.Delta(1);
		}
		
		
		/// <summary>
		/// True when a hero of any squad of the result died in the battle.
		/// </summary>
		public static bool heroLost(global::evtedor.battle.ProcessResult result) {
			object it = result.squads.keys();
			while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(it, "hasNext", 407283053, null))) {
				global::evtedor.battle.SquadResult squad = result.squads.@get(global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.callField(it, "next", 1224901875, null)));
				if (squad.losses != null && squad.losses.hero != null) {
					return true;
				}
				
			}
			
			return false;
		}
		
	}
}
