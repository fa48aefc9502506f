/*
 * Displays one ranked clan member as a carousel row. Init copies the name, level, the three
 * metrics and the place into the UI, then builds the inherited tooltip actions and highlights the
 * viewer's own row. The overridden id, name and map accessors read from Data, so Init sets Data
 * before calling CreateButtons.
 */
using System;
using UnityEngine;
using Evtedor.SharedLogic;
using Evtedor.Utils;
using Evtedor.Gui;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{

	public class ClanTopMemberElement : ClanTooltipElement, ICarouselItem<ClanTopMemberData>, IDisposable
	{
		[SerializeField]
		Text _place;
		[SerializeField]
		Image _placeImage;

		[SerializeField]
		Text _name;
		[SerializeField]
		Text _level;

		[SerializeField]
		Text _donateExp;
		[SerializeField]
		Text _speedUpValue;
		[SerializeField]
		Text _clanWarDamage;

		[SerializeField]
		Image _back;
		[SerializeField]
		Sprite _backNormal;
		[SerializeField]
		Sprite _backSelected;

		[SerializeField]
		Sprite[] _placeIcons;

		public override string GetMapId() {return Data.PlayerData.MapId;}
		public override string GetUserId() {return Data.PlayerData.UserId;}
		public override string GetName() {return Data.PlayerData.Name;}

		public RectTransform Rect { get { return transform as RectTransform; } }

		public ClanTopMemberData Data { get; private set; }

		public void Init(ClanTopMemberData data, bool invertDropdown)
		{
			Data = data;

			_name.text = data.PlayerData.Name;
			// Shows one higher than the stored level.
			_level.text = (data.PlayerData.Level+1).ToString();
			
			_donateExp.text = Formatter.SplitNumber(data.DonateExp);
			_speedUpValue.text = Converter.MsToFormatedString(data.SpeedUpValue, false);
			_clanWarDamage.text = Formatter.SplitNumber(data.ClanWarDamage);
			// Places beyond the last icon reuse that icon: with three icons, Place 5 clamps to
			// index 2, while the text still shows 6.
			_placeImage.sprite = _placeIcons[Mathf.Clamp(data.Place, 0, _placeIcons.Length - 1)];
			_placeImage.SetNativeSize();
			_place.text = (data.Place+1).ToString();

			CreateButtons();
			SetSelected(Data.PlayerData.UserId == OwnUserId);
		}

		public void Init(ClanTopMemberData data)
		{
			Init(data, false);
		}

		public void SetSelected(bool selected)
		{
			_back.sprite = selected ? _backSelected : _backNormal;
		}

		public void Clear() {}
	}
}
