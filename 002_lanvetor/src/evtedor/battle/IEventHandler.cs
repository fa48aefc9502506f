/*
 * Declares the callbacks the battle simulation reports through: events for objects keyed by objId,
 * events for units keyed by unitId, and actions, effects and the end of the battle. Every method
 * returns void, so an implementer only receives events and hands nothing back to the simulation.
 */
using System;

namespace evtedor.battle {
	/// <summary>
	/// Receives what happens in the battle simulation, for the client to show it. Positions are in
	/// map tiles; times and delays in milliseconds of battle time.
	/// </summary>
	public interface IEventHandler {
		void ObjectCreate(string def, int objId, int level, string stateId, global::evtedor.battle.Vec2f pos);
		
		void ObjectDestroy(int objId);
		
		void ObjectTarget(int objId, int unitId);
		
		void ObjectFireStart(int objId);
		
		void ObjectFireEnd(int objId);
		
		/// <summary>
		/// ShotOn names a target id and ShotAt a map position; both carry hitDelay, and the unit
		/// versions below follow the same split.
		/// </summary>
		void ObjectShotOn(int objId, int unitId, int hitDelay);
		
		void ObjectShotAt(int objId, global::evtedor.battle.Vec2f pos, int hitDelay);
		
		void ObjectMiss(int objId, global::evtedor.battle.Vec2f pos);
		
		void ObjectHealthChange(int objId, double health);
		
		void ObjectEnterEffectState(int objId, global::evtedor.battle.EffectState state);
		
		void ObjectLeaveEffectState(int objId, global::evtedor.battle.EffectState state);
		
		void UnitCreate(string defId, int unitId, global::evtedor.battle.Vec2f pos, int extSquadId);
		
		void UnitDestroy(int unitId);
		
		void UnitRetreat(int unitId);
		
		/// <summary>
		/// One call carries both ends of the move and the battle time at each end.
		/// </summary>
		void UnitMove(int unitId, global::evtedor.battle.Vec2f start, int startAt, global::evtedor.battle.Vec2f end, int endAt);
		
		void UnitStop(int unitId, global::evtedor.battle.Vec2f at);
		
		void UnitTargetUnit(int unitId, int targetId);
		
		void UnitTargetObject(int unitId, int targetId);
		
		void UnitCancelTarget(int unitId);
		
		void UnitAttack(int unitId);
		
		void UnitFireStart(int objId);
		
		void UnitFireEnd(int unitId);
		
		/// <summary>
		/// crit is the only extra flag any shot event carries.
		/// </summary>
		void UnitShotOn(int unitId, int targetId, int hitDelay, bool crit);
		
		void UnitShotAt(int unitId, global::evtedor.battle.Vec2f pos, int hitDelay);
		
		void UnitMiss(int unitId, global::evtedor.battle.Vec2f pos);
		
		void UnitReflectDamage(int unitId);
		
		void UnitEvade(int unitId);
		
		void UnitSplash(int unitId);
		
		void UnitHealthChange(int unitId, double health);
		
		void UnitMoveSpeedup(int unitId, double coef);
		
		void UnitAttackSpeedup(int unitId, double coef);
		
		/// <summary>
		/// healedUnits and healedMapItems come as untyped Haxe arrays, so the handler must cast
		/// their elements itself.
		/// </summary>
		void UnitResurrect(int unitId, global::haxe.root.Array healedUnits, global::haxe.root.Array healedMapItems);
		
		void UnitEnterEffectState(int unitId, global::evtedor.battle.EffectState state);
		
		void UnitLeaveEffectState(int unitId, global::evtedor.battle.EffectState state);
		
		void DoAction(string actionName, global::evtedor.battle.Vec2f pos, int arg, int cdEnd);
		
		/// <summary>
		/// StartFX passes the Action object itself along with an int id and untyped args; StopFX
		/// gets only an int id.
		/// </summary>
		void StartFX(string actionName, int id, global::evtedor.battle.actions.Action battleAction, global::evtedor.battle.Vec2f pos, global::haxe.root.Array args);
		
		void StopFX(int id);
		
		void BattleEnd();
		
	}
}
