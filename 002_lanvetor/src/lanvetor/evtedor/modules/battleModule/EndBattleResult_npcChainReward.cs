/*
 * Holds the npc chain part of a battle result: an optional health bonus and two optional milestone
 * reward ids. Each key is checked with Reflect.hasField before it is read, so any of the three may
 * be missing and then reads back as null. A source with none of them leaves all three null. The
 * health bonus is passed whole to its own class, which reads percentage and points from it.
 */
using haxe.lang;

namespace lanvetor.evtedor.modules.battleModule {
	public class EndBattleResult_npcChainReward {
		public EndBattleResult_npcChainReward(object value) {
			{
				bool tmp = haxe.root.Reflect.hasField(value, "healthBonus");
				if (tmp) {
					this._healthBonus = new modules.battleModule.EndBattleResult_npcChainReward_healthBonus(Runtime.getField(value, "healthBonus", 2105145443, true));
				}
			}

			{
				bool tmp1 = haxe.root.Reflect.hasField(value, "pointsMilestoneRewardId");
				if (tmp1) {
					// Runtime.toString turns whatever the source holds into the stored id string.
					string field = Runtime.toString(Runtime.getField(value, "pointsMilestoneRewardId", 740898583, true));
					this._pointsMilestoneRewardId = field;
				}
			}

			{
				bool tmp2 = haxe.root.Reflect.hasField(value, "streakMilestoneRewardId");
				if (tmp2) {
					// Same conversion for the streak milestone id, which does not depend on the
					// points milestone.
					string field1 = Runtime.toString(Runtime.getField(value, "streakMilestoneRewardId", 883809884, true));
					this._streakMilestoneRewardId = field1;
				}
			}

		}
		
		
		public string streakMilestoneRewardId{
			get {
				return this._get_streakMilestoneRewardId();
			}
		}
		
		
		public string pointsMilestoneRewardId{
			get {
				return this._get_pointsMilestoneRewardId();
			}
		}
		
		
		public modules.battleModule.EndBattleResult_npcChainReward_healthBonus healthBonus{
			get {
				return this._get_healthBonus();
			}
		}
		

		protected modules.battleModule.EndBattleResult_npcChainReward_healthBonus _healthBonus;
		protected modules.battleModule.EndBattleResult_npcChainReward_healthBonus _get_healthBonus() {
			return this._healthBonus;
		}
		

		protected string _pointsMilestoneRewardId;
		protected string _get_pointsMilestoneRewardId() {
			return this._pointsMilestoneRewardId;
		}
		

		protected string _streakMilestoneRewardId;
		protected string _get_streakMilestoneRewardId() {
			return this._streakMilestoneRewardId;
		}
		
	}
}
