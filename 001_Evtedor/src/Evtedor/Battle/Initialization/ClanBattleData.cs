/*
 * Mutable holder for clan war damage, points, multiplier and carrier HQ health figures.
 */
namespace Evtedor.Battle.Initialization
{
	public class ClanBattleData
	{
		public ClanBattleData() { }

		public int WarDamage { get; set; }
		public int Points { get; set; }
		public float Multiplier { get; set; }
		public float CarrierHqHealth { get; set; }
	}
}
