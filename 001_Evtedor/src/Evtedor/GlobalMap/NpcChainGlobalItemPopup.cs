/*
 * Fills a map-cell popup with the cell title, reward points, streak bonus and the attack and reset
 * prices, and turns button clicks into CanvasButtonType callbacks. Init stores the data center and
 * subscribes to player level changes so the price texts refresh. Destroy removes that
 * subscription. When a restriction message is given, Init shows only that message and returns
 * before the callbacks are stored or the buttons container is shown.
 */
using System.Collections.Generic;
using Evtedor.Services.ModelServices;
using Evtedor.Tutorial;
using Evtedor.Utils;
using Evtedor.Views.Behaviours;
using lanvetor.evtedor.defData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;


namespace Evtedor.GlobalMap
{
	public class NpcChainGlobalItemPopup : GlobalItemPopupBase
	{
		[SerializeField] private GameObject _buttonsContainer;
		[SerializeField] private Text _title;
		[SerializeField] private Text _cantAttackText;
		[SerializeField] private RectTransform _rect;
		[SerializeField] private Text _buttonText;

		[SerializeField] private RectTransform _leftContainer;
		[SerializeField] private RectTransform _rightContainer;
		[SerializeField] private RectTransform _rewardContainer;
		[SerializeField] private Text _rewardValue;
		[SerializeField] private Text _rewardBonusValue;
		[SerializeField] private RectTransform _streakContainer;
		[SerializeField] private SpecialButton _attackButton;
		[SerializeField] private Text _priceButtonText;
		[SerializeField] private SpecialButton _resetButton;
		[SerializeField] private Text _priceResetButtonText;
		

		private IDataCenter _dataCenter;
		
		/// <summary>
		/// A non-null restrictionInfo selects the blocked layout, and showResetButton only matters
		/// on the normal path. defs and streakCount are accepted but not read here.
		/// </summary>
		public void Init(DefData defs, IDataCenter dataCenter, Dictionary<CanvasButtonType, UnityAction> entries, int rewardPoints, int? streakRewardPoints, int streakCount, string CellName, string restrictionInfo, bool showResetButton = false)
		{
			_dataCenter = dataCenter;
			_dataCenter.PlayerModel.LevelChanged+=InitAttackPrice;
			InitAttackPrice(_dataCenter.PlayerModel.Level);
			
			_title.text = CellName;

			if (restrictionInfo != null) {
				_rewardContainer.gameObject.SetActive(false);
				_rightContainer.gameObject.SetActive(false);
				_cantAttackText.gameObject.SetActive(true);
				_cantAttackText.text = restrictionInfo;
				return;
			}

			_resetButton.gameObject.SetActive(showResetButton);
			
			_callbacks = entries;
			_rewardValue.text = rewardPoints.ToString();
			// A null streak bonus still yields "+0", but the streak container is hidden on the
			// next step, so that text is not seen.
			_rewardBonusValue.text = string.Format("+{0}", streakRewardPoints ?? 0);

			_streakContainer.gameObject.SetActive(streakRewardPoints != null);
			_cantAttackText.gameObject.SetActive(false);
			_buttonsContainer.SetActive(true);
		}

		public void OnVisitClicked()
		{
			InvokeCallback(CanvasButtonType.PreviewBase); 
		}

		public void OnAttackClicked()
		{
			InvokeCallback(CanvasButtonType.StartBattle);
		}

		public void OnResetClicked()
		{
			InvokeCallback(CanvasButtonType.Reset);
		}

		public override void Destroy()
		{
			base.Destroy();
			// _dataCenter stays null if Init was never called, and then there is no subscription
			// to remove.
			if (_dataCenter != null) {
				_dataCenter.PlayerModel.LevelChanged-=InitAttackPrice;
			}
		}

		/// <summary>
		/// The level argument is ignored. Both texts show the same current AttackCost, formatted by
		/// Formatter.SplitNumber.
		/// </summary>
		private void InitAttackPrice(int level)
		{
			_priceButtonText.text=Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
			_priceResetButtonText.text=Formatter.SplitNumber(_dataCenter.PlayerModel.AttackCost);
		}
	}
}
