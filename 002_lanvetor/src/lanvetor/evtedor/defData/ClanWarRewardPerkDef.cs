/*
 * Carries no data: the constructor accepts a decoded value and ignores it.
 */
namespace lanvetor.evtedor.defData {
	public class ClanWarRewardPerkDef {

		public ClanWarRewardPerkDef(object value) {
		}
	}
}
