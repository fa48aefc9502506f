/*
 * Abstract base for battle tracking events, holding values on the battle, its target, clan wars,
 * naval battles and up to four squads with hero and unit details. Nullable properties stay null
 * unless a derived event fills them. AddCommonParameters writes the parameters shared by battle
 * events to a DeltaDNA event, adding the optional ones only when they hold a value.
 */
using DeltaDNA;
using Evtedor.SharedLogic;

namespace Evtedor.Statistic.Events
{
    public abstract class BattleEventBase : TrackEventRequest
    {
        protected BattleEventBase()
        {        
        }

        public bool IsNpc { get; set; }
        public int BaseLevel { get; set; }
        public int BaseDefenseValue { get; set; }
        public int AttemptNum { get; set; }

        public string ObjectType { get; set; }
        public string DefId { get; set; }
        public string QuestId { get; set; }
        public string Difficulty { get; set; }
        public string Stage { get; set; }
        /// <summary>
        /// Nullable values here and below can be left unset instead of being reported as 0.
        /// </summary>
        public int? UserScore { get; set; }
        public int? WinsCount { get; set; }
        public string DefenceUserId { get; set; }
        public int ManaAmt { get; set; }

        public string UniqueClanWarId { get; set; }
        public string WarDay { get; set; }
        public int WarPoints { get; set; }

        public string NavalId { get; set; }
        public int NavalHq { get; set; }
        public float DestroyProgress { get; set; }

        /// <summary>
        /// The squad values repeat in four numbered groups, one per squad slot.
        /// </summary>
        public string Squad1HeroId { get; set; }
        public int? Squad1HeroLevel { get; set; }
        public int? Squad1HeroRank { get; set; }

        public string Squad1UnitId { get; set; }
        public int? Squad1UnitAmt { get; set; }
        public int? Squad1ArmyUpgrade { get; set; }

        public string Squad1HeroAbilities { get; set; }

        public string Squad2HeroId { get; set; }
        public int? Squad2HeroLevel { get; set; }
        public int? Squad2HeroRank { get; set; }

        public string Squad2UnitId { get; set; }
        public int? Squad2UnitAmt { get; set; }
        public int? Squad2ArmyUpgrade { get; set; }
        
        public string Squad2HeroAbilities { get; set; }

        public string Squad3HeroId { get; set; }
        public int? Squad3HeroLevel { get; set; }
        public int? Squad3HeroRank { get; set; }

        public string Squad3UnitId { get; set; }
        public int? Squad3UnitAmt { get; set; }
        public int? Squad3ArmyUpgrade { get; set; }

        public string Squad3HeroAbilities { get; set; }


        public string Squad4HeroId { get; set; }
        public int? Squad4HeroLevel { get; set; }
        public int? Squad4HeroRank { get; set; }

        public string Squad4UnitId { get; set; }
        public int? Squad4UnitAmt { get; set; }
        public int? Squad4ArmyUpgrade { get; set; }

        public string Squad4HeroAbilities { get; set; }

        public string CohortName { get; set; }

        public int? MinClanLevel { get; set; }

        public int? MinClanRating { get; set; }

        public string HeroId { get; set; }

        /// <summary>
        /// isTutorial is always false. missionName joins DefenceUserId and IsNpc with a dash; for
        /// example "u42" and true give "u42-True", and a null id gives "-True". userXP comes from
        /// the player's own data in the shared logic.
        /// </summary>
        protected void AddCommonParameters(GameEvent gameEvent, ISharedLogic logic)
        {
            gameEvent.AddParam("isTutorial", false);
            gameEvent.AddParam("missionName", DefenceUserId + "-" + IsNpc);
            gameEvent.AddParam("userXP", logic.Data.self.player.exp);

            // The clan requirement values are added only when set, and heroId only when not null.
            if (MinClanLevel.HasValue)
            {
                gameEvent.AddParam("minLevel", MinClanLevel.Value);
            }

            if (MinClanRating.HasValue)
            {
                gameEvent.AddParam("minRating", MinClanRating.Value);
            }

            if (HeroId != null)
            {
                gameEvent.AddParam("heroId", HeroId);
            }
        }
    }
}
