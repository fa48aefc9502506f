/*
 * A callback that does nothing, used by miss when no event handler exists; one instance is cached
 * in __hx_current and shared.
 */
namespace evtedor.battle.entities.objects {
	public class Turret_miss_416__Fun : global::haxe.lang.Function {
		public Turret_miss_416__Fun() : base(0, 0) {
		}
		
		
		public static global::evtedor.battle.entities.objects.Turret_miss_416__Fun __hx_current;
		
		public override object __hx_invoke0_o() {
			unchecked {
				return default(object);
			}
		}
		
		
	}
}
