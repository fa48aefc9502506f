/*
 * Carousel rows for a clan leaderboard. TopClanData pairs a top entry with its place.
 * TopClanElement needs InitEnvironment first, because Init reads the viewer's clan id, the clan
 * definition and the rating-change flag stored there. Init then fills the row from the entry, and
 * a click passes the entry to the stored callback.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Evtedor.Clans;
using Evtedor.Gui;
using Evtedor.Utils;

using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.clanData;

namespace Evtedor
{
	namespace Gui.Controllers.Clans
	{
		public class TopClanData
		{
			public TopClanData(ClanDataTopEntry data, int place)
			{
				ClanData = data;
				Place = place;
			}

			public ClanDataTopEntry ClanData {get; private set;}
			public int Place { get; private set; }
			/// <summary>
			/// Set only through a private setter that this class never calls, so it keeps its
			/// default unless set elsewhere.
			/// </summary>
			public int TopPlacementChange { get; private set; }
			public bool NewInTop { get; private set; }
		}
		
		public class TopClanElement : MonoBehaviour, ICarouselItem<TopClanData>
		{
			[SerializeField]
			private Image _back;
			[SerializeField]
			private Text _placeText;
			[SerializeField]
			private Image _placeImage;
			[SerializeField]
			private PlacementChangeItem _placeChange;
			[SerializeField]
			private ClanLogoRenderer _logoRenderer;
			[SerializeField]
			private Text _nameText;
			[SerializeField]
			private Text _members;
			[SerializeField]
			private Text _ratingText;
			[SerializeField] 
			private SpritesMap _spritesMap;
			[SerializeField]
			private ColorsMap _colorsMap;

			public TopClanData Data { get; private set; }

			public RectTransform Rect { get { return transform as RectTransform; } }

			private string _clanId;
			private ClanDef _clanDef;
			private bool _showRatingChange;
			private Action<ClanDataTopEntry> _clickCallback;

			public void InitEnvironment(string clanId, ClanDef clanDef, bool showRatingChange, Action<ClanDataTopEntry> clickCallback)
			{
				_clanId = clanId;
				_clanDef = clanDef;
				_showRatingChange = showRatingChange;
				_clickCallback = clickCallback;
			}

			public void Init(TopClanData data)
			{
				Data = data;
				_placeText.text = Data.Place.ToString();
				// Places above 3 have their label moved to a vertical anchored position of 0,
				// while places 1–3 keep the layout from the prefab.
				if(Data.Place > 3)
				{
					_placeText.rectTransform.anchoredPosition = new Vector3(_placeText.rectTransform.anchoredPosition.x, 0);
				}
				if(_showRatingChange)
				{
					_placeChange.Init(Data.TopPlacementChange, false, Data.NewInTop);
				}
				else 
				{
					_placeChange.Hide();
				}
				// Places 1–3 get their own sprites ("place1" to "place3"), and any other place
				// uses the generic "place" sprite. For example, place 2 uses "place2" and place 7
				// uses "place".
				_placeImage.sprite = _spritesMap.GetSprite(Data.Place < 4 ? "place" + Data.Place : "place");
				_placeImage.SetNativeSize();
				_logoRenderer.Init((ClanLogo)Data.ClanData.logo, _clanDef, true);
				_nameText.text = Data.ClanData.name;
				_members.text = Data.ClanData.memberCount.ToString();
				_ratingText.text = Formatter.SplitNumber(Data.ClanData.rating);
				// The viewer's own clan is highlighted when the entry id equals the id given to
				// InitEnvironment.
				_back.color = _colorsMap.GetColor(Data.ClanData.id == _clanId ? "self_color" : "other_color");
			}

			public void Clear()
			{

			}

			public void Dispose()
			{

			}

			
			public void OnClicked()
			{
				// No callback means the click does nothing.
				if(_clickCallback != null)
				{
					_clickCallback(Data.ClanData);
				}
			}
		}
	}
}
