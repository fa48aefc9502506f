using System;
namespace evtedor.battle.skills{
	/// <summary>
	/// A skill effect that works on the buildings in a range, filtered by building def.
	/// </summary>
	public interface RangeSkill : global::haxe.lang.IHxObject {
		bool isApplicableBuildingDefId(string defId);
		
	}
}
