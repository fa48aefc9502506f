/*
 * Records the outcome of one battle against one opponent, with whether a carrier was involved and
 * the damage to it; the constructor sets every value and nothing changes them afterwards.
 */
namespace Evtedor.Clan
{
    public class PlayerBattleInfo
    {
        public PlayerBattleInfo(bool success, string userId, bool isCarrier = false, float carrierDamage = 0)
        {
            Success = success;
            EnemyId = userId;
            IsCarrier = isCarrier;
            CarrierDamage = carrierDamage;
        }

        public bool Success { get; private set; }
        public string EnemyId { get; private set; }
        public bool IsCarrier { get; private set; }
        public float CarrierDamage { get; private set; }
    }
}
