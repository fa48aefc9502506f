using System;

namespace evtedor.modules {
	/// <summary>
	/// Called with a skill id and a slot level (-1 for the hero's own and rare skill). For every
	/// "safeboxIncrease" effect of the skill it adds the safe box protection raised by the
	/// effect's multiplier into totalGuardAmount under the effect's resource.
	/// </summary>
	public class MapModule_applyPlundering_419__Fun : global::haxe.lang.Function {
		public MapModule_applyPlundering_419__Fun(object totalGuardAmount, double[] safeBoxProtection, object hero, global::evtedor.modules.MapModule _gthis) : base(2, 0) {
			this.totalGuardAmount = totalGuardAmount;
			this.safeBoxProtection = safeBoxProtection;
			this.hero = hero;
			this._gthis = _gthis;
		}
		
		
		public object totalGuardAmount;
		
		public double[] safeBoxProtection;
		
		public object hero;
		
		public global::evtedor.modules.MapModule _gthis;
		
		public override object __hx_invoke2_o(double __fn_float1, object __fn_dyn1, double __fn_float2, object __fn_dyn2) {
			int slotLevel = ( (( __fn_dyn2 == global::haxe.lang.Runtime.undefined )) ? (((int) (__fn_float2) )) : (global::haxe.lang.Runtime.toInt(__fn_dyn2)) );
			string skillId = ( (( __fn_dyn1 == global::haxe.lang.Runtime.undefined )) ? (global::haxe.lang.Runtime.toString(__fn_float1)) : (global::haxe.lang.Runtime.toString(__fn_dyn1)) );
			global::haxe.root.Array effects = ((global::haxe.root.Array) (this._gthis.context.defs._get(new global::haxe.root.Array(new object[]{"heroSkills", skillId, "effects"}))) );
			if (effects == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:420: characters 30-82)");
			}
			
			for (int index = 0; index < effects.length; index++) {
				object effect = effects.__get(index);
				if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(effect).__get(0)) != "safeboxIncrease" )) {
					continue;
				}
				
				object increase = global::haxe.lang.Runtime.getField(effect, "safeboxIncrease", 741397696, true);
				// As for the other skill bonuses, -1 reads the fusion table and a slot level reads
				// the slot table; past the end of a table its last entry is used.
				global::haxe.root.Array table = ((global::haxe.root.Array) (( slotLevel == -1 ) ? global::haxe.lang.Runtime.getField(increase, "fuseMultiplier", 1251020418, true) : global::haxe.lang.Runtime.getField(increase, "slotLevelMultipliers", 815327436, true)) );
				int row = ( slotLevel == -1 ) ? ((int) (global::haxe.lang.Runtime.getField_f(this.hero, "fusionCounter", 245947224, true)) ) : slotLevel;
				double multiplier = global::haxe.lang.Runtime.toDouble(table.__get(( row >= table.length ) ? ( table.length - 1 ) : row));
				string resource = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(increase, "resourceId", 1091300425, true));
				double guard = ( global::haxe.root.Reflect.hasField(this.totalGuardAmount, resource) ) ? global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(this.totalGuardAmount, resource)) : 0.0;
				global::haxe.root.Reflect.setField(this.totalGuardAmount, resource, guard + this.safeBoxProtection[0] * multiplier);
			}
			
			return null;
		}
		
		
	}
}
