/*
 * Implements the AchievementCollect case at index 11, the position of its name in
 * ResourceChangeReason.__hx_constructs. It holds one achievementId, which getParams, GetHashCode,
 * Equals and toString all read as a one-element list.
 */
using System;

namespace evtedor {
	public sealed class ResourceChangeReason_AchievementCollect : ResourceChangeReason {
		
		public ResourceChangeReason_AchievementCollect ( string achievementId ) : base(11) {
			this.achievementId = achievementId;
		}
		
		
		public override haxe.root.Array getParams () {
			return new haxe.root.Array(new object[]{this.achievementId});
		}
		
		
		public override string getTag () {
			return "AchievementCollect";
		}
		
		
		public override int GetHashCode () {
			return haxe.lang.Enum.paramsGetHashCode(((long) (11) ), new object[]{this.achievementId});
		}
		
		
		/// <summary>
		/// Returns true for the same object and false for null or any other case, since the as cast
		/// then yields null. Otherwise it hands the achievementId comparison to
		/// haxe.root.Type.enumEq.
		/// </summary>
		public override bool Equals ( object other ) {
			if (object.ReferenceEquals(this, other)) {
				return true;
			}
			
			evtedor.ResourceChangeReason_AchievementCollect a = other as evtedor.ResourceChangeReason_AchievementCollect;
			if (a == null) {
				return false;
			}
			
			if (!haxe.root.Type.enumEq(this.achievementId, a.achievementId)) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString () {
			return haxe.lang.Enum.paramsToString("AchievementCollect", new object[]{this.achievementId});
		}
		
		
		public readonly string achievementId;
		
	}

}
