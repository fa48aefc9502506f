/*
 * Builds the map's cell table. ChildClassFactory turns the value behind each own field of the
 * cells object into a GlobalMapCellDef, the field name becomes its key, and the property returns
 * the finished dictionary as is.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class GlobalMapDef {
		protected Dictionary<string, GlobalMapCellDef> _cells;
				
		public GlobalMapDef(object value) {
			object cells = haxe.lang.Runtime.getField(value, "cells", 1136675985, true);
			_cells = new Dictionary<string, GlobalMapCellDef>();
			int cells_i = 0;
			haxe.root.Array cells_fields = haxe.root.Reflect.fields(cells);
			while (cells_i < cells_fields.length) {
				string k = haxe.lang.Runtime.toString(cells_fields.__get(cells_i));
				++cells_i;
				// The cast throws InvalidCastException if the factory returns an object that is
				// not a GlobalMapCellDef.
				_cells.Add(k, (GlobalMapCellDef)ChildClassFactory.create<object>("lanvetor.evtedor.defData.GlobalMapCellDef", haxe.root.Reflect.@field(cells, k)));
			}
			
		}
		
		public Dictionary<string, GlobalMapCellDef> cells {
			get {
				return _get_cells();
			}
		}
		
		
		protected Dictionary<string, GlobalMapCellDef> _get_cells() {
			return _cells;
		}
	}
}
