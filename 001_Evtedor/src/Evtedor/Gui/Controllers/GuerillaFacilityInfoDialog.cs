/*
 * Info dialog for a guerilla facility map item. After the base InfoDialog setup, it fills the
 * attack, defense and buff value texts through the shared transient map item counter helper.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Data;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using lanvetor.evtedor.defData;

namespace Evtedor.Gui.Controllers
{
	[Resource("Gui/GuerillaFacilityInfoDialog")]
	public class GuerillaFacilityInfoDialog : InfoDialog
	{
		[SerializeField] private Text _attackValue;
		[SerializeField] private Text _defenseValue;
		[SerializeField] private Text _buffValue;
		[SerializeField] private RectTransform _attackCounter;
		[SerializeField] private RectTransform _defenseCounter;
		[SerializeField] private RectTransform _buffCounter;

		public override void Init(MapItemDef mapItemDef, int level, List<ItemDetailsEntry> entries)
		{
			base.Init(mapItemDef, level, entries);

			Utils.Utils.SetupTransientMapItemsCounters(_defenseValue, _attackValue, _buffValue,
				_logic, _dataCenter);

			// Moving each counter to the last sibling draws it above its siblings; in this order
			// the buff counter ends up last.
			_attackCounter.gameObject.transform.SetAsLastSibling();
			_defenseCounter.gameObject.transform.SetAsLastSibling();
			_buffCounter.gameObject.transform.SetAsLastSibling();
		}
	}
}
