/*
 * Builds a fixed record from a dynamic object: a fractional ratio, two integer rating bounds and a
 * table of named entries, each wrapped in an NpcBasesListDef. The constructor reads every value
 * once. Public properties forward to protected _get_ methods that return the stored fields
 * unchanged, and no member here writes the fields after construction.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class NpcPackDef
	{
		public NpcPackDef(object value) : base()
		{
			// Kept as the double that getField_f returns, so a fractional value such as 0.25
			// survives as is.
			this._hardMapsRatio = global::haxe.lang.Runtime.getField_f(value, "hardMapsRatio", 39323337, true);
			object value1 = global::haxe.lang.Runtime.getField(value, "maps", 1213611607, true);
			global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.NpcBasesListDef> value2 = new global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.NpcBasesListDef>();
			int index = ((int) (0) );
			// Reflect.fields lists the field names of the maps object. Each name becomes a key,
			// and its value is wrapped in a new NpcBasesListDef. An object with no fields gives an
			// empty dictionary, and Add would throw on a key already present.
			global::haxe.root.Array<object> fields = global::haxe.root.Reflect.fields(value1);
			while (( index < fields.length ))
			{
				string item = global::haxe.lang.Runtime.toString(fields.__get(index));
				 ++ index;
				value2.Add(item, new global::lanvetor.evtedor.defData.NpcBasesListDef(global::haxe.root.Reflect.field(value1, item)));
			}
			
			this._maps = value2;
			// The number arrives as a double and the cast truncates toward zero, so 7.9 becomes 7
			// and -1.5 becomes -1.
			this._maxNpcRating = ((int) (global::haxe.lang.Runtime.getField_f(value, "maxNpcRating", 1178337690, true)) );
			// Truncated the same way as the maximum; the two bounds are read and stored
			// independently of each other.
			this._minNpcRating = ((int) (global::haxe.lang.Runtime.getField_f(value, "minNpcRating", 1246145772, true)) );
		}
		
		protected int _maxNpcRating;
		
		protected int _minNpcRating;
		
		protected double _hardMapsRatio;
		
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.NpcBasesListDef> _maps;
		
		public int minNpcRating
		{
			get
			{
				return this._get_minNpcRating();
			}
			
		}
		
		
		public int maxNpcRating
		{
			get
			{
				return this._get_maxNpcRating();
			}
			
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.NpcBasesListDef> maps
		{
			get
			{
				return this._get_maps();
			}
			
		}
		
		
		public double hardMapsRatio
		{
			get
			{
				return this._get_hardMapsRatio();
			}
			
		}
		
		
		protected double _get_hardMapsRatio()
		{
			return this._hardMapsRatio;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, global::lanvetor.evtedor.defData.NpcBasesListDef> _get_maps()
		{
			return this._maps;
		}
		
		
		protected int _get_maxNpcRating()
		{
			return this._maxNpcRating;
		}
		
		
		protected int _get_minNpcRating()
		{
			return this._minNpcRating;
		}
		
		
	} // end NpcPackDef
	
} // end namespace lanvetor.evtedor.defData
