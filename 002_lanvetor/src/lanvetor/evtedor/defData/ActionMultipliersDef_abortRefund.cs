/*
 * Holds eight refund multipliers that the constructor reads as doubles from a source object and
 * exposes through get-only properties backed by protected getters. Each field is read with
 * getField_f and no hasField check, so unlike the nullable definitions nearby, none of these
 * values can be null. Each one is a plain double that stays fixed after construction.
 */
namespace lanvetor.evtedor.defData
{
	public class ActionMultipliersDef_abortRefund
	{
			public double mapItemBuildAbort
			{
				get { return _get_mapItemBuildAbort(); }
			}
			
			public double mapItemBuildAbortMaterialsRefund
			{
				get { return _get_mapItemBuildAbortMaterialsRefund(); }
			}
			
			public double mapItemUpgradeAbortRefund
			{
				get { return _get_mapItemUpgradeAbortRefund(); }
			}
			
			public double upgradeActionRefund
			{
				get { return _get_upgradeActionRefund(); }
			}
			
			public double upgradeMineRefund
			{
				get { return _get_upgradeMineRefund(); }
			}
			
			public double upgradeUnitRefund
			{
				get { return _get_upgradeUnitRefund(); }
			}
			
			public double workshopAbortMaterialsRefund
			{
				get { return _get_workshopAbortMaterialsRefund(); }
			}
			
			public double workshopAbortResourcesRefund
			{
				get { return _get_workshopAbortResourcesRefund(); }
			}
			
			/// <summary>
			/// The fields are protected and written only in the constructor; the class has no
			/// setters, so the values stay as read.
			/// </summary>
			protected double _mapItemBuildAbort;
			
			protected double _mapItemBuildAbortMaterialsRefund;
			
			protected double _mapItemUpgradeAbortRefund;
			
			protected double _upgradeActionRefund;
			
			protected double _upgradeMineRefund;
			
			protected double _upgradeUnitRefund;
			
			protected double _workshopAbortMaterialsRefund;
			
			protected double _workshopAbortResourcesRefund;
			
			/// <summary>
			/// ActionMultipliersDef builds this from its abortRefund entry. Each line assigns a
			/// distinct field from the same source, so no step depends on another and their order
			/// carries no meaning.
			/// </summary>
			public ActionMultipliersDef_abortRefund( object value )
			{
				// The value is kept as a double with no rounding or range check, so a multiplier
				// such as 0.5 or 1.25 is stored exactly as read.
				_mapItemBuildAbort = haxe.lang.Runtime.getField_f(value, "mapItemBuildAbort", 2099482705, true);
				_mapItemBuildAbortMaterialsRefund = haxe.lang.Runtime.getField_f(value, "mapItemBuildAbortMaterialsRefund", 833847859, true);
				_mapItemUpgradeAbortRefund = haxe.lang.Runtime.getField_f(value, "mapItemUpgradeAbortRefund", 1604728507, true);
				_upgradeActionRefund = haxe.lang.Runtime.getField_f(value, "upgradeActionRefund", 1345747850, true);
				_upgradeMineRefund = haxe.lang.Runtime.getField_f(value, "upgradeMineRefund", 552872743, true);
				_upgradeUnitRefund = haxe.lang.Runtime.getField_f(value, "upgradeUnitRefund", 331657688, true);
				_workshopAbortMaterialsRefund = haxe.lang.Runtime.getField_f(value, "workshopAbortMaterialsRefund", 493541019, true);
				_workshopAbortResourcesRefund = haxe.lang.Runtime.getField_f(value, "workshopAbortResourcesRefund", 931084628, true);
			}
			
			/// <summary>
			/// Each protected getter returns its field unchanged, and the public property of the
			/// same name forwards here.
			/// </summary>
			protected double _get_mapItemBuildAbort()
			{
				return _mapItemBuildAbort;
			}
			
			protected double _get_mapItemBuildAbortMaterialsRefund()
			{
				return _mapItemBuildAbortMaterialsRefund;
			}
			
			protected double _get_mapItemUpgradeAbortRefund()
			{
				return _mapItemUpgradeAbortRefund;
			}
			
			protected double _get_upgradeActionRefund()
			{
				return _upgradeActionRefund;
			}
			
			protected double _get_upgradeMineRefund()
			{
				return _upgradeMineRefund;
			}
			
			protected double _get_upgradeUnitRefund()
			{
				return _upgradeUnitRefund;
			}
			
			protected double _get_workshopAbortMaterialsRefund()
			{
				return _workshopAbortMaterialsRefund;
			}
			
			protected double _get_workshopAbortResourcesRefund()
			{
				return _workshopAbortResourcesRefund;
			}
		}
}
