/*
 * Holds one required resourceType string, read with Runtime.toString in the constructor and
 * returned as is; PerkTypeDef uses this type for its mineProduce and zoneProduce sections.
 */
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class ProducePerkDef
	{
		public ProducePerkDef(object value) : base()
		{
			this._resourceType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "resourceType", 342620840, true));
		}
		
		
		protected string _resourceType;
		
		public string resourceType
		{
			get
			{
				return this._get_resourceType();
			}
			
		}
		
		
		protected string _get_resourceType()
		{
			return this._resourceType;
		}
		
		
	} // end ProducePerkDef
	
} // end namespace lanvetor.evtedor.defData
