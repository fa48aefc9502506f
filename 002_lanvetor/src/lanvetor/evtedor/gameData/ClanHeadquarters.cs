/*
 * Builds a MapItem from a dynamic value by passing it to the base constructor, adding no state or
 * behaviour of its own.
 */
namespace lanvetor.evtedor.gameData {
	public class ClanHeadquarters : global::lanvetor.evtedor.gameData.MapItem, global::lanvetor.IDispatcher {
		
		#region Methods
		public ClanHeadquarters(object value) : base(value) {
			unchecked {
				#line 335 "evtedor/gameData/ClanHeadquarters.hx"
			}
		}
		#endregion
		
		
	}
}
