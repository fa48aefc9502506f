using System;
namespace evtedor.battle._UnitStats{
	public class HeroType : global::haxe.lang.Enum {
		protected HeroType(int index) : base(index) {
		}
		
		
		public static readonly global::evtedor.battle._UnitStats.HeroType Attacker = new global::evtedor.battle._UnitStats.HeroType_Attacker();
		
		/// <summary>
		/// The order matches the indices passed to the base: Attacker is 0 and Defender is 1.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"Attacker", "Defender"};
		
		public static   global::evtedor.battle._UnitStats.HeroType Defender(int posX, int posY) {
			unchecked {
				return new global::evtedor.battle._UnitStats.HeroType_Defender(posX, posY);
			}
		}
		
		
	}
	
	public sealed class HeroType_Attacker : global::evtedor.battle._UnitStats.HeroType {
		public HeroType_Attacker() : base(0) {
		}
		
		
		public override string getTag() { return "Attacker"; }
		
	}
	
	public sealed class HeroType_Defender : global::evtedor.battle._UnitStats.HeroType {
		public HeroType_Defender(int posX, int posY) : base(1) {
			unchecked {
				this.posX = posX;
				this.posY = posY;
			}
		}
		
		
		public readonly int posX;
		
		public readonly int posY;
		
		public override global::haxe.root.Array<object> getParams() { return new global::haxe.root.Array<object>(new object[]{this.posX, this.posY}); }
		public override string getTag() { return "Defender"; }
		/// <summary>
		/// Hashes index 1 together with both coordinates, so Defenders that are equal under Equals
		/// get the same hash.
		/// </summary>
		public override   int GetHashCode() {
			unchecked {
				return haxe.lang.Enum.paramsGetHashCode(1, new object[]{this.posX, this.posY});
			}
		}
		
		
		/// <summary>
		/// Defender(3, 4) equals another Defender(3, 4) but not Defender(4, 3). A null or an
		/// Attacker fails the as-cast and gives false.
		/// </summary>
		public override   bool Equals(object other) {
			unchecked {
				if (object.ReferenceEquals(this, other)) {
					return true;
				}
				
				global::evtedor.battle._UnitStats.HeroType_Defender typedOther = other as global::evtedor.battle._UnitStats.HeroType_Defender;
				if (( typedOther == default(global::evtedor.battle._UnitStats.HeroType_Defender) )) {
					return false;
				}
				
				if (( ! (global::haxe.root.Type.enumEq(((object) (this.posX) ), ((object) (typedOther.posX) ))) )) {
					return false;
				}
				
				if (( ! (global::haxe.root.Type.enumEq(((object) (this.posY) ), ((object) (typedOther.posY) ))) )) {
					return false;
				}
				
				return true;
			}
		}
		
		
		public override   string toString() {
			unchecked {
				return haxe.lang.Enum.paramsToString("Defender", new object[]{this.posX, this.posY});
			}
		}
		
		
	}
	
}
