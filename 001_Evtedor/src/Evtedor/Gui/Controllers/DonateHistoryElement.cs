/*
 * Shows one donation history row: member name, elapsed time and donated resources. Its data class
 * pairs a top-list member with the time and resources, which are supplied later through SetValues.
 * The row reads the member's map id, user id and name for its tooltip buttons.
 */
using System;
using Evtedor.Gui.Controllers.Clans;
using Evtedor.Services.ModelServices;
using UnityEngine;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.clanData;
using Evtedor.Clans.Data;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine.UI;
using Evtedor.Gui.Carousel;
using Elravan.Log;

namespace Evtedor.Gui.Controllers
{
	public class DonateHistoryElement : ClanTooltipElement, ICarouselItem<DonateHistoryData>
	{
		public DonateHistoryData Data { get; private set; }

		[SerializeField]
		private Text _name;

		[SerializeField]
		private Text _time;

		[SerializeField]
		private ResourcesElement _resources;

		public RectTransform Rect { get { return transform as RectTransform; } }

		public override string GetMapId() { return Data.MemberData.MapId; }

		public override string GetUserId() { return Data.MemberData.UserId; }

		public override string GetName() { return Data.MemberData.Name; }

        public void Init(DonateHistoryData data)
		{
            _name.text = data.MemberData.Name;
            Data = data;
			// Time holds the age that the donate content computed, which is the current time minus
			// the log time, and it is shown as a short formatted duration.
			_time.text = Converter.MsToFormatedStringShort(Data.Time);
            _resources.Init(Data.Resources);
            // The buttons are created after Data is set, because the Get overrides read from it.
            CreateButtons();
		}

		public void Clear()
		{
		}
	}

	/// <summary>
	/// Built with a member first. The donate content then calls SetValues with the age and the
	/// resources before the row is displayed.
	/// </summary>
	public class DonateHistoryData
	{
        public long Time;
        public PlayerResources Resources;
        public ClanBankTopMemberData MemberData;


        public DonateHistoryData(ClanBankTopMemberData memberData)
        {
            MemberData = memberData;
        }

        public void SetValues(long time, PlayerResources resources)
        {
            Time = time;
            Resources = resources;
        }
    }
}
