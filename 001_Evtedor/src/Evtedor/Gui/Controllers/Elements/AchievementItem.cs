/*
 * Displays one achievement and redraws it whenever its model raises Updated, in one of three
 * states: fully complete, reward ready to collect, or in progress with a progress bar. Click
 * claims the reward through the model and, once the claim calls back, plays a flying "real"
 * resource effect that starts from the reward count text.
 */
using Evtedor.Common;
using Evtedor.Fx;
using Evtedor.Gui.Canvases;
using Evtedor.Models;
using Evtedor.Utils;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.UI;
using Component = UnityEngine.Component;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AchievementItem : MonoBehaviour
	{
		[SerializeField]
		private Image _backImage;

		[SerializeField]
		private ProgresBase _progressBar;

		[SerializeField]
		private Text _nameText;

		[SerializeField]
		private Text _descText;

		[SerializeField]
		private GameObject _realReward;

		[SerializeField]
		private Text _realCountText;

		[SerializeField]
		private GameObject _completeObject;

		[SerializeField]
		private Text _completeText;

		[SerializeField]
		private Button _takeRewardButton;

		[SerializeField]
		private Material _glowMaterial;

		[SerializeField]
		private GameObject _grabResourceEffectPrefab;

		[SerializeField]
		private AchievementStar _star;

		[SerializeField]
		private ColorsMap _colorsMap;

		private AchievementModel _achievement;

		public void Init(AchievementModel achievement)
		{
			_achievement = achievement;
			// Updated is unsubscribed in OnDestroy, so the model does not keep calling into a
			// destroyed item.
			_achievement.Updated += UpdateAchievementData;
			UpdateAchievementData();
		}

		private void OnDestroy()
		{
			_achievement.Updated -= UpdateAchievementData;
		}

		private void UpdateAchievementData()
		{
			// The row describes the next level still to be claimed. For example, if
			// LastTakenRewardLevel is 0, it shows level 1; past the end, the last level is used.
			int nextLevelIndex = _achievement.LastTakenRewardLevel + 1;
			AchievementLevelDef levelDef = _achievement.Levels.GetByIndexOrLast(nextLevelIndex);
			int count = levelDef.count;
			int progressCount = _achievement.Count;
			// With oneBasedDisplay, a count of 0 is shown as 1, and any other count is unchanged.
			if (_achievement.Def.oneBasedDisplay == true && progressCount == 0)
			{
				progressCount++;
			}
			_nameText.text = string.Format(Elravan.Locale.Locale.TryGet(_achievement.Def.name)).ToUpperInvariant();
			_descText.text = Elravan.Locale.Locale.TryGet(levelDef.desc ?? _achievement.Def.desc, Formatter.SplitNumber(count), count);
			_realCountText.text = Formatter.SplitNumber(levelDef.realReward);
			if (_achievement.Complete)
			{
				_star.SetComplete();
				_progressBar.gameObject.SetActive(value: false);
				_realReward.SetActive(value: false);
				_completeObject.SetActive(value: true);
				_completeText.text = Elravan.Locale.Locale.TryGet("achievements_dialog_item_complete");
				_backImage.color = _colorsMap["normal"];
				_backImage.material = null;
			}
			else if (_achievement.RewardReady)
			{
				_star.Init(nextLevelIndex);
				_progressBar.gameObject.SetActive(value: false);
				_completeObject.SetActive(value: true);
				_completeText.text = Elravan.Locale.Locale.TryGet("achievements_dialog_item_reward_ready");
				_backImage.color = _colorsMap["complete"];
				_backImage.material = _glowMaterial;
			}
			else
			{
				_star.Init(nextLevelIndex);
				_backImage.color = _colorsMap["normal"];
				_backImage.material = null;
				_completeObject.SetActive(value: false);
				_progressBar.gameObject.SetActive(value: true);
				_progressBar.SetCapacity(count);
				_progressBar.SetValue(progressCount, true);
			}
			// The reward can be taken only in the ready state.
			_takeRewardButton.interactable = _achievement.RewardReady;
		}

		public void Click()
		{
			// Disabled right away, so repeated clicks cannot request the same reward again before
			// the callback arrives.
			_takeRewardButton.interactable = false;
			_achievement.CollectReward(delegate
			{
				// A destroyed Unity object compares equal to null, so the callback exits if the
				// item was destroyed while the claim was pending.
				if (this == null)
				{
					return;
				}
				if (_grabResourceEffectPrefab != null)
				{
					TopCanvas topCanvas = Object.FindObjectOfType<TopCanvas>();
					GrabResourceGuiEffect grabResourceGuiEffect = _grabResourceEffectPrefab.InstantiateInParent<GrabResourceGuiEffect>(topCanvas.transform);
					// After collection, LastTakenRewardLevel points at the level just claimed,
					// which is why its realReward is shown.
					grabResourceGuiEffect.Init("real", "+" + _achievement.Levels[_achievement.LastTakenRewardLevel].realReward);
					Vector3[] corners = new Vector3[4];
					_realCountText.rectTransform.GetWorldCorners(corners);
					// corners[0] is the bottom-left corner of the text. The viewport point, in the
					// range 0 to 1, is scaled by the canvas size, so (0.5, 0.25) on a 1920x1080
					// canvas becomes (960, 270).
					Vector2 anchoredPosition = CameraManager.Instance.UiCamera.WorldToViewportPoint(corners[0]);
					anchoredPosition.Scale(topCanvas.CanvasRect.size);
					(grabResourceGuiEffect.transform as RectTransform).anchoredPosition = anchoredPosition;
				}
			});
		}
	}
}
