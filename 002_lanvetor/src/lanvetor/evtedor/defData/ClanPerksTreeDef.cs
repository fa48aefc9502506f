/*
 * Builds one clan perk tree from a raw object. It holds a map from pack id to ClanPerksPackDef,
 * the list of ids to start from, and a title. The constructor stores ids as given and does not
 * check that the root ids are keys of the packs map.
 */
namespace lanvetor.evtedor.defData {
	using System;
	public class ClanPerksTreeDef {
		public ClanPerksTreeDef(object value) {
			unchecked {
				{
					// packs is an object whose field names are the pack ids. Each field value is
					// parsed into a ClanPerksPackDef and added under its name, and an object with
					// no fields gives an empty map.
					var value1 =                     haxe.lang.Runtime.getField(value, "packs", 1028269946, true);
					var res = new System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksPackDef>();
					var _g = 0;
					var _g1 = haxe.root.Reflect.fields(value1);
					while (_g < _g1.length) {
						var key = haxe.lang.Runtime.toString(_g1.__get(_g));
						++_g;
						// Add throws ArgumentException on a repeated id, which stops construction.
						res.Add(key, new lanvetor.evtedor.defData.ClanPerksPackDef(haxe.root.Reflect.field(value1, key)));
					}
					this._packs = res;
				}
				
				{
					// Root ids keep source order through the reverse fill.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "rootPackIds", 869143773, true)) );
					var len = value1.length;
					var res = new string[len];
					while (--len > -1) {
						var val = value1.__get(len);
						var val1 = ( haxe.lang.Runtime.toString(val) );
						res[len] = val1;
					}
					this._rootPackIds = res;
				}
				
				this._title       =      (   haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "title", 272307608, true)) );
			}
			
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksPackDef> _packs;
		
		protected string[] _rootPackIds;
		
		protected string _title;

		public string title {
			get {
				return this._get_title();
			}
			
		}
		
		
		public string[] rootPackIds {
			get {
				return this._get_rootPackIds();
			}
			
		}
		
		
		/// <summary>
		/// Returns the stored dictionary itself, so changes by a caller are seen by every reader of
		/// the tree.
		/// </summary>
		public System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksPackDef> packs {
			get {
				return this._get_packs();
			}
			
		}
		
		
		protected System.Collections.Generic.Dictionary<string,lanvetor.evtedor.defData.ClanPerksPackDef> _get_packs() {
			return this._packs;
		}
		
		
		protected string[] _get_rootPackIds() {
			return this._rootPackIds;
		}
		
		
		protected string _get_title() {
			return this._title;
		}
		
	}
}
