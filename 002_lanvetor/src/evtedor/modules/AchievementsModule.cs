/*
 * Tracks achievement progress and pays out achievement rewards. processAchievements walks the
 * achievement definitions in key order, creates missing progress records, and runs each condition
 * through the condition processor. It then writes back the new count, the highest completed level
 * and the reward time. collectAchievementReward pays the next unclaimed level's realReward in the
 * "real" resource and advances lastTakenRewardLevel. Both pick the complex or simple layout from
 * the first field name of an achievement's logic, and keep progress under self/achievements/<id>
 * in storage.
 */
using evtedor.core;

namespace evtedor.modules
{
	public class AchievementsModule : haxe.lang.HxObject
	{
		public DataStorage storage;
		public DefStorage defs;
		public PlayerModule player;
		public ConditionProcessor conditions;

		public AchievementsModule(DataStorage storage, DefStorage defs, PlayerModule player, ConditionProcessor conditions)
		{
			this.storage = storage;
			this.defs = defs;
			this.player = player;
			this.conditions = conditions;
		}

		/// <summary>
		/// Pays the level after lastTakenRewardLevel, which must not go past lastCompleteLevel; a
		/// missing lastTakenRewardLevel counts as -1, so the first claim pays level 0. Example:
		/// lastTaken 1 and lastComplete 3 pays level 2 and stamps lastRewardTime because level 3 is
		/// still unclaimed.
		/// </summary>
		public virtual void collectAchievementReward(string achievementId, double time)
		{
			object achievement = findAchievement(achievementId);
			if (achievement == null)
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AchievementsModule.hx:11: characters 32-84)");
			object lastTaken = field(achievement, "lastTakenRewardLevel");
			int lastTakenRewardLevel = lastTaken != null ? haxe.lang.Runtime.toInt(lastTaken) : -1;
			if (lastTakenRewardLevel >= intField(achievement, "lastCompleteLevel"))
				throw haxe.lang.HaxeException.wrap("Награда за текущий уровень достижения уже получена");
			int rewardLevel = lastTakenRewardLevel + 1;

			object achievementDef = defs._get(path("achievements", achievementId, "logic"));
			if (achievementDef == null)
				throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/AchievementsModule.hx:18: characters 26-76)");
			int realReward = 0;
			// Only the first field name of the logic object decides the layout, and any other name
			// throws; rewardLevel indexes the complex array or simple.levels directly.
			switch (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(achievementDef).__get(0)))
			{
				case "complex":
					realReward = intField(((haxe.root.Array)field(achievementDef, "complex")).__get(rewardLevel), "realReward");
					break;
				case "simple":
					realReward = intField(((haxe.root.Array)field(field(achievementDef, "simple"), "levels")).__get(rewardLevel), "realReward");
					break;
				default:
					throw haxe.lang.HaxeException.wrap("invalid choice");
			}

			// The reward is added before the claimed level is stored, so if adding throws,
			// lastTakenRewardLevel stays as it was.
			player.addOneResource("real", realReward, ResourceChangeReason.AchievementCollect(achievementId));

			storage._set(path("self", "achievements", achievementId, "lastTakenRewardLevel"), (object)rewardLevel);
			// lastRewardTime is kept only while a completed level remains unclaimed, and is
			// removed once claims catch up with lastCompleteLevel.
			if (intField(achievement, "lastCompleteLevel") > rewardLevel)
				storage._set(path("self", "achievements", achievementId, "lastRewardTime"), (object)time);
			else
				storage._delete(path("self", "achievements", achievementId, "lastRewardTime"));
		}

		public virtual void processAchievements(double time)
		{
			object achievementsDef = defs._get(path("achievements"));
			haxe.root.Array achievementIds = haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(achievementsDef);
			int index = 0;
			while (index < achievementIds.length)
			{
				string achievementId = haxe.lang.Runtime.toString(achievementIds.__get(index));
				index++;
				object achievementDef = haxe.root.Reflect.@field(achievementsDef, achievementId);
				object achievementData = findAchievement(achievementId);
				if (achievementData == null)
				{
					// A new record starts with count 0 and lastCompleteLevel -1, meaning no level
					// is complete, and it is stored before any condition runs.
					achievementData = new haxe.lang.DynamicObject(new int[0], new object[0],
						new int[] { haxe.lang.FieldLookup.hash("count"), haxe.lang.FieldLookup.hash("lastCompleteLevel") },
						new double[] { 0d, -1d });
					storage._set(path("self", "achievements", achievementId), achievementData);
				}

				object logic = field(achievementDef, "logic");
				switch (haxe.lang.Runtime.toString(haxe.root.Reflect.fields(logic).__get(0)))
				{
					case "complex":
					{
						haxe.root.Array complex = (haxe.root.Array)field(logic, "complex");
						// Once the last level is complete, the condition is no longer evaluated.
						if (intField(achievementData, "lastCompleteLevel") >= complex.length - 1)
							break;

						// One-element arrays let the callback change count and level while this
						// loop still sees the result.
						int[] count = new int[] { intField(achievementData, "count") };
						int[] lastCompleteLevel = new int[] { intField(achievementData, "lastCompleteLevel") };
						int nextLevel = lastCompleteLevel[0] + 1;
						int levelCount = complex.length;
						// Levels are evaluated in order, stopping at the first one not completed; a
						// callback that completes a level resets count to 0, so progress toward the
						// next level starts fresh.
						while (nextLevel < levelCount)
						{
							int currentLevel = nextLevel++;
							conditions.processCondition(field(complex.__get(currentLevel), "condition"),
								new ComplexConditionCallback(complex, lastCompleteLevel, currentLevel, count));
							// If the callback did not complete this level, progress stops here;
							// otherwise the next level gets its own condition call starting from
							// count 0. Example: with levels needing 5 and 3, a count of 2 and a
							// delta of 4, level 0 completes (6 >= 5) and level 1 starts from 0.
							if (lastCompleteLevel[0] != currentLevel)
								break;
						}

						// Only changed values are written, and a level change also stamps
						// lastRewardTime with time.
						if (count[0] != intField(achievementData, "count"))
							storage._set(path("self", "achievements", achievementId, "count"), (object)count[0]);
						if (lastCompleteLevel[0] != intField(achievementData, "lastCompleteLevel"))
						{
							storage._set(path("self", "achievements", achievementId, "lastCompleteLevel"), (object)lastCompleteLevel[0]);
							storage._set(path("self", "achievements", achievementId, "lastRewardTime"), (object)time);
						}
						break;
					}
					case "simple":
					{
						object simple = field(logic, "simple");
						haxe.root.Array levels = (haxe.root.Array)field(simple, "levels");
						if (intField(achievementData, "lastCompleteLevel") >= levels.length - 1)
							break;
						int[] newCount = new int[] { intField(achievementData, "count") };
						conditions.processCondition(field(simple, "condition"), new SimpleConditionCallback(newCount));
						levels = (haxe.root.Array)field(simple, "levels");
						// The count is capped at the last level's count, so progress past the
						// final level is not stored. Example: a last level of 100 and a result of
						// 130 store 100.
						int maxCompleteValue = intField(levels.__get(levels.length - 1), "count");
						if (newCount[0] > maxCompleteValue)
							newCount[0] = maxCompleteValue;

						// When the capped count equals the stored one, nothing is written and no
						// level can advance.
						if (newCount[0] == intField(achievementData, "count"))
							break;

						storage._set(path("self", "achievements", achievementId, "count"), (object)newCount[0]);
						// Starting from the stored level, the level climbs while the next level's
						// count is reached, stopping at the last index. Example: counts [10, 50,
						// 100], stored level 0 and new count 60: level 1 needs 50 and passes,
						// level 2 needs 100 and fails, so the result is 1.
						int level = intField(achievementData, "lastCompleteLevel");
						while (level <= ((haxe.root.Array)field(simple, "levels")).length - 2
							&& newCount[0] >= intField(((haxe.root.Array)field(simple, "levels")).__get(level + 1), "count"))
							level++;

						if (level > intField(achievementData, "lastCompleteLevel"))
						{
							storage._set(path("self", "achievements", achievementId, "lastCompleteLevel"), (object)level);
							storage._set(path("self", "achievements", achievementId, "lastRewardTime"), (object)time);
						}
						break;
					}
					default:
						throw haxe.lang.HaxeException.wrap("invalid choice");
				}
			}
		}

		/// <summary>
		/// A null self or achievements object yields null instead of a field read on null.
		/// </summary>
		private object findAchievement(string achievementId)
		{
			object self = field(storage.data, "self");
			object achievements = self != null ? field(self, "achievements") : null;
			return achievements != null ? haxe.root.Reflect.@field(achievements, achievementId) : null;
		}

		private static object field(object obj, string name)
		{
			return haxe.lang.Runtime.getField(obj, name, haxe.lang.FieldLookup.hash(name), true);
		}

		private static int intField(object obj, string name)
		{
			// The numeric value is truncated to int by the cast.
			return (int)haxe.lang.Runtime.getField_f(obj, name, haxe.lang.FieldLookup.hash(name), true);
		}

		/// <summary>
		/// Builds a storage or definition key path from its parts in the given order.
		/// </summary>
		private static haxe.root.Array path(params object[] parts)
		{
			return new haxe.root.Array(parts);
		}

		public class ComplexConditionCallback : haxe.lang.Function
		{
			public haxe.root.Array levels;
			public int[] lastCompleteLevel;
			public int currentLevel;
			public int[] count;

			public ComplexConditionCallback(haxe.root.Array levels, int[] lastCompleteLevel, int currentLevel, int[] count) : base(1, 0)
			{
				this.levels = levels;
				this.lastCompleteLevel = lastCompleteLevel;
				this.currentLevel = currentLevel;
				this.count = count;
			}

			/// <summary>
			/// Absolute replaces the shared count and Delta adds to it. Reaching the current
			/// level's count records the level, zeroes the count and returns false; otherwise the
			/// call returns true.
			/// </summary>
			public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
			{
				ConditionResult value = (ConditionResult)__fn_dyn1;
				if (value is ConditionResult_Absolute)
					count[0] = ((ConditionResult_Absolute)value).v;
				else if (value is ConditionResult_Delta)
					count[0] += ((ConditionResult_Delta)value).v;

				// Example: with count 3, a Delta of 4 and a level needing 7, the count becomes 7,
				// which meets 7, so the level is recorded and the count goes back to 0.
				if (count[0] >= intField(levels.__get(currentLevel), "count"))
				{
					lastCompleteLevel[0] = currentLevel;
					count[0] = 0;
					return false;
				}
				return true;
			}
		}

		public class SimpleConditionCallback : haxe.lang.Function
		{
			public int[] newCount;

			public SimpleConditionCallback(int[] newCount) : base(1, 0)
			{
				this.newCount = newCount;
			}

			/// <summary>
			/// Updates the shared count the same way but never completes a level and always returns
			/// true; levels are worked out afterwards from the capped count.
			/// </summary>
			public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
			{
				ConditionResult value = (ConditionResult)__fn_dyn1;
				if (value is ConditionResult_Absolute)
					newCount[0] = ((ConditionResult_Absolute)value).v;
				else if (value is ConditionResult_Delta)
					newCount[0] += ((ConditionResult_Delta)value).v;
				return true;
			}
		}
	}
}
