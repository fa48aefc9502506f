/*
 * Extends MapItemDef for the builders base: the base constructor reads the shared map item fields
 * from the same object, and this class adds three required market texts. It also overrides
 * _init_levels so that each level entry becomes a BuildersBaseLevelDef.
 */
namespace lanvetor.evtedor.defData {
	/// <summary>
	/// The builders base map item; its levels are BuildersBaseLevelDef.
	/// </summary>
	public class BuildersBaseDef : MapItemDef {
		public BuildersBaseDef(object value) : base(value) {
			this._marketTitle = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "marketTitle", 2135410236, true));
			this._marketDescription = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "marketDescription", 76401824, true));
			this._marketImage = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "marketImage", 745918463, true));
		}
		
		
		/// <summary>
		/// Returns an array created as BuildersBaseLevelDef[] but typed MapItemLevelDef[], which C#
		/// array covariance allows; storing any other MapItemLevelDef subtype into it would throw
		/// ArrayTypeMismatchException.
		/// </summary>
		protected override MapItemLevelDef[] _init_levels(object value) {
			global::haxe.root.Array levels = ((global::haxe.root.Array) (value) );
			int count = levels.length;
			// The loop fills from the end: with count 3 it writes indexes 2, 1 and 0, so positions
			// match the source, and an empty array gives an empty result. Each entry is created by
			// ChildClassFactory.create from the type name and then cast.
			BuildersBaseLevelDef[] result = new BuildersBaseLevelDef[count];
			while (count-- > 0) result[count] = ((BuildersBaseLevelDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.BuildersBaseLevelDef", levels.__get(count))) );
			return result;
		}

		public string marketTitle { get { return this._get_marketTitle(); } }

		protected string _marketTitle;

		protected string _get_marketTitle() {
			return this._marketTitle;
		}

		public string marketDescription { get { return this._get_marketDescription(); } }

		protected string _marketDescription;

		protected string _get_marketDescription() {
			return this._marketDescription;
		}

		public string marketImage { get { return this._get_marketImage(); } }

		protected string _marketImage;

		protected string _get_marketImage() {
			return this._marketImage;
		}
	}
}
