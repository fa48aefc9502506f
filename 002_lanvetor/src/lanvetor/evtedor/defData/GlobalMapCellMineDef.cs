/*
 * Reads a mine cell's settings from a dynamic object on top of what the GlobalMapCellDef
 * constructor reads. It copies two name-to-integer tables, two integers and an optional flag into
 * protected fields, all inside the constructor. Each public property returns its field through a
 * protected _get_ method, and no code in the class changes a field after construction.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class GlobalMapCellMineDef : GlobalMapCellDef {
		protected Dictionary<string, int> _capacity;
				
		protected int _heroLimit;
				
		/// <summary>
		/// Nullable so that a missing isSelfMine stays null, keeping "not given" apart from false.
		/// </summary>
		protected bool? _isSelfMine;
				
		protected int _mineLevel;
				
		protected Dictionary<string, int> _rate;
				
		public GlobalMapCellMineDef(object value) : base(value) {
			// Each own field name of the capacity object becomes a key with its value passed
			// through Runtime.toInt, so {a: 5} gives one entry a → 5; Dictionary.Add throws if a
			// name repeats.
			object capacity = haxe.lang.Runtime.getField(value, "capacity", 1136329018, true);
			_capacity = new Dictionary<string, int>();
			int capacity_i = 0;
			haxe.root.Array capacity_fields = haxe.root.Reflect.fields(capacity);
			while (capacity_i < capacity_fields.length) {
				string k = haxe.lang.Runtime.toString(capacity_fields.__get(capacity_i));
				++capacity_i;
				_capacity.Add(k, haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(capacity, k)));
			}
			
			// getField_f yields the same numeric type that fills double fields elsewhere, and the
			// cast to int truncates toward zero, so 2.9 becomes 2.
			_heroLimit = (int)haxe.lang.Runtime.getField_f(value, "heroLimit", 827600097, true);
			if (haxe.root.Reflect.hasField(value, "isSelfMine")) {
				_isSelfMine = (bool?)haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "isSelfMine", 821022281, true));
			}
			_mineLevel = (int)haxe.lang.Runtime.getField_f(value, "mineLevel", 206537201, true);
			// Copied the same way as capacity, but into its own dictionary.
			object rate = haxe.lang.Runtime.getField(value, "rate", 1269060320, true);
			_rate = new Dictionary<string, int>();
			int rate_i = 0;
			haxe.root.Array rate_fields = haxe.root.Reflect.fields(rate);
			while (rate_i < rate_fields.length) {
				string k1 = haxe.lang.Runtime.toString(rate_fields.__get(rate_i));
				++rate_i;
				_rate.Add(k1, haxe.lang.Runtime.toInt(haxe.root.Reflect.@field(rate, k1)));
			}
			
		}
		
		/// <summary>
		/// Returns the stored dictionary itself, so a caller that edits it changes this definition
		/// for every other reader.
		/// </summary>
		public Dictionary<string, int> rate {
			get {
				return _get_rate();
			}
		}
		
		public int mineLevel {
			get {
				return _get_mineLevel();
			}
		}
		
		public bool? isSelfMine {
			get {
				return _get_isSelfMine();
			}
		}
		
		public int heroLimit {
			get {
				return _get_heroLimit();
			}
		}
		
		
		public Dictionary<string, int> capacity {
			get {
				return _get_capacity();
			}
		}
		
		
		protected Dictionary<string, int> _get_capacity() {
			return _capacity;
		}
		
		
		protected int _get_heroLimit() {
			return _heroLimit;
		}
		
		
		protected bool? _get_isSelfMine() {
			return _isSelfMine;
		}
		
		
		protected int _get_mineLevel() {
			return _mineLevel;
		}
		
		
		protected Dictionary<string, int> _get_rate() {
			return _rate;
		}
	}
}
