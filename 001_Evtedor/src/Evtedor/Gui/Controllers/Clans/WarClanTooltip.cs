/*
 * Fills a clan summary tooltip with localized level, members and rating labels, each followed by a
 * colon, plus their numbers, and forwards clicks to the callback passed to Init.
 */
using System;
using Elravan.Locale;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
	public class WarClanTooltip : MonoBehaviour
	{
		[SerializeField] private Text _levelLabel;
		[SerializeField] private Text _level;
		[SerializeField] private Text _membersLabel;
		[SerializeField] private Text _members;
		[SerializeField] private Text _ratingLabel;
		[SerializeField] private Text _rating;

		private Action _clickCallback;

		public void Init(int level, int members, int rating, Action clickCallback)
		{
			_levelLabel.text = Locale.TryGet("clan_level") + ":";
			_membersLabel.text = Locale.TryGet("clan_members") + ":";
			_ratingLabel.text = Locale.TryGet("clan_rating") + ":";

			_level.text = level.ToString();
			_members.text = members.ToString();
			_rating.text = rating.ToString();

			_clickCallback = clickCallback;
		}

		/// <summary>
		/// Does nothing if Init has not run or was given a null callback.
		/// </summary>
		public void OnClicked()
		{
			if (_clickCallback != null)
			{
				_clickCallback();
			}
		}

		/// <summary>
		/// Dropping the delegate releases whatever it captured.
		/// </summary>
		private void OnDestroy()
		{
			_clickCallback = null;
		}
	}
}
