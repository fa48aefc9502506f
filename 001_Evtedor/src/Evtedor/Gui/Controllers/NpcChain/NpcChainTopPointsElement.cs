/*
 * Shows one row of the NPC chain leaderboard carousel. Init stores the data and fills three parts
 * in turn: place and place change, then player name, level and avatar, then progress, points and
 * time. Clear and Dispose release the avatar loader. Clear also restores the white background,
 * which only the player's own row changes.
 */
using System;
using Evtedor.NpcChain.Data;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.UI;



namespace Evtedor.Gui.Controllers.NpcChain
{

	public class NpcChainTopPointsElement : MonoBehaviour, ICarouselItem<NpcChainTopPointsElementData>, IDisposable
	{
		[SerializeField] private Image _placeIcon;
		[SerializeField] private Text _placeValue;
		[SerializeField] private Image _placeChangedIcon;
		[SerializeField] private Text _placeChangedValue;

		[SerializeField] private Image _playerImage;
		[SerializeField] private Text _playerName;
		[SerializeField] private Text _playerLevel;

		[SerializeField] private Text _progressValue;
		[SerializeField] private Text _pointsValue;
		[SerializeField] private Text _timeValue;

		[SerializeField] private Sprite _defaultAvatar;

		[SerializeField] private Image _backgroundImage;

		[SerializeField] private SpritesMap _spritesMap;
		[SerializeField] private ColorsMap _colorsMap;

		public RectTransform Rect
		{
			get { return transform as RectTransform; }
		}

		public NpcChainTopPointsElementData Data { get; private set; }

		private SpriteLoader _iconLoader;

		public void Init(NpcChainTopPointsElementData data)
		{
			Data = data;
			InitPlace();
			InitPlayerInfo();
			InitTopInfo();
		}

		private void InitTopInfo()
		{
			// Shows progress against the chain length, for example "5/12".
			_progressValue.text = string.Format("{0}/{1}", Data.TopEntry.Progress, Data.MaxProgress);
			_pointsValue.text = Formatter.SplitNumber(Data.TopEntry.Points);
			_timeValue.text = Converter.MsToFormatedString(Data.TopEntry.Time, false, false, false);
		}

		private void InitPlayerInfo()
		{
			_playerName.text = Data.TopEntry.Name;
			// Level is shown one higher than stored, so a stored 0 reads as level 1 in the
			// "lvl_formatted" string.
			_playerLevel.text = Elravan.Locale.Locale.TryGet("lvl_formatted", Data.TopEntry.Level + 1).ToLowerInvariant();
			
			LoadAvatar(Data.TopEntry.PictureUrl);

			// Non-player rows do not set the colour. They rely on Clear having reset it to white
			// before the element is filled again.
			if (Data.IsPlayer) {
				_backgroundImage.color = _colorsMap["selected"];
			}
		}

		private void InitPlace()
		{
			var changed = Data.TopEntry.TopPlacementChange != 0;

			_placeValue.text = Data.Place.ToString();
			// Places above 4 share the sprite keyed "4": place 2 uses "2", and place 9 uses "4".
			_placeIcon.sprite = _spritesMap[Mathf.Clamp(Data.Place, 1, 4).ToString()];

			// "equal" is the default for an unchanged place, and a change overrides it below.
			_placeChangedIcon.sprite = _spritesMap["equal"];

			_placeChangedValue.gameObject.SetActive(changed);
			if (changed) {
				_placeChangedIcon.sprite = Data.TopEntry.TopPlacementChange > 0 ? _spritesMap["arrowUp"] : _spritesMap["arrowDown"];
				_placeChangedValue.color = Data.TopEntry.TopPlacementChange > 0 ? _colorsMap["upColor"] : _colorsMap["downColor"];
				// A positive change shows an up arrow and, for example, "3". A negative change
				// shows a down arrow and "-3". No plus sign is added.
				_placeChangedValue.text = Data.TopEntry.TopPlacementChange.ToString();
			}
		}

		private void LoadAvatar(string url)
		{
			_playerImage.gameObject.SetActive(true);
			// The default avatar is set first, so it is what shows when the URL is missing or
			// while the loader is still working.
			_playerImage.sprite = _defaultAvatar;

			if (string.IsNullOrEmpty(url)) {
				return;
			}

			_iconLoader = SpriteLoader.Create(_playerImage, url);
			_iconLoader.Load();
		}

		public void Clear()
		{
			_backgroundImage.color = Color.white;
			Dispose();
		}

		public void Dispose()
		{
			// The null check lets Dispose run when no avatar was loaded. Nulling the field stops a
			// second call from disposing the same loader again.
			if (_iconLoader != null) _iconLoader.Dispose();
			_iconLoader = null;
		}
	}
}
