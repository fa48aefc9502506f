/*
 * A tower definition that adds an integer spread. It builds its levels as TowerLevelDef objects
 * through ChildClassFactory rather than by direct construction.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.defData {
	public class MachineGunDef : lanvetor.evtedor.defData.TowerDef {
		public MachineGunDef(object value) : base(value) {
			// This is assigned only after the base constructor returns, so any code reached during
			// base construction sees _spread as 0.
			_spread = ((int) (Runtime.getField_f(value, "spread", 1133691507, true)) );
		}
		
		public int spread {
			get { return _get_spread(); }
		}
		
		protected override lanvetor.evtedor.defData.MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levelsArray = ((global::haxe.root.Array) (value) );
			int levelCount = levelsArray.length;
			lanvetor.evtedor.defData.TowerLevelDef[] levelDefs = new lanvetor.evtedor.defData.TowerLevelDef[levelCount];
			while (levelCount-- > 0) {
				// The cast throws InvalidCastException if the factory's result is not a
				// TowerLevelDef.
				levelDefs[levelCount] = ((lanvetor.evtedor.defData.TowerLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.TowerLevelDef", levelsArray.__get(levelCount))) );
			}
			return levelDefs;
		}
		
		protected int _spread;
		
		protected int _get_spread() {
			return this._spread;
		}
		
	}
}
