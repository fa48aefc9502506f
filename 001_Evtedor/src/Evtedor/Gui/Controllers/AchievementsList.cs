/*
 * Builds the scrolling list of "base" achievements. Init destroys the previous rows, then splits
 * achievements into three groups: ready rewards, unfinished ones and completed ones. It creates
 * one row per achievement in that group order and resets the scroll to the top on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Locale;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	public class AchievementsList : MonoBehaviour
	{
		#region Unity Editor Fields

		[SerializeField] private GameObject _itemPrefab;
		[SerializeField] private Transform _itemContainer;
		[SerializeField] private ScrollRect _scrollRect;

		#endregion

		protected IDataCenter _dataCenter;
		
		private List<AchievementItem> _items = new List<AchievementItem>();

		#region Controller methods

		public void Init(IDataCenter dataCenter)
		{
			_dataCenter = dataCenter;
			_scrollRect.verticalNormalizedPosition = 1f;

			foreach (var item in _items)
			{
				// Rows are detached before Destroy because Unity destroys objects only at the end
				// of the frame. Without detaching, the old rows would sit beside the new ones
				// until then.
				item.transform.SetParent(null);
				Destroy(item.gameObject);
			}

			_items.Clear();

			var achievements = _dataCenter.Achievements.AchievementsByKind["base"];
			var readyRewards = new List<AchievementModel>();
			var actions = new List<AchievementModel>();
			var archive = new List<AchievementModel>();

			foreach (var achievement in achievements)
			{
				// RewardReady is checked first, so an achievement with a ready reward joins the
				// top group even if it is also complete.
				if (achievement.RewardReady)
				{
					readyRewards.Add(achievement);
				}
				else if (achievement.Complete)
				{
					archive.Add(achievement);
				}
				else
				{
					actions.Add(achievement);
				}
			}

			// Newest reward first, sorted by descending RewardTime.
			readyRewards.Sort((a, b) => b.RewardTime.CompareTo(a.RewardTime));

			var achievementsList = readyRewards.Concat(actions).Concat(archive);
			
			foreach (var achievement in achievementsList)
			{
				var item = _itemPrefab.InstantiateInParent<AchievementItem>(_itemContainer);
				item.Init(achievement);
				_items.Add(item);
			}
		}

		private void OnDestroy()
		{
			_items.Clear();
			_items = null;
		}
		#endregion
	}
}
