/*
 * Supplies the popup prefab id and fills a LightShipGlobalItemPopup in one of two modes, chosen by
 * constructor: clan member info with an enemy flag, or a plain title. Init applies the follow and
 * anchor points first and then the content, picking the mode by whether member info is set.
 */
using System.Collections.Generic;
using Evtedor.Views.Behaviours;
using static Evtedor.Models.ClanInfoManager;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
	public class LightShipPopupInitializer : IPopupInitializer
	{
		private readonly lanvetor.evtedor.defData.DefData _defs;
		private readonly ClanMemberInfo _memberInfo;
		private readonly string _title;
		private readonly bool _isEnemy;
		//-----------------------------------------------------------------------------------------
		public LightShipPopupInitializer(lanvetor.evtedor.defData.DefData defs, ClanMemberInfo memberInfo, bool isEnemy)
		{
			_defs = defs;
			_memberInfo = memberInfo;
			// The title stays null in this mode.
			_isEnemy = isEnemy;
		}

		//-----------------------------------------------------------------------------------------
		public LightShipPopupInitializer(lanvetor.evtedor.defData.DefData defs, string title)
		{
			_defs = defs;
			// Member info stays null here, which selects the title mode in Init, and the enemy
			// flag stays false.
			_title = title;
			
		}
		//-----------------------------------------------------------------------------------------
		public bool IsReadyToBeCreated
		{
			// Constant true, so this initializer never delays creation.
			get { return true; }
		}

		//-----------------------------------------------------------------------------------------
		public string PrefabId
		{
			get { return "Gui/ClanWar/LightShipGlobalItemPopup"; }
		}

		//-----------------------------------------------------------------------------------------
		public void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor,
			Vector3 bottomAnchor, Dictionary<CanvasButtonType, UnityAction> entries, double timer = 0)
		{
			var popup = popupObject.GetComponent<LightShipGlobalItemPopup>();
			popup.Init(followPoint, topAnchor, bottomAnchor);
			if (_memberInfo != null)
			{
				popup.Init( _memberInfo, _isEnemy,_defs, entries);
			}
			else
			{
				popup.Init(_title,_defs,entries);
			}
		}
	}
}
