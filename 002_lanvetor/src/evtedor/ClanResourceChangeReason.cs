/*
 * Represents why a clan's resources changed, as a closed set of twelve cases, each a sealed
 * subclass carrying a fixed index. Cases without data are exposed as static instances. Donate and
 * the four MapItem cases are built by factory methods that wrap a user id or def id and create a
 * fresh object on each call. Those five cases override getParams, GetHashCode, Equals and
 * toString, so separately created values with the same case and string compare equal; the cases
 * without data override only getTag. The index each subclass passes to its base constructor must
 * match the position of its name in __hx_constructs.
 */
using haxe.root;

namespace evtedor {
	public class ClanResourceChangeReason : global::haxe.lang.Enum {
		
		/// <summary>
		/// Protected, so only the case subclasses supply an index, which is their position in
		/// __hx_constructs.
		/// </summary>
		protected    ClanResourceChangeReason(int index) : base(index) {
		}
		
		
		/// <summary>
		/// Each case without data is created once during static initialization, and every read of
		/// its field yields that same object.
		/// </summary>
		public static readonly   global::evtedor.ClanResourceChangeReason  FactoryCollect = new global::evtedor.ClanResourceChangeReason_FactoryCollect();
		
		public static readonly   global::evtedor.ClanResourceChangeReason  WarReward = new global::evtedor.ClanResourceChangeReason_WarReward();
		
		public static readonly   global::evtedor.ClanResourceChangeReason  ClanBaseCreate = new global::evtedor.ClanResourceChangeReason_ClanBaseCreate();
		
		public static readonly   global::evtedor.ClanResourceChangeReason  PerkResearchStart = new global::evtedor.ClanResourceChangeReason_PerkResearchStart();
		
		public static readonly   global::evtedor.ClanResourceChangeReason  PerkResearchFinish = new global::evtedor.ClanResourceChangeReason_PerkResearchFinish();
		
		public static readonly   global::evtedor.ClanResourceChangeReason  HeadHunterOpponentRerandom = new global::evtedor.ClanResourceChangeReason_HeadHunterOpponentRerandom();
		
		public static readonly   global::evtedor.ClanResourceChangeReason  HeadHuntingResultReward = new global::evtedor.ClanResourceChangeReason_HeadHuntingResultReward();
		
		/// <summary>
		/// Unlike the static fields, each call builds a new object. Two calls to Donate("u1") give
		/// distinct references that Equals treats as equal, because both the case and userId match.
		/// </summary>
		public static   global::evtedor.ClanResourceChangeReason  Donate(string userId){
			return new global::evtedor.ClanResourceChangeReason_Donate(userId);
		}
		
		
		public static   global::evtedor.ClanResourceChangeReason  MapItemBuildStart(string defId){
			return new global::evtedor.ClanResourceChangeReason_MapItemBuildStart(defId);
		}
		
		
		public static   global::evtedor.ClanResourceChangeReason  MapItemBuildFinish(string defId){
			return new global::evtedor.ClanResourceChangeReason_MapItemBuildFinish(defId);
		}
		
		
		public static   global::evtedor.ClanResourceChangeReason  MapItemUpgradeStart(string defId){
			return new global::evtedor.ClanResourceChangeReason_MapItemUpgradeStart(defId);
		}
		
		
		public static   global::evtedor.ClanResourceChangeReason  MapItemUpgradeFinish(string defId){
			return new global::evtedor.ClanResourceChangeReason_MapItemUpgradeFinish(defId);
		}
		
		
		/// <summary>
		/// Case names in index order: position 0 is "Donate", 1 "FactoryCollect", and so on up to
		/// 11, "HeadHuntingResultReward". This order differs from the order of the static members
		/// above. Reordering this array without changing the subclass constructor indexes would
		/// pair names with the wrong cases.
		/// </summary>
		protected new readonly static string[] __hx_constructs = new string[]{"Donate", "FactoryCollect", "WarReward", "ClanBaseCreate", "MapItemBuildStart", "MapItemBuildFinish", "MapItemUpgradeStart", "MapItemUpgradeFinish", "PerkResearchStart", "PerkResearchFinish", "HeadHunterOpponentRerandom", "HeadHuntingResultReward"};
		
	}
	
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_Donate : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 0 is the position of "Donate" in __hx_constructs.
		/// </summary>
		public    ClanResourceChangeReason_Donate(string userId) : base(((int) (0) )) {
			this.userId = userId;
		}
		
		
		/// <summary>
		/// Returns a new array on each call, so changing the returned array does not affect userId.
		/// </summary>
		public override   global::haxe.root.Array getParams(){
			return new global::haxe.root.Array<object>(new object[]{this.userId});
		}
		
		
		public override   string getTag(){
			return "Donate";
		}
		
		
		/// <summary>
		/// The hash combines case index 0 with userId, so Donate values that Equals finds equal
		/// also hash alike.
		/// </summary>
		public override   int GetHashCode(){
			return global::haxe.lang.Enum.paramsGetHashCode(((int) (0) ), new object[]{this.userId});
		}
		
		
		/// <summary>
		/// Same reference returns true at once. Otherwise the as cast yields null for null or for
		/// any other case, which returns false. Only a Donate whose userId passes Type.enumEq
		/// counts as equal.
		/// </summary>
		public override   bool Equals(object other){
			if (((object) (this) ) == ((object) (other) )) {
				return true;
			}
			
			global::evtedor.ClanResourceChangeReason_Donate a = other as global::evtedor.ClanResourceChangeReason_Donate;
			if (((global::evtedor.ClanResourceChangeReason_Donate) (a) ) == null) {
				return false;
			}
			
			if (!(global::haxe.root.Type.enumEq(this.userId, a.userId))) {
				return false;
			}
			
			return true;
		}
		
		
		public override   string toString(){
			return global::haxe.lang.Enum.paramsToString("Donate", new object[]{this.userId});
		}
		
		
		/// <summary>
		/// Readonly, so a Donate value's hash stays the same for its whole life, which keeps it
		/// usable as a dictionary key.
		/// </summary>
		public readonly   string userId;
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_FactoryCollect : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 1. With no parameters, this case overrides only getTag and inherits everything
		/// else from the base.
		/// </summary>
		public    ClanResourceChangeReason_FactoryCollect() : base(((int) (1) )) {
		}
		
		
		public override   string getTag(){
			return "FactoryCollect";
		}
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_WarReward : global::evtedor.ClanResourceChangeReason {
		
		public    ClanResourceChangeReason_WarReward() : base(((int) (2) )) {
		}
		
		
		public override   string getTag(){
			return "WarReward";
		}
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_ClanBaseCreate : global::evtedor.ClanResourceChangeReason {
		
		public    ClanResourceChangeReason_ClanBaseCreate() : base(((int) (3) )) {
		}
		
		
		public override   string getTag(){
			return "ClanBaseCreate";
		}
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_MapItemBuildStart : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Follows the Donate pattern at index 4, wrapping a def id. The four MapItem cases differ
		/// only in index and tag. For example, MapItemBuildStart("x") and MapItemBuildFinish("x")
		/// are unequal because the as cast in Equals rejects the other class.
		/// </summary>
		public    ClanResourceChangeReason_MapItemBuildStart(string defId) : base(((int) (4) )) {
			this.defId = defId;
		}
		
		
		public override   global::haxe.root.Array getParams(){
			return new global::haxe.root.Array<object>(new object[]{this.defId});
		}
		
		
		public override   string getTag(){
			return "MapItemBuildStart";
		}
		
		
		/// <summary>
		/// The literal 4 appears both here and in the constructor. Both must match the case's
		/// position in __hx_constructs.
		/// </summary>
		public override   int GetHashCode(){
			return global::haxe.lang.Enum.paramsGetHashCode(((int) (4) ), new object[]{this.defId});
		}
		
		
		public override   bool Equals(object other){
			if (((object) (this) ) == ((object) (other) )) {
				return true;
			}
			
			global::evtedor.ClanResourceChangeReason_MapItemBuildStart a = other as global::evtedor.ClanResourceChangeReason_MapItemBuildStart;
			if (((global::evtedor.ClanResourceChangeReason_MapItemBuildStart) (a) ) == null) {
				return false;
			}
			
			if (!(global::haxe.root.Type.enumEq(this.defId, a.defId))) {
				return false;
			}
			
			return true;
		}
		
		
		public override   string toString(){
			return global::haxe.lang.Enum.paramsToString("MapItemBuildStart", new object[]{this.defId});
		}
		
		
		public readonly   string defId;
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_MapItemBuildFinish : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 5, the "MapItemBuildFinish" slot in __hx_constructs.
		/// </summary>
		public    ClanResourceChangeReason_MapItemBuildFinish(string defId) : base(((int) (5) )) {
			this.defId = defId;
		}
		
		
		public override   global::haxe.root.Array getParams(){
			return new global::haxe.root.Array<object>(new object[]{this.defId});
		}
		
		
		public override   string getTag(){
			return "MapItemBuildFinish";
		}
		
		
		public override   int GetHashCode(){
			return global::haxe.lang.Enum.paramsGetHashCode(((int) (5) ), new object[]{this.defId});
		}
		
		
		public override   bool Equals(object other){
			if (((object) (this) ) == ((object) (other) )) {
				return true;
			}
			
			// A MapItemBuildStart with the same defId fails this cast and is therefore unequal.
			global::evtedor.ClanResourceChangeReason_MapItemBuildFinish a = other as global::evtedor.ClanResourceChangeReason_MapItemBuildFinish;
			if (((global::evtedor.ClanResourceChangeReason_MapItemBuildFinish) (a) ) == null) {
				return false;
			}
			
			if (!(global::haxe.root.Type.enumEq(this.defId, a.defId))) {
				return false;
			}
			
			return true;
		}
		
		
		public override   string toString(){
			return global::haxe.lang.Enum.paramsToString("MapItemBuildFinish", new object[]{this.defId});
		}
		
		
		public readonly   string defId;
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_MapItemUpgradeStart : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 6, the "MapItemUpgradeStart" slot.
		/// </summary>
		public    ClanResourceChangeReason_MapItemUpgradeStart(string defId) : base(((int) (6) )) {
			this.defId = defId;
		}
		
		
		public override   global::haxe.root.Array getParams(){
			return new global::haxe.root.Array<object>(new object[]{this.defId});
		}
		
		
		public override   string getTag(){
			return "MapItemUpgradeStart";
		}
		
		
		public override   int GetHashCode(){
			return global::haxe.lang.Enum.paramsGetHashCode(((int) (6) ), new object[]{this.defId});
		}
		
		
		public override   bool Equals(object other){
			if (((object) (this) ) == ((object) (other) )) {
				return true;
			}
			
			global::evtedor.ClanResourceChangeReason_MapItemUpgradeStart a = other as global::evtedor.ClanResourceChangeReason_MapItemUpgradeStart;
			if (((global::evtedor.ClanResourceChangeReason_MapItemUpgradeStart) (a) ) == null) {
				return false;
			}
			
			if (!(global::haxe.root.Type.enumEq(this.defId, a.defId))) {
				return false;
			}
			
			return true;
		}
		
		
		public override   string toString(){
			return global::haxe.lang.Enum.paramsToString("MapItemUpgradeStart", new object[]{this.defId});
		}
		
		
		public readonly   string defId;
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_MapItemUpgradeFinish : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 7, the "MapItemUpgradeFinish" slot.
		/// </summary>
		public    ClanResourceChangeReason_MapItemUpgradeFinish(string defId) : base(((int) (7) )) {
			this.defId = defId;
		}
		
		
		public override   global::haxe.root.Array getParams(){
			return new global::haxe.root.Array<object>(new object[]{this.defId});
		}
		
		
		public override   string getTag(){
			return "MapItemUpgradeFinish";
		}
		
		
		public override   int GetHashCode(){
			return global::haxe.lang.Enum.paramsGetHashCode(((int) (7) ), new object[]{this.defId});
		}
		
		
		public override   bool Equals(object other){
			if (((object) (this) ) == ((object) (other) )) {
				return true;
			}
			
			global::evtedor.ClanResourceChangeReason_MapItemUpgradeFinish a = other as global::evtedor.ClanResourceChangeReason_MapItemUpgradeFinish;
			if (((global::evtedor.ClanResourceChangeReason_MapItemUpgradeFinish) (a) ) == null) {
				return false;
			}
			
			// The def ids are compared with Type.enumEq, as in the other cases that carry data.
			if (!(global::haxe.root.Type.enumEq(this.defId, a.defId))) {
				return false;
			}
			
			return true;
		}
		
		
		public override   string toString(){
			return global::haxe.lang.Enum.paramsToString("MapItemUpgradeFinish", new object[]{this.defId});
		}
		
		
		public readonly   string defId;
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_PerkResearchStart : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 8. Like the other cases without data, it is normally reached through the static
		/// PerkResearchStart field.
		/// </summary>
		public    ClanResourceChangeReason_PerkResearchStart() : base(((int) (8) )) {
		}
		
		
		public override   string getTag(){
			return "PerkResearchStart";
		}
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_PerkResearchFinish : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 9, the "PerkResearchFinish" slot.
		/// </summary>
		public    ClanResourceChangeReason_PerkResearchFinish() : base(((int) (9) )) {
		}
		
		
		public override   string getTag(){
			return "PerkResearchFinish";
		}
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_HeadHunterOpponentRerandom : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 10, the "HeadHunterOpponentRerandom" slot.
		/// </summary>
		public    ClanResourceChangeReason_HeadHunterOpponentRerandom() : base(((int) (10) )) {
		}
		
		
		public override   string getTag(){
			return "HeadHunterOpponentRerandom";
		}
		
	}
}


namespace evtedor {
	public sealed class ClanResourceChangeReason_HeadHuntingResultReward : global::evtedor.ClanResourceChangeReason {
		
		/// <summary>
		/// Index 11, the last slot in __hx_constructs. A new case would take index 12 and needs its
		/// name appended there.
		/// </summary>
		public    ClanResourceChangeReason_HeadHuntingResultReward() : base(((int) (11) )) {
		}
		
		
		public override   string getTag(){
			return "HeadHuntingResultReward";
		}
		
	}
}
