/*
 * Groups offer settings into a required global part and a required local part. Each part is built
 * from its own sub-object by GlobalOfferSettingsDef or LocalOfferSettingsDef and exposed through a
 * read-only property.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class OfferSettingsDef
	{
		public OfferSettingsDef(object value) : base()
		{
			this._global = new global::lanvetor.evtedor.defData.GlobalOfferSettingsDef(global::haxe.lang.Runtime.getField(value, "global", 665989475, true));
			this._local = new global::lanvetor.evtedor.defData.LocalOfferSettingsDef(global::haxe.lang.Runtime.getField(value, "local", 2029046123, true));
		}
		
		
		protected global::lanvetor.evtedor.defData.GlobalOfferSettingsDef _global;
		
		protected global::lanvetor.evtedor.defData.LocalOfferSettingsDef _local;
		
		public global::lanvetor.evtedor.defData.LocalOfferSettingsDef local
		{
			get
			{
				return this._get_local();
			}
			
		}
		
		
		/// <summary>
		/// The @ prefix escapes global, a word C# also uses in global:: qualification; the property
		/// itself is still named global.
		/// </summary>
		public global::lanvetor.evtedor.defData.GlobalOfferSettingsDef @global
		{
			get
			{
				return this._get_global();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.GlobalOfferSettingsDef _get_global()
		{
			return this._global;
		}
		
		
		protected global::lanvetor.evtedor.defData.LocalOfferSettingsDef _get_local()
		{
			return this._local;
		}
		
		
	} // end OfferSettingsDef
	
} // end namespace lanvetor.evtedor.defData
