/*
 * Reads one clan donation level from a dynamic object: an int exp, a string-to-int limitResources
 * dictionary, a string-to-double resourceToExpExchange dictionary and an optional rewards array.
 * Both dictionaries are built by listing the source object's field names with Reflect.fields and
 * copying each value under its name. rewards is built only when the source has that field, so it
 * may be left null.
 */
using System;
using System.Collections.Generic;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanDonateLevelDef
	{
		public ClanDonateLevelDef(object @value)
		{
			this._exp = ((int) (global::haxe.lang.Runtime.getField_f(@value, "exp", 5049501, true)) );
			object h = global::haxe.lang.Runtime.getField(@value, "limitResources", 336615722, true);
			global::System.Collections.Generic.Dictionary<string, int> _g = new global::System.Collections.Generic.Dictionary<string, int>();
			int _g1 = 0;
			global::haxe.root.Array<string> _g11 = ((global::haxe.root.Array<string>) (global::haxe.root.Reflect.fields(h)) );
			// Forward walk over the field names; an object with no fields leaves an empty
			// dictionary, never null.
			while ((_g1 < _g11.length))
			{
				string i = ((string) (global::haxe.lang.Runtime.toString(_g11.__get(_g1))) );
				_g1 = (_g1 + 1);
				// Example: {a: 10} gives limitResources[a] = 10 after Runtime.toInt.
				_g.Add(i, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(h, i))) ));
			}
			
			this._limitResources = _g;
			object p = global::haxe.lang.Runtime.getField(@value, "resourceToExpExchange", 1754069111, true);
			global::System.Collections.Generic.Dictionary<string, double> _g2 = new global::System.Collections.Generic.Dictionary<string, double>();
			int _g12 = 0;
			global::haxe.root.Array<string> _g13 = ((global::haxe.root.Array<string>) (global::haxe.root.Reflect.fields(p)) );
			while ((_g12 < _g13.length))
			{
				string q = ((string) (global::haxe.lang.Runtime.toString(_g13.__get(_g12))) );
				_g12 = (_g12 + 1);
				_g2.Add(q, ((double) (global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.@field(p, q))) ));
			}
			
			this._resourceToExpExchange = _g2;
			// Without a rewards field, _rewards keeps its default null and the rewards property
			// returns null, so callers must check before iterating. A field holding an empty array
			// gives a zero-length array instead.
			if (global::haxe.root.Reflect.hasField(@value, "rewards"))
			{
				global::haxe.root.Array<object> r = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "rewards", 733865508, true)) );
				int r1 = r.length;
				global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef[] _g3 = new global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef[r1];
				// The countdown fill keeps source order: index r1 of the source becomes index r1
				// here.
				while ((r1-- > 0))
				{
					_g3[r1] = new global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef(r.__get(r1));
				}
				
				this._rewards = _g3;
			}
			
		}
		
		
		protected int _exp;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _limitResources;
		
		protected global::System.Collections.Generic.Dictionary<string, double> _resourceToExpExchange;
		
		protected global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef[] _rewards;
		
		public global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef[] rewards
		{
			get
			{
				return this._get_rewards();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, double> resourceToExpExchange
		{
			get
			{
				return this._get_resourceToExpExchange();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> limitResources
		{
			get
			{
				return this._get_limitResources();
			}
		}
		
		
		public int exp
		{
			get
			{
				return this._get_exp();
			}
		}
		
		
		protected int _get_exp()
		{
			return this._exp;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_limitResources()
		{
			return this._limitResources;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, double> _get_resourceToExpExchange()
		{
			return this._resourceToExpExchange;
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanDonateLevelRewardDef[] _get_rewards()
		{
			return this._rewards;
		}
		
		
	}
}
