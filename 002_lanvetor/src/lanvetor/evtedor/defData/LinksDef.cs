/*
 * Holds four URL strings read from a raw object: three store links and a help page link. Each is
 * required and converted with Runtime.toString, and nothing checks that a value is a well-formed
 * URL.
 */
using System;
using haxe.lang;
using System.Runtime.CompilerServices;

namespace lanvetor.evtedor.defData{
	public class LinksDef {
		
		public LinksDef(Object value) {
			// All four reads are unguarded, so the raw object must carry every key; none of these
			// links is optional the way some fields in this namespace are.
			this._amazonStoreUrl = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "amazonStoreUrl", 2039624562, true)) );
			this._androidStoreUrl = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "androidStoreUrl", 1894600797, true)) );
			this._faqUrl = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "faqUrl", 1832325689, true)) );
			this._iosStoreUrl = (global::haxe.lang.Runtime.toString(Runtime.getField(value, "iosStoreUrl", 693735675, true)) );
		}
		
		
		public string iosStoreUrl{
			get{
				return this._get_iosStoreUrl();
			}
		}
		
		
		public string faqUrl{
			get{
				return this._get_faqUrl();
			}
		}
		
		
		public string androidStoreUrl{
			get{
				return this._get_androidStoreUrl();
			}
		}
		
		
		public string amazonStoreUrl{
			get{
				return this._get_amazonStoreUrl();
			}
		}
		
		
		protected  string _get_amazonStoreUrl(){
			return this._amazonStoreUrl;
		}
		
		
		protected  string _get_androidStoreUrl(){
			return this._androidStoreUrl;
		}
		
		
		protected  string _get_faqUrl(){
			return this._faqUrl;
		}
		
		
		protected  string _get_iosStoreUrl(){
			return this._iosStoreUrl;
		}
		
		
		protected  string _amazonStoreUrl;
		
		protected  string _androidStoreUrl;
		
		protected  string _faqUrl;
		
		protected  string _iosStoreUrl;
	}
}
