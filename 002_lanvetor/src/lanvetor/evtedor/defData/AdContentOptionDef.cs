/*
 * Turns one entry of a loosely typed source into typed fields in a single constructor pass, then
 * serves them through get-only properties. adProvider, id, placementType, rewardType and priority
 * are read directly, and the parameters map is copied key by key. Every other entry is guarded by
 * Reflect.hasField, so an absent key leaves its field null. The two nested objects,
 * playerPermission and spawnTime, are handed to their own definition types when present.
 */
using System.Collections.Generic;

namespace lanvetor.evtedor.defData
{
	public class AdContentOptionDef
	{
			public string adProvider
			{
				get { return _get_adProvider(); }
			}
			
			public string battleType
			{
				get { return _get_battleType(); }
			}
			
			public bool? enableForPayingUsers
			{
				get { return _get_enableForPayingUsers(); }
			}
			
			public bool? enabled
			{
				get { return _get_enabled(); }
			}
			
			public string id
			{
				get { return _get_id(); }
			}
			
			public int? minHeadquartersLevel
			{
				get { return _get_minHeadquartersLevel(); }
			}
			
			public int? minMoneySpent
			{
				get { return _get_minMoneySpent(); }
			}
			
			public int? minSessionNumber
			{
				get { return _get_minSessionNumber(); }
			}
			
			public int? minUserLevel
			{
				get { return _get_minUserLevel(); }
			}
			
			public Dictionary<string, string> parameters
			{
				get { return _get_parameters(); }
			}
			
			public string placementType
			{
				get { return _get_placementType(); }
			}
			
			public PermissionForPlayerClassesDef playerPermission
			{
				get { return _get_playerPermission(); }
			}
			
			public int priority
			{
				get { return _get_priority(); }
			}
			
			public double? revenue
			{
				get { return _get_revenue(); }
			}
			
			public int? rewardCount
			{
				get { return _get_rewardCount(); }
			}
			
			public string rewardResource
			{
				get { return _get_rewardResource(); }
			}
			
			public string rewardType
			{
				get { return _get_rewardType(); }
			}
			
			public VideoOfferSpawnTimeDef spawnTime
			{
				get { return _get_spawnTime(); }
			}
			
			public double? speedupSpan
			{
				get { return _get_speedupSpan(); }
			}
			
			/// <summary>
			/// Reference-type fields such as this one have no initializer, so an optional string
			/// that is absent stays null; value-type options use int?, bool? or double? for the
			/// same purpose.
			/// </summary>
			protected string _adProvider;
			
			protected string _battleType;
			
			protected bool? _enableForPayingUsers = null;
			
			protected bool? _enabled = null;
			
			protected string _id;
			
			protected int? _minHeadquartersLevel = null;
			
			protected int? _minMoneySpent = null;
			
			protected int? _minSessionNumber = null;
			
			protected int? _minUserLevel = null;
			
			protected Dictionary<string, string> _parameters = null;
			
			protected string _placementType;
			
			protected PermissionForPlayerClassesDef _playerPermission = null;
			
			protected int _priority;
			
			protected double? _revenue = null;
			
			protected int? _rewardCount = null;
			
			protected string _rewardResource;
			
			protected string _rewardType;
			
			protected VideoOfferSpawnTimeDef _spawnTime = null;
			
			protected double? _speedupSpan = null;
			
			/// <summary>
			/// The steps follow the alphabetical order of the source keys and none depends on
			/// another, so reordering them is harmless as long as each assignment keeps its own
			/// guard.
			/// </summary>
			public AdContentOptionDef( object value )
			{
				// Required field: read without a presence check, then converted with toString.
				_adProvider = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "adProvider", 1064312116, true));
				if( haxe.root.Reflect.hasField(value, "battleType") )
					_battleType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "battleType", 1517674514, true));
				
				// A missing key leaves null, so null means the key was absent, which is distinct
				// from an explicit false.
				if( haxe.root.Reflect.hasField(value, "enableForPayingUsers") )
					_enableForPayingUsers = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "enableForPayingUsers", 1360553544, true));
				
				if( haxe.root.Reflect.hasField(value, "enabled") )
					_enabled = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "enabled", 2117141633, true));
				
				_id = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "id", 23515, true));
				// The four minimum thresholds follow the same pattern: present keys go through
				// toInt, and absent ones stay null instead of becoming zero.
				if( haxe.root.Reflect.hasField(value, "minHeadquartersLevel") )
					_minHeadquartersLevel = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minHeadquartersLevel", 1931506219, true));
				
				if( haxe.root.Reflect.hasField(value, "minMoneySpent") )
					_minMoneySpent = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minMoneySpent", 1216916800, true));
				
				if( haxe.root.Reflect.hasField(value, "minSessionNumber") )
					_minSessionNumber = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minSessionNumber", 1789419981, true));
				
				if( haxe.root.Reflect.hasField(value, "minUserLevel") )
					_minUserLevel = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "minUserLevel", 935579463, true));
				
				// parameters is not guarded, so the source must carry it. Its fields are copied
				// into a fresh Dictionary with toString on each value, and an empty object yields
				// an empty dictionary, not null.
				object source = haxe.lang.Runtime.getField(value, "parameters", 1367260842, true);
				Dictionary<string, string> result = new Dictionary<string, string>();
				haxe.root.Array keys = haxe.root.Reflect.fields(source);
				for( int i = 0; i < keys.length; i++ )
				{
					string key = haxe.lang.Runtime.toString(keys.__get(i));
					// Dictionary.Add throws ArgumentException if the same key appears twice in the
					// reflected field list.
					result.Add(key, haxe.lang.Runtime.toString(haxe.root.Reflect.field(source, key)));
				}
				_parameters = result;
				_placementType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "placementType", 1801199423, true));
				// PermissionForPlayerClassesDef parses the nested permission object eagerly, only
				// when the key exists; otherwise the field keeps its null initializer.
				if( haxe.root.Reflect.hasField(value, "playerPermission") )
					_playerPermission = new PermissionForPlayerClassesDef(haxe.lang.Runtime.getField(value, "playerPermission", 183682000, true));
				
				// getField_f returns a double and the cast truncates toward zero, so a priority of
				// 3.7 is stored as 3.
				_priority = (int)haxe.lang.Runtime.getField_f(value, "priority", 993950564, true);
				// revenue stays a double, so a fractional value such as 0.25 is kept as read.
				if( haxe.root.Reflect.hasField(value, "revenue") )
					_revenue = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "revenue", 452538844, true));
				
				if( haxe.root.Reflect.hasField(value, "rewardCount") )
					_rewardCount = haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "rewardCount", 1485948640, true));
				
				if( haxe.root.Reflect.hasField(value, "rewardResource") )
					_rewardResource = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rewardResource", 237747037, true));
				
				// rewardType is required while rewardCount and rewardResource above are optional,
				// so a reward that has only a type is accepted.
				_rewardType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rewardType", 320871881, true));
				// VideoOfferSpawnTimeDef parses spawnTime when it is present, and any exception
				// thrown there propagates out of this constructor.
				if( haxe.root.Reflect.hasField(value, "spawnTime") )
					_spawnTime = new VideoOfferSpawnTimeDef(haxe.lang.Runtime.getField(value, "spawnTime", 747098088, true));
				
				if( haxe.root.Reflect.hasField(value, "speedupSpan") )
					_speedupSpan = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "speedupSpan", 148549004, true));
			}
			
			/// <summary>
			/// The protected getters only return the stored field. The public properties forward to
			/// them, and nothing writes the fields after construction.
			/// </summary>
			protected string _get_adProvider()
			{
				return _adProvider;
			}
			
			protected string _get_battleType()
			{
				return _battleType;
			}
			
			protected bool? _get_enableForPayingUsers()
			{
				return _enableForPayingUsers;
			}
			
			protected bool? _get_enabled()
			{
				return _enabled;
			}
			
			protected string _get_id()
			{
				return _id;
			}
			
			protected int? _get_minHeadquartersLevel()
			{
				return _minHeadquartersLevel;
			}
			
			protected int? _get_minMoneySpent()
			{
				return _minMoneySpent;
			}
			
			protected int? _get_minSessionNumber()
			{
				return _minSessionNumber;
			}
			
			protected int? _get_minUserLevel()
			{
				return _minUserLevel;
			}
			
			protected Dictionary<string, string> _get_parameters()
			{
				return _parameters;
			}
			
			protected string _get_placementType()
			{
				return _placementType;
			}
			
			protected PermissionForPlayerClassesDef _get_playerPermission()
			{
				return _playerPermission;
			}
			
			protected int _get_priority()
			{
				return _priority;
			}
			
			protected double? _get_revenue()
			{
				return _revenue;
			}
			
			protected int? _get_rewardCount()
			{
				return _rewardCount;
			}
			
			protected string _get_rewardResource()
			{
				return _rewardResource;
			}
			
			protected string _get_rewardType()
			{
				return _rewardType;
			}
			
			protected VideoOfferSpawnTimeDef _get_spawnTime()
			{
				return _spawnTime;
			}
			
			protected double? _get_speedupSpan()
			{
				return _speedupSpan;
			}
		}
}
