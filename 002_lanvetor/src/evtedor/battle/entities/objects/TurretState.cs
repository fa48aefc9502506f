/*
 * An enumeration of the turret's four states as singleton subclasses whose indexes 0 to 3 drive
 * the switch in Turret.update. Because there is only one instance per case, Turret compares states
 * by reference. Each subclass passes its index to the base and reports its name as a tag.
 */
namespace evtedor.battle.entities.objects {
	using System;
	public class TurretState : global::haxe.lang.Enum {
		protected TurretState(int index) : base(index) {
		}
		
		
		public static readonly global::evtedor.battle.entities.objects.TurretState INACTIVE = new global::evtedor.battle.entities.objects.TurretState_INACTIVE();
		
		public static readonly global::evtedor.battle.entities.objects.TurretState IDLE = new global::evtedor.battle.entities.objects.TurretState_IDLE();
		
		public static readonly global::evtedor.battle.entities.objects.TurretState ATTACK = new global::evtedor.battle.entities.objects.TurretState_ATTACK();
		
		public static readonly global::evtedor.battle.entities.objects.TurretState ATTACK_WAIT = new global::evtedor.battle.entities.objects.TurretState_ATTACK_WAIT();
		
		
		/// <summary>
		/// Case names in index order, matching the integers passed by each subclass.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"INACTIVE", "IDLE", "ATTACK", "ATTACK_WAIT"};
		
	}
}


namespace evtedor.battle.entities.objects {
	using System;
	public sealed class TurretState_INACTIVE : global::evtedor.battle.entities.objects.TurretState {
		public TurretState_INACTIVE() : base(0) {
		}
		
		
		public override string getTag() {
			return "INACTIVE";
		}
		
		
	}
}


namespace evtedor.battle.entities.objects {
	using System;
	public sealed class TurretState_IDLE : global::evtedor.battle.entities.objects.TurretState {
		public TurretState_IDLE() : base(1) {
		}
		
		
		public override string getTag() {
			return "IDLE";
		}
		
		
	}
}


namespace evtedor.battle.entities.objects {
	using System;
	public sealed class TurretState_ATTACK : global::evtedor.battle.entities.objects.TurretState {
		public TurretState_ATTACK() : base(2) {
		}
		
		
		public override string getTag() {
			return "ATTACK";
		}
		
		
	}
}


namespace evtedor.battle.entities.objects {
	using System;
	public sealed class TurretState_ATTACK_WAIT : global::evtedor.battle.entities.objects.TurretState {
		public TurretState_ATTACK_WAIT() : base(3) {
		}
		
		
		public override string getTag() {
			return "ATTACK_WAIT";
		}
		
		
	}
}
