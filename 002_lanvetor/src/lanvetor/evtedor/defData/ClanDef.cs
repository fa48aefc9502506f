/*
 * Reads the clan configuration from one dynamic object in a single constructor pass and keeps it
 * in protected fields that public properties expose through protected getters. Scalars are read
 * with getField_f and cast to double or int. Lists become typed arrays filled by a countdown loop,
 * and keyed objects become string-to-int dictionaries built from Reflect.fields. matchmaking and
 * powerPlaces entries are wrapped in their own definition classes. Nothing here modifies the
 * fields after construction, so the data only changes if a caller writes into a returned array or
 * dictionary.
 */
using System;
using System.Collections.Generic;
using Type = System.Type;

namespace lanvetor.evtedor.defData
{
	public class ClanDef
	{
		public ClanDef(object @value)
		{
			// Periods, cooldowns and timeouts such as this one stay doubles, so a value of 1.5 is
			// kept as 1.5.
			this._activityTopPeriod = ((double) (global::haxe.lang.Runtime.getField_f(@value, "activityTopPeriod", 209770919, true)) );
			// The raw list is cast to a haxe Array of objects; its length sizes the typed target
			// before the loop fills it.
			global::haxe.root.Array<object> s = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "backColors", 84978487, true)) );
			int l = s.length;
			int[] _g = new int[l];
			// l-- > 0 tests the old count and then decrements it. For length 3 the body runs with
			// l = 2, 1, 0; for length 0 it never runs, leaving an empty int array.
			while ((l-- > 0))
			{
				// Each element passes through Runtime.toInt because the haxe array holds untyped
				// objects.
				_g[l] = ((int) (global::haxe.lang.Runtime.toInt(s.__get(l))) );
			}
			
			this._backColors = _g;
			// Same countdown pattern, with each element converted by Runtime.toString before the
			// string cast.
			global::haxe.root.Array<object> t = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "backs", 766380140, true)) );
			int t2 = t.length;
			string[] _g1 = new string[t2];
			// t2 counts down like l above; an empty backs list gives a zero-length string array.
			while ((t2-- > 0))
			{
				_g1[t2] = ((string) (global::haxe.lang.Runtime.toString(t.__get(t2))) );
			}
			
			this._backs = _g1;
			this._bankTopPeriod = ((double) (global::haxe.lang.Runtime.getField_f(@value, "bankTopPeriod", 18120218, true)) );
			// carrierCreationCost is a keyed object rather than a list, so its field names are
			// listed with Reflect.fields and copied one by one into a Dictionary.
			object h = global::haxe.lang.Runtime.getField(@value, "carrierCreationCost", 699937828, true);
			global::System.Collections.Generic.Dictionary<string, int> _g2 = new global::System.Collections.Generic.Dictionary<string, int>();
			int _g12 = 0;
			// Reflect.fields lists the object's field names as strings; the list is taken once,
			// before the loop.
			global::haxe.root.Array<string> _g11 = ((global::haxe.root.Array<string>) (global::haxe.root.Reflect.fields(h)) );
			// Forward loop over the field names: the index is advanced before the Add, and an
			// object with no fields yields an empty dictionary rather than null.
			while ((_g12 < _g11.length))
			{
				string i = ((string) (global::haxe.lang.Runtime.toString(_g11.__get(_g12))) );
				_g12 = (_g12 + 1);
				// Example: a source object {a: 5, b: 7} produces a dictionary mapping a to 5 and b
				// to 7, with each value converted by Runtime.toInt.
				_g2.Add(i, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(h, i))) ));
			}
			
			this._carrierCreationCost = _g2;
			this._clanDonateCooldown = ((double) (global::haxe.lang.Runtime.getField_f(@value, "clanDonateCooldown", 272189104, true)) );
			// The donate limit reset cost is a list of ints built with the same backward fill, so
			// index i in the source stays index i here.
			global::haxe.root.Array<object> t1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "clanDonateLimitResetCost", 1753273798, true)) );
			int t21 = t1.length;
			int[] _g3 = new int[t21];
			while ((t21-- > 0))
			{
				_g3[t21] = ((int) (global::haxe.lang.Runtime.toInt(t1.__get(t21))) );
			}
			
			this._clanDonateLimitResetCost = _g3;
			this._clanRejoinCooldown = ((double) (global::haxe.lang.Runtime.getField_f(@value, "clanRejoinCooldown", 681877598, true)) );
			// creationCost uses the same field-to-dictionary copy as carrierCreationCost, with its
			// own counter and name list.
			object p = global::haxe.lang.Runtime.getField(@value, "creationCost", 2019913228, true);
			global::System.Collections.Generic.Dictionary<string, int> _g4 = new global::System.Collections.Generic.Dictionary<string, int>();
			int _g13 = 0;
			global::haxe.root.Array<string> _g14 = ((global::haxe.root.Array<string>) (global::haxe.root.Reflect.fields(p)) );
			while ((_g13 < _g14.length))
			{
				string q = ((string) (global::haxe.lang.Runtime.toString(_g14.__get(_g13))) );
				_g13 = (_g13 + 1);
				_g4.Add(q, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(p, q))) ));
			}
			
			this._creationCost = _g4;
			// descriptions, like backs and fronts, keeps its string entries in source order.
			global::haxe.root.Array<object> u = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "descriptions", 1514853367, true)) );
			int u2 = u.length;
			string[] _g5 = new string[u2];
			while ((u2-- > 0))
			{
				_g5[u2] = ((string) (global::haxe.lang.Runtime.toString(u.__get(u2))) );
			}
			
			this._descriptions = _g5;
			// factorySpeedUpCounts and freeSpeedUpsLimit below are plain int lists, converted
			// element by element.
			global::haxe.root.Array<object> v = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "factorySpeedUpCounts", 265466108, true)) );
			int v2 = v.length;
			int[] _g6 = new int[v2];
			while ((v2-- > 0))
			{
				_g6[v2] = ((int) (global::haxe.lang.Runtime.toInt(v.__get(v2))) );
			}
			
			this._factorySpeedUpCounts = _g6;
			// factoryTickTimeout is read as a double, like the other timeout and cooldown values.
			this._factoryTickTimeout = ((double) (global::haxe.lang.Runtime.getField_f(@value, "factoryTickTimeout", 1366413338, true)) );
			global::haxe.root.Array<object> w = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "freeSpeedUpsLimit", 624170174, true)) );
			int w2 = w.length;
			int[] _g7 = new int[w2];
			while ((w2-- > 0))
			{
				_g7[w2] = ((int) (global::haxe.lang.Runtime.toInt(w.__get(w2))) );
			}
			
			this._freeSpeedUpsLimit = _g7;
			// frontColors mirrors backColors: one int per entry, in source order.
			global::haxe.root.Array<object> x = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "frontColors", 1459009337, true)) );
			int x2 = x.length;
			int[] _g8 = new int[x2];
			while ((x2-- > 0))
			{
				_g8[x2] = ((int) (global::haxe.lang.Runtime.toInt(x.__get(x2))) );
			}
			
			this._frontColors = _g8;
			global::haxe.root.Array<object> y = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "fronts", 902265770, true)) );
			int y2 = y.length;
			string[] _g9 = new string[y2];
			while ((y2-- > 0))
			{
				_g9[y2] = ((string) (global::haxe.lang.Runtime.toString(y.__get(y2))) );
			}
			
			this._fronts = _g9;
			// The int settings from here on are read with getField_f and truncated toward zero by
			// the cast, so 30.9 would become 30.
			this._kicksForCooldown = ((int) (global::haxe.lang.Runtime.getField_f(@value, "kicksForCooldown", 901758695, true)) );
			// matchmaking is passed whole to ClanMatchmakingDef, which reads its own fields from
			// it.
			this._matchmaking = new global::lanvetor.evtedor.defData.ClanMatchmakingDef(global::haxe.lang.Runtime.getField(@value, "matchmaking", 156730800, true));
			this._maxIncomingRequests = ((int) (global::haxe.lang.Runtime.getField_f(@value, "maxIncomingRequests", 996034574, true)) );
			this._maxLevelRestriction = ((int) (global::haxe.lang.Runtime.getField_f(@value, "maxLevelRestriction", 125929388, true)) );
			this._maxMembers = ((int) (global::haxe.lang.Runtime.getField_f(@value, "maxMembers", 76850837, true)) );
			this._maxRatingRestriction = ((int) (global::haxe.lang.Runtime.getField_f(@value, "maxRatingRestriction", 1953741739, true)) );
			// maxRoles and roleNameColors below repeat the keyed-object copy, giving string-to-int
			// dictionaries.
			object q1 = global::haxe.lang.Runtime.getField(@value, "maxRoles", 394030841, true);
			global::System.Collections.Generic.Dictionary<string, int> _g10 = new global::System.Collections.Generic.Dictionary<string, int>();
			int _g131 = 0;
			global::haxe.root.Array<string> _g15 = ((global::haxe.root.Array<string>) (global::haxe.root.Reflect.fields(q1)) );
			while ((_g131 < _g15.length))
			{
				string r = ((string) (global::haxe.lang.Runtime.toString(_g15.__get(_g131))) );
				_g131 = (_g131 + 1);
				_g10.Add(r, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(q1, r))) ));
			}
			
			this._maxRoles = _g10;
			// powerPlaces entries are objects, so each one is wrapped in
			// ClanDef_powerPlaces_element, which holds an int maxPlace and a double percent.
			global::haxe.root.Array<object> v1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "powerPlaces", 1367559089, true)) );
			int v21 = v1.length;
			global::lanvetor.evtedor.defData.ClanDef_powerPlaces_element[] _g17 = new global::lanvetor.evtedor.defData.ClanDef_powerPlaces_element[v21];
			// Wraps from the last index down, so entry k of the source becomes _powerPlaces[k].
			while ((v21-- > 0))
			{
				_g17[v21] = new global::lanvetor.evtedor.defData.ClanDef_powerPlaces_element(v1.__get(v21));
			}
			
			this._powerPlaces = _g17;
			global::haxe.root.Array<object> w1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(@value, "resourceCoef", 153598459, true)) );
			int w21 = w1.length;
			double[] _g18 = new double[w21];
			while ((w21-- > 0))
			{
				_g18[w21] = ((double) (global::haxe.lang.Runtime.toDouble(w1.__get(w21))) );
			}
			
			this._resourceCoef = _g18;
			object r1 = global::haxe.lang.Runtime.getField(@value, "roleNameColors", 1172247921, true);
			global::System.Collections.Generic.Dictionary<string, int> _g19 = new global::System.Collections.Generic.Dictionary<string, int>();
			int _g132 = 0;
			global::haxe.root.Array<string> _g16 = ((global::haxe.root.Array<string>) (global::haxe.root.Reflect.fields(r1)) );
			while ((_g132 < _g16.length))
			{
				string s1 = ((string) (global::haxe.lang.Runtime.toString(_g16.__get(_g132))) );
				_g132 = (_g132 + 1);
				// Each colour entry is converted with Runtime.toInt before it is stored under its
				// field name.
				_g19.Add(s1, ((int) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.@field(r1, s1))) ));
			}
			
			// By this point every field of the class has been assigned from the source object.
			this._roleNameColors = _g19;
		}
		
		
		protected double _activityTopPeriod;
		
		/// <summary>
		/// One int per entry of the source backColors list, in the same order.
		/// </summary>
		protected int[] _backColors;
		
		protected string[] _backs;
		
		protected double _bankTopPeriod;
		
		/// <summary>
		/// Keys are the field names of the source object; Dictionary gives no ordering guarantee,
		/// so lookups should go by key.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _carrierCreationCost;
		
		protected double _clanDonateCooldown;
		
		protected int[] _clanDonateLimitResetCost;
		
		protected double _clanRejoinCooldown;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _creationCost;
		
		protected string[] _descriptions;
		
		protected int[] _factorySpeedUpCounts;
		
		protected double _factoryTickTimeout;
		
		protected int[] _freeSpeedUpsLimit;
		
		protected int[] _frontColors;
		
		protected string[] _fronts;
		
		protected int _kicksForCooldown;
		
		protected global::lanvetor.evtedor.defData.ClanMatchmakingDef _matchmaking;
		
		protected int _maxIncomingRequests;
		
		protected int _maxLevelRestriction;
		
		protected int _maxMembers;
		
		protected int _maxRatingRestriction;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _maxRoles;
		
		/// <summary>
		/// Element order follows the source array.
		/// </summary>
		protected global::lanvetor.evtedor.defData.ClanDef_powerPlaces_element[] _powerPlaces;
		
		protected double[] _resourceCoef;
		
		protected global::System.Collections.Generic.Dictionary<string, int> _roleNameColors;
		
		/// <summary>
		/// Properties return the stored dictionaries and arrays themselves, so a caller that edits
		/// one changes it for every other reader of this ClanDef.
		/// </summary>
		public global::System.Collections.Generic.Dictionary<string, int> roleNameColors
		{
			get
			{
				return this._get_roleNameColors();
			}
		}
		
		
		public double[] resourceCoef
		{
			get
			{
				return this._get_resourceCoef();
			}
		}
		
		
		public global::lanvetor.evtedor.defData.ClanDef_powerPlaces_element[] powerPlaces
		{
			get
			{
				return this._get_powerPlaces();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> maxRoles
		{
			get
			{
				return this._get_maxRoles();
			}
		}
		
		
		public int maxRatingRestriction
		{
			get
			{
				return this._get_maxRatingRestriction();
			}
		}
		
		
		public int maxMembers
		{
			get
			{
				return this._get_maxMembers();
			}
		}
		
		
		public int maxLevelRestriction
		{
			get
			{
				return this._get_maxLevelRestriction();
			}
		}
		
		
		public int maxIncomingRequests
		{
			get
			{
				return this._get_maxIncomingRequests();
			}
		}
		
		
		/// <summary>
		/// Returns the same ClanMatchmakingDef instance on every call.
		/// </summary>
		public global::lanvetor.evtedor.defData.ClanMatchmakingDef matchmaking
		{
			get
			{
				return this._get_matchmaking();
			}
		}
		
		
		public int kicksForCooldown
		{
			get
			{
				return this._get_kicksForCooldown();
			}
		}
		
		
		public string[] fronts
		{
			get
			{
				return this._get_fronts();
			}
		}
		
		
		public int[] frontColors
		{
			get
			{
				return this._get_frontColors();
			}
		}
		
		
		public int[] freeSpeedUpsLimit
		{
			get
			{
				return this._get_freeSpeedUpsLimit();
			}
		}
		
		
		public double factoryTickTimeout
		{
			get
			{
				return this._get_factoryTickTimeout();
			}
		}
		
		
		public int[] factorySpeedUpCounts
		{
			get
			{
				return this._get_factorySpeedUpCounts();
			}
		}
		
		
		public string[] descriptions
		{
			get
			{
				return this._get_descriptions();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> creationCost
		{
			get
			{
				return this._get_creationCost();
			}
		}
		
		
		public double clanRejoinCooldown
		{
			get
			{
				return this._get_clanRejoinCooldown();
			}
		}
		
		
		/// <summary>
		/// Index i holds the converted value of source entry i.
		/// </summary>
		public int[] clanDonateLimitResetCost
		{
			get
			{
				return this._get_clanDonateLimitResetCost();
			}
		}
		
		
		public double clanDonateCooldown
		{
			get
			{
				return this._get_clanDonateCooldown();
			}
		}
		
		
		public global::System.Collections.Generic.Dictionary<string, int> carrierCreationCost
		{
			get
			{
				return this._get_carrierCreationCost();
			}
		}
		
		
		public double bankTopPeriod
		{
			get
			{
				return this._get_bankTopPeriod();
			}
		}
		
		
		public string[] backs
		{
			get
			{
				return this._get_backs();
			}
		}
		
		
		public int[] backColors
		{
			get
			{
				return this._get_backColors();
			}
		}
		
		
		public double activityTopPeriod
		{
			get
			{
				return this._get_activityTopPeriod();
			}
		}
		
		
		/// <summary>
		/// Each protected getter returns its field unchanged; the public properties above delegate
		/// to them.
		/// </summary>
		protected double _get_activityTopPeriod()
		{
			return this._activityTopPeriod;
		}
		
		
		protected int[] _get_backColors()
		{
			return this._backColors;
		}
		
		
		protected string[] _get_backs()
		{
			return this._backs;
		}
		
		
		protected double _get_bankTopPeriod()
		{
			return this._bankTopPeriod;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_carrierCreationCost()
		{
			return this._carrierCreationCost;
		}
		
		
		protected double _get_clanDonateCooldown()
		{
			return this._clanDonateCooldown;
		}
		
		
		protected int[] _get_clanDonateLimitResetCost()
		{
			return this._clanDonateLimitResetCost;
		}
		
		
		protected double _get_clanRejoinCooldown()
		{
			return this._clanRejoinCooldown;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_creationCost()
		{
			return this._creationCost;
		}
		
		
		protected string[] _get_descriptions()
		{
			return this._descriptions;
		}
		
		
		protected int[] _get_factorySpeedUpCounts()
		{
			return this._factorySpeedUpCounts;
		}
		
		
		protected double _get_factoryTickTimeout()
		{
			return this._factoryTickTimeout;
		}
		
		
		protected int[] _get_freeSpeedUpsLimit()
		{
			return this._freeSpeedUpsLimit;
		}
		
		
		protected int[] _get_frontColors()
		{
			return this._frontColors;
		}
		
		
		protected string[] _get_fronts()
		{
			return this._fronts;
		}
		
		
		protected int _get_kicksForCooldown()
		{
			return this._kicksForCooldown;
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanMatchmakingDef _get_matchmaking()
		{
			return this._matchmaking;
		}
		
		
		protected int _get_maxIncomingRequests()
		{
			return this._maxIncomingRequests;
		}
		
		
		protected int _get_maxLevelRestriction()
		{
			return this._maxLevelRestriction;
		}
		
		
		protected int _get_maxMembers()
		{
			return this._maxMembers;
		}
		
		
		protected int _get_maxRatingRestriction()
		{
			return this._maxRatingRestriction;
		}
		
		
		protected global::System.Collections.Generic.Dictionary<string, int> _get_maxRoles()
		{
			return this._maxRoles;
		}
		
		
		protected global::lanvetor.evtedor.defData.ClanDef_powerPlaces_element[] _get_powerPlaces()
		{
			return this._powerPlaces;
		}
		
		
		protected double[] _get_resourceCoef()
		{
			return this._resourceCoef;
		}
		
		
		/// <summary>
		/// Like the other getters it makes no copy, so the dictionary handed out is the one built
		/// in the constructor.
		/// </summary>
		protected global::System.Collections.Generic.Dictionary<string, int> _get_roleNameColors()
		{
			return this._roleNameColors;
		}
		
		
	}
}
