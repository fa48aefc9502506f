namespace lanvetor.evtedor.defData
{
	public class AdviceConditionDef
	{
			public bool? buildMapItem
			{
				get { return _get_buildMapItem(); }
			}
			
			public bool? captureStoryCell
			{
				get { return _get_captureStoryCell(); }
			}
			
			public bool? enemyLimit
			{
				get { return _get_enemyLimit(); }
			}
			
			public bool? openCell
			{
				get { return _get_openCell(); }
			}
			
			public double? recaptureMines
			{
				get { return _get_recaptureMines(); }
			}
			
			public double? upgradeActions
			{
				get { return _get_upgradeActions(); }
			}
			
			public bool? upgradeHq
			{
				get { return _get_upgradeHq(); }
			}
			
			public double? upgradeMapItem
			{
				get { return _get_upgradeMapItem(); }
			}
			
			public double? upgradeUnits
			{
				get { return _get_upgradeUnits(); }
			}
			
			/// <summary>
			/// The nullable type keeps three states for each flag: null when the key was absent,
			/// otherwise the converted true or false.
			/// </summary>
			protected bool? _buildMapItem = null;
			
			protected bool? _captureStoryCell = null;
			
			protected bool? _enemyLimit = null;
			
			protected bool? _openCell = null;
			
			/// <summary>
			/// Numeric conditions stay doubles, not ints, so a value such as 2.5 is kept without
			/// rounding.
			/// </summary>
			protected double? _recaptureMines = null;
			
			protected double? _upgradeActions = null;
			
			protected bool? _upgradeHq = null;
			
			protected double? _upgradeMapItem = null;
			
			protected double? _upgradeUnits = null;
			
			/// <summary>
			/// AdviceDef builds this from its condition entry. The guarded reads are independent,
			/// so their order carries no meaning, and a new condition needs only its own field,
			/// guard and property.
			/// </summary>
			public AdviceConditionDef( object value )
			{
				// hasField is checked before getField, so the runtime is never asked for a key the
				// source lacks.
				if( haxe.root.Reflect.hasField(value, "buildMapItem") )
					_buildMapItem = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "buildMapItem", 1024698433, true));
				
				if( haxe.root.Reflect.hasField(value, "captureStoryCell") )
					_captureStoryCell = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "captureStoryCell", 1386204881, true));
				
				if( haxe.root.Reflect.hasField(value, "enemyLimit") )
					_enemyLimit = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "enemyLimit", 805582803, true));
				
				if( haxe.root.Reflect.hasField(value, "openCell") )
					_openCell = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "openCell", 1660485260, true));
				
				if( haxe.root.Reflect.hasField(value, "recaptureMines") )
					_recaptureMines = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "recaptureMines", 1403326541, true));
				
				if( haxe.root.Reflect.hasField(value, "upgradeActions") )
					_upgradeActions = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "upgradeActions", 1550418625, true));
				
				if( haxe.root.Reflect.hasField(value, "upgradeHq") )
					_upgradeHq = haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "upgradeHq", 1518162629, true));
				
				if( haxe.root.Reflect.hasField(value, "upgradeMapItem") )
					_upgradeMapItem = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "upgradeMapItem", 536279187, true));
				
				if( haxe.root.Reflect.hasField(value, "upgradeUnits") )
					_upgradeUnits = haxe.lang.Runtime.toDouble(haxe.lang.Runtime.getField(value, "upgradeUnits", 1105391411, true));
			}
			
			/// <summary>
			/// Each protected getter returns its field unchanged and backs the public property of
			/// the same name.
			/// </summary>
			protected bool? _get_buildMapItem()
			{
				return _buildMapItem;
			}
			
			protected bool? _get_captureStoryCell()
			{
				return _captureStoryCell;
			}
			
			protected bool? _get_enemyLimit()
			{
				return _enemyLimit;
			}
			
			protected bool? _get_openCell()
			{
				return _openCell;
			}
			
			protected double? _get_recaptureMines()
			{
				return _recaptureMines;
			}
			
			protected double? _get_upgradeActions()
			{
				return _upgradeActions;
			}
			
			protected bool? _get_upgradeHq()
			{
				return _upgradeHq;
			}
			
			protected double? _get_upgradeMapItem()
			{
				return _upgradeMapItem;
			}
			
			protected double? _get_upgradeUnits()
			{
				return _upgradeUnits;
			}
		}
}
