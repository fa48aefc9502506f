/*
 * Builds and positions the floating UI over a location map item. It uses two containers, each
 * created on first use. The persistent one sits under the dynamic canvas's persistent container
 * and holds the time and health bars, the user name, the tooltip and the info bubble. The
 * temporary one holds the button menu and a vertical layout with the labels, and is used while the
 * menu is shown. A container is destroyed once its last child has been detached. Button state set
 * before InitButtons is parked in a delayed table and merged in later.
 */
namespace Evtedor.Views.Behaviours
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.UI;
	using Evtedor.Views;
	using Elravan.Log;
	using Evtedor.Ads;
	using Evtedor.Common;
	using Evtedor.Gui.Canvases;
	using Evtedor.Gui.Controllers.Elements;
	using UnityEngine.Events;

	
	public sealed class LocationMapItemMenuManager : MapItemMenuManager
	{
		/// <summary>
		/// Extra factor for the persistent container and the temporary layout, but not for the
		/// buttons, which take only the UI scale ratio. At ratio 1 the persistent container ends up
		/// at scale 0.1.
		/// </summary>
		private const float _baseContainersScale = 0.1f;
		
		private RectTransform _persistentContainer;
		private RectTransform _temporaryContainer;
		private RectTransform _temporaryLayout;
		private CanvasGroup _temporaryLayoutCanvasGroup;

		private RectTransform _timeProgressBar;
		private RectTransform _healthProgressBar;
		private RectTransform _userName;
		private MapItemMenuLabels _labels;
		private string _buttonsText;
		private MapItemMenuButtons _buttons;
		private MapItemTooltip _tooltip;
		private InfoBubble _infoBubble;

		/// <summary>
		/// One instance shared with every labels view that CreateLabels makes. SetupLabels only
		/// fills it, while SetEffectData and SetStats also push it to a live labels view.
		/// </summary>
		private readonly MapItemMenuLabels.LabelsData _labelsData = new MapItemMenuLabels.LabelsData();
		/// <summary>
		/// Button state for the current menu, keyed by button type and rebuilt by InitButtons. Its
		/// count picks the menu prefab.
		/// </summary>
		private readonly Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> _buttonData = new Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo>();
		/// <summary>
		/// State set through GrayOutButton, EnableButton or SetExtraButtonInfo before InitButtons
		/// listed that button. InitButtons reuses a matching entry and then clears the table, so
		/// entries for buttons it does not list are dropped.
		/// </summary>
		private readonly Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo> _delayedButtonData = new Dictionary<CanvasButtonType, MapItemMenuButton.ButtonInfo>();

		/// <summary>
		/// Last scale given to UpdateTemporaryContainer, reused by CreateButtons to place a new
		/// menu at once instead of waiting for the next view update.
		/// </summary>
		private float _oldScale = 1f;

		/// <summary>
		/// Null when the base settings object is not a LocationMapItemSettings, which only
		/// CreateLabels checks.
		/// </summary>
		private LocationMapItemSettings Settings
		{
			get { return _settings as LocationMapItemSettings; }
		}	

		/// <summary>
		/// Stores label data and the buttons text without refreshing a live labels view, so the
		/// values appear the next time labels are created. The buttons text is also what
		/// AddUserName shows and what the button menu is initialized with.
		/// </summary>
		public void SetupLabels(string captionText, string levelText, int? fusionCounter, List<string> bonusTexts, string buttonsText,
			Dictionary<MapItemMenuLabels.StatKey, float> stats, List<MapItemMenuLabels.EffectData> effectData)
		{
			_labelsData.CaptionText = captionText;
			_labelsData.BonusTexts = bonusTexts;
			_labelsData.LevelText = levelText;
			_labelsData.Stats = stats;
			_labelsData.FusionCounter = fusionCounter;
			_labelsData.Effects = effectData;
			_buttonsText = buttonsText;
		}

		public void SetEffectData(List< MapItemMenuLabels.EffectData> effectData)
		{
			_labelsData.Effects = effectData;
			if (_labels != null)
				_labels.SetData(_labelsData);
		}
		
		public void SetStats(Dictionary<MapItemMenuLabels.StatKey, float> stats, List<MapItemMenuLabels.EffectData> effectData)
		{
			_labelsData.Stats = stats;
			_labelsData.Effects = effectData;
			if (_labels != null)
				_labels.SetData(_labelsData);
		}

		/// <summary>
		/// Rebuilds the button table from the callbacks. The ad speed-up button is left out when no
		/// building-speedup ad is available, so it counts neither towards ButtonsCount nor towards
		/// the prefab choice. A delayed entry of the same type keeps its state and only gets the
		/// new action. A menu already on screen is recreated so the change shows at once.
		/// </summary>
		public override void InitButtons(Dictionary<CanvasButtonType, UnityAction> buttonCallbacks)
		{
			_buttonData.Clear();
			foreach (KeyValuePair<CanvasButtonType, UnityAction> callback in buttonCallbacks)
			{
				if (callback.Key == CanvasButtonType.SpeedUpAd
				    && !AdsManager.Instance.IsAdAvailable(AdsManager.AdPlacements.BuildingSpeedup))
					continue;

				MapItemMenuButton.ButtonInfo buttonInfo;
				if(!_delayedButtonData.TryGetValue(callback.Key, out buttonInfo))
					buttonInfo = new MapItemMenuButton.ButtonInfo();
				
				buttonInfo.Action = callback.Value;
				_buttonData[callback.Key] = buttonInfo;
			}
			_delayedButtonData.Clear();
			
			// update existing menu
			if (_buttons != null)
				CreateButtons();
		}

		public override int ButtonsCount()
		{
			return _buttonData.Count;
		}
		
		/// <summary>
		/// Creates the container and clears the camera cache only on first use, but sets enabled on
		/// every call.
		/// </summary>
		private RectTransform GetPersistentContainer()
		{
			if(_persistentContainer == null)
			{
				_persistentContainer = CreateContainerObject("MapItemUI_" + _parentName, _dynamicCanvas.PersistentContainer);
				ClearCameraCache();
			}
			enabled = true;
			return _persistentContainer;
		}
		
		/// <summary>
		/// Destroys the container only once nothing is left in it. Callers detach the child they
		/// remove before calling this, because Destroy takes effect at the end of the frame and a
		/// child still attached would be counted.
		/// </summary>
		private void ReleasePersistentContainer()
		{
			if(_persistentContainer == null || _persistentContainer.childCount > 0)
				return;

			Destroy(_persistentContainer.gameObject);
			_persistentContainer = null;
			UpdateEnabled();
		}
		
		private RectTransform GetTemporaryContainer()
		{
			if(_temporaryContainer == null)
			{
				_temporaryContainer = CreateContainerObject("MapItemUI_" + _parentName, _dynamicCanvas.TemporaryContainer);
				ClearCameraCache();
			}
			enabled = true;
			return _temporaryContainer;
		}
		
		/// <summary>
		/// Same empty-only rule as the persistent container. Reached from ReleaseTemporaryLayout
		/// and after a button hide animation.
		/// </summary>
		private void ReleaseTemporaryContainer()
		{
			//If we have the temporary container and no child, it means we need to release it
			if(_temporaryContainer == null || _temporaryContainer.childCount > 0)
				return;

			Destroy(_temporaryContainer.gameObject);
			_temporaryContainer = null;
			UpdateEnabled();
		}
		
		/// <summary>
		/// Anchored at the container's top center with a bottom-center pivot, so a height change
		/// extends the layout upward from where it is placed. Children stack bottom-aligned without
		/// being stretched. The canvas group lets UpdateShowMenu hide it for a frame.
		/// </summary>
		private RectTransform GetTemporaryLayout()
		{
			if (_temporaryLayout == null)
			{
				_temporaryLayout = CreateContainerObject("Layout", GetTemporaryContainer());

				_temporaryLayout.anchorMin = _temporaryLayout.anchorMax = new Vector2(0.5f, 1f);
				_temporaryLayout.pivot = new Vector2(0.5f, 0f);

				var verticalLayout = _temporaryLayout.gameObject.AddComponent<VerticalLayoutGroup>();
				verticalLayout.childAlignment = TextAnchor.LowerCenter;
				verticalLayout.childForceExpandWidth = verticalLayout.childForceExpandHeight = false;
				_temporaryLayoutCanvasGroup = _temporaryLayout.gameObject.AddComponent<CanvasGroup>();
			}
			return _temporaryLayout;
		}
		
		/// <summary>
		/// Destroys the layout only when it is empty, then lets the temporary container go too if
		/// the layout was its last child. Detaching the layout first is what lets that check see
		/// zero children.
		/// </summary>
		private void ReleaseTemporaryLayout()
		{
			if(_temporaryLayout == null || _temporaryLayout.childCount > 0)
				return;
			
			_temporaryLayout.SetParent(null);
			Destroy(_temporaryLayout.gameObject);
			ReleaseTemporaryContainer();
			_temporaryLayout = null;
			_temporaryLayoutCanvasGroup = null;
		}
		
		private void UpdateEnabled()
		{
			enabled = (_temporaryContainer != null || _persistentContainer != null);
		}
		
		/// <summary>
		/// New containers are anchored to the parent's lower-left corner, so their anchoredPosition
		/// is an offset from that corner, which is how the update methods place them.
		/// </summary>
		private RectTransform CreateContainerObject(string containerName, Transform parent)
		{
			var containerObject = new GameObject(containerName, typeof(RectTransform));
			containerObject.transform.InitializeParent(parent);
			var result = (RectTransform)containerObject.transform;
			result.anchorMin = result.anchorMax = Vector2.zero;
			return result;
		}

		protected override Evtedor.Common.CameraType CameraType
		{
			get { return Evtedor.Common.CameraType.LocalIsland; }
		}

		/// <summary>
		/// With a bar already present, a normal call only restarts it with the new duration,
		/// elapsed time and icon, keeping the old background setting. An expiring-lifetime call
		/// instead destroys it and builds a new one from the lifetime prefab. A new bar goes into
		/// the temporary layout when the menu is open and otherwise into the persistent container.
		/// Icon and background apply only to the normal prefab.
		/// </summary>
		public void AddTimeProgressBar(long duration, long elapsedTime,
			string iconKey = null, bool showIconBackground = true, bool expireDurationProgress = false)
		{
			// avoid double adding
			if (_timeProgressBar != null)
			{
				if (expireDurationProgress)
					RemoveTimeProgressBar();
				else
				{
					UpdateTimeProgressBar(duration, elapsedTime, iconKey);
					return;
				}
			}
			
			var progressBarObject = UnityEngine.Object.Instantiate(expireDurationProgress
				? Settings.LifeTimeTimerPrefab
				: Settings.ProgressBarPrefab);
			_timeProgressBar = (RectTransform) progressBarObject.transform;
			_timeProgressBar.gameObject.SetActive(true);
			var progressBar = _timeProgressBar.GetComponent<TimeProgressBar>();

			if (_menuShown)
				MoveTimeProgressBarToTemporaryContainer();
			else
				MoveTimeProgressBarToPersistentContainer();

			if (!expireDurationProgress)
			{
				progressBar.SetIcon(iconKey);
				progressBar.ShowBackgroundSlot(showIconBackground);
			}
			progressBar.StartTick(duration, elapsedTime);
		}
 
		/// <summary>
		/// Needs an existing bar; AddTimeProgressBar calls it only in that case.
		/// </summary>
		public void UpdateTimeProgressBar(long duration, long elapsedTime, string iconKey)
		{
			var progressBar =  _timeProgressBar.GetComponent<TimeProgressBar>();
			progressBar.SetIcon(iconKey);
			progressBar.StartTick(duration, elapsedTime);
		}

		/// <summary>
		/// The button menu and labels are not in the list and keep their state. Widgets that were
		/// never created are skipped.
		/// </summary>
		public void SetHidden(bool value)
		{
			var hideable = new List<Component>()
			{
				_timeProgressBar,
				_healthProgressBar,
				_userName,
				_tooltip,
				_infoBubble
			};
			
			foreach(var item in hideable)
			{
				if(item != null) item.gameObject.SetActive(!value);
			}
		}

		/// <summary>
		/// Only the persistent container is checked for release here, whichever container held the
		/// bar.
		/// </summary>
		public void RemoveTimeProgressBar()
		{
			// avoid double removing
			if (_timeProgressBar != null)
			{
				_timeProgressBar.transform.SetParent(null);
				Destroy(_timeProgressBar.gameObject);
				_timeProgressBar = null;
				ReleasePersistentContainer();
			}
		}
		
		/// <summary>
		/// Moves the existing bar instead of recreating it. It then drops the persistent container
		/// if the bar was its last child.
		/// </summary>
		private void MoveTimeProgressBarToTemporaryContainer()
		{
			if (_timeProgressBar != null)
			{
				_timeProgressBar.InitializeParent(GetTemporaryLayout());
				ReleasePersistentContainer();
			}
		}

		/// <summary>
		/// After the move, the temporary layout and then the temporary container are destroyed if
		/// this leaves them empty.
		/// </summary>
		private void MoveTimeProgressBarToPersistentContainer()
		{
			if (_timeProgressBar != null)
			{
				_timeProgressBar.InitializeParent(GetPersistentContainer());
				ReleaseTemporaryLayout();
			}
		}

		/// <summary>
		/// A second call is ignored, including its damage proxy.
		/// </summary>
		public void AddHealthProgressBar(Assets.Scripts.Evtedor.Views.IDamageStateProxy damageProxy)
		{
			// avoid double adding
			if (_healthProgressBar != null)
				return;

			var healthBar = Settings.HealthBarPrefab.InstantiateInParent<HealthProgressBar>(GetPersistentContainer(), false);
			_healthProgressBar = (RectTransform) healthBar.transform;
			healthBar.Init(damageProxy);
		}

		public void RemoveHealthProgressBar()
		{
			if (_healthProgressBar == null)
				return;

			_healthProgressBar.transform.SetParent(null);
			Destroy(_healthProgressBar.gameObject);
			_healthProgressBar = null;
			ReleasePersistentContainer();
		}

		/// <summary>
		/// Shows the buttons text stored by SetupLabels, so that must run first for a name to
		/// appear. A second call is ignored and does not refresh the text.
		/// </summary>
		public void AddUserName()
		{
			// avoid double adding
			if (_userName != null)
				return;

			var userNameObject = Settings.UserNamePrefab.InstantiateInParent(GetPersistentContainer(), false);
			var text = userNameObject.GetComponentInChildren<Text>();
			_userName = (RectTransform) userNameObject.transform;
			text.text = _buttonsText;
		}

		public void RemoveUserName()
		{
			if (_userName == null)
				return;

			_userName.transform.SetParent(null);
			Destroy(_userName.gameObject);
			_userName = null;
			ReleasePersistentContainer();
		}
		
		/// <summary>
		/// Labels are created before the time bar is moved, so they come first in the layout and
		/// stack above the bar. On hide, DestroyLabels cannot release the layout while the bar is
		/// still in it. Moving the bar out then empties the layout and destroys it. The temporary
		/// container lasts until the button hide animation ends.
		/// </summary>
		protected override void UpdateShowMenu()
		{
			LateUpdate();
			
			if (_menuShown && gameObject.activeInHierarchy)
			{	
				CreateButtons();
				CreateLabels();
				MoveTimeProgressBarToTemporaryContainer(); // try don't recreate progress bar when moving from one canvas to another
				if (_temporaryLayoutCanvasGroup != null)
					_temporaryLayoutCanvasGroup.alpha = 0f; // avoid flickering
				// Alpha comes back after the end of the frame, once the layout has had a chance to
				// be positioned.
				StartCoroutine(OnMenuInitialized());
			}
			else
			{
				DestroyButtons();
				DestroyLabels();
				MoveTimeProgressBarToPersistentContainer();
			}
		}
		
		/// <summary>
		/// Replaces any current menu at once, without the hide animation. The prefab is chosen by
		/// button count, so three buttons use the third menu prefab.
		/// </summary>
		private void CreateButtons()
		{
			// destroy current
			if (_buttons != null)
				Destroy(_buttons.gameObject);

			if (_buttonData.Count == 0)
				return;

			var buttonsPrefab = Settings.GetMenuPrefab(_buttonData.Count);
			_buttons = buttonsPrefab.InstantiateInParent<MapItemMenuButtons>(GetTemporaryContainer(), false);
			_buttons.Init(Settings, _buttonData, _buttonsText);
			UpdateTemporaryContainer(_oldScale); // recalculate positions after buttons deleted or added
			_buttons.AnimateShow();
		}
		
		/// <summary>
		/// The field is cleared before hiding so a new menu can be created while the old one
		/// animates out. When the dynamic canvas is inactive, the animation is skipped and the menu
		/// is destroyed immediately.
		/// </summary>
		private void DestroyButtons()
		{
			if (_buttons == null) 
				return;

			var tempButtons = _buttons;
			_buttons = null;

			if (!DynamicCanvas.Instance.gameObject.activeInHierarchy)
			{
				//Just destroy faster to avoid the maximum amount of draw calls
				OnHideAnimationStoped(tempButtons);
			}
			else
			{
				tempButtons.AnimateHide(delegate
				{
					OnHideAnimationStoped(tempButtons);
				});
			}
		}

		/// <summary>
		/// The temporary container is released only if the menu is still hidden when the animation
		/// ends. If the menu was reopened in the meantime, the container is kept for the new one.
		/// </summary>
		private void OnHideAnimationStoped(MapItemMenuButtons buttons)
		{
			buttons.transform.SetParent(null);
			Destroy(buttons.gameObject);
			if (!_menuShown)
				ReleaseTemporaryContainer();
		}
		
		/// <summary>
		/// Creates the temporary layout and container if needed, then hands the new labels the
		/// shared label data.
		/// </summary>
		private void CreateLabels()
		{
			if(Settings == null)
				return;

			_labels = Settings.LabelsPrefab.InstantiateInParent<MapItemMenuLabels>(GetTemporaryLayout(), false);
			_labels.SetData(_labelsData);
		}
		
		private void DestroyLabels()
		{
			if (_labels != null)
			{
				_labels.transform.SetParent(null);
				Destroy(_labels.gameObject);
				ReleaseTemporaryLayout();
				_labels = null;
			}
		}

		private IEnumerator OnMenuInitialized()
		{
			// reset alpha after move to actual position
			yield return new WaitForEndOfFrame();
			if(_temporaryLayoutCanvasGroup != null)
				_temporaryLayoutCanvasGroup.alpha = 1f;
			ClearCameraCache();
		}
		
		/// <summary>
		/// Looks in the current table, then in the delayed one. Otherwise it creates a delayed
		/// entry that the next InitButtons merges in.
		/// </summary>
		private MapItemMenuButton.ButtonInfo GetButtonInfo(CanvasButtonType type)
		{
			MapItemMenuButton.ButtonInfo info;
			//First try to get immediate button
			if(_buttonData.TryGetValue(type, out info))
				return info;
			
			//If it is not exist get postponed one
			if (_delayedButtonData.TryGetValue(type, out info))
				return info;
			
			// new buttons info (when button created, but state was changed before) goes to delayed data
			Tracer.LogWarning("Trying to change button settings of button " + type + " when it doesn't exist (InitButtons is not called, or called without this button). Refactor this please!", TagType.Gui);
			return _delayedButtonData[type] = new MapItemMenuButton.ButtonInfo();
		}
		
		/// <summary>
		/// Also true for buttons that only have delayed state, that is, before InitButtons lists
		/// them.
		/// </summary>
		public bool HasButton(CanvasButtonType type)
		{
			return _buttonData.ContainsKey(type) || _delayedButtonData.ContainsKey(type);
		}

		/// <summary>
		/// Records the state so a rebuilt menu keeps it, and pushes it to a live menu; EnableButton
		/// and SetExtraButtonInfo work the same way.
		/// </summary>
		public void GrayOutButton(CanvasButtonType type, bool grayOut)
		{
			var info = GetButtonInfo(type);
			info.GrayOut = grayOut;
			if (_buttons != null)
				_buttons.SetButtonInfo(type, info); // update existing button if exist
		}

		public void EnableButton(CanvasButtonType type, bool enable)
		{
			var info = GetButtonInfo(type);
			info.Enable = enable;
			if (_buttons != null)
				_buttons.SetButtonInfo(type, info); // update existing button if exist
		}

		public void SetExtraButtonInfo(CanvasButtonType type, string text, bool hideIcon = false)
		{
			var info = GetButtonInfo(type);
			info.ExtraText = text;
			info.HideExtraIcon = hideIcon;
			if (_buttons != null)
				_buttons.SetButtonInfo(type, info); // update existing button if exist
		}

		/// <summary>
		/// Reaches only a live menu. The value is not kept in the button table, so a menu rebuilt
		/// later lacks it, and ShowPlusButtonIcon behaves alike.
		/// </summary>
		public void SetButtonValue(CanvasButtonType type, string value)
		{
			if (_buttons != null)
				_buttons.SetButtonValue(type, value); // update existing button if exist
		}

		public void ShowPlusButtonIcon(CanvasButtonType type)
		{
			if (_buttons != null)
				_buttons.ShowPlusButtonIcon(type); 
		}		
		
		/// <summary>
		/// Skips the work when nothing would be placed: there is no persistent container and no
		/// shown temporary one.
		/// </summary>
		protected override void UpdateView()
		{
			if (_persistentContainer == null && (_temporaryContainer == null || !_menuShown))
				return;

			var uiScaleRatio = GetUIScaleRatio();
			UpdatePersistentContainer(uiScaleRatio);
			UpdateTemporaryContainer(uiScaleRatio);
		}
		
		/// <summary>
		/// Stores the scale before the early return so CreateButtons later uses the latest value.
		/// The container follows the item point, and the buttons sit at the bottom anchor relative
		/// to it.
		/// </summary>
		private void UpdateTemporaryContainer(float scale)
		{
			_oldScale = scale;
			
			if (_temporaryContainer == null || !_menuShown)
				return;

			_temporaryContainer.anchoredPosition = _cameraManager.GetCanvasPosition(_camera, FollowPoint);

			var targetScale = Vector3.one * scale;
			var canvasTopPos = _cameraManager.GetCanvasPosition(_camera, FollowPoint + _topGuiAnchor);
			var canvasBottomPos = _cameraManager.GetCanvasPosition(_camera, FollowPoint + _bottomGuiAnchor);

			// update position of buttons
			if (_buttons != null)
			{
				((RectTransform) _buttons.transform).anchoredPosition = canvasBottomPos - _temporaryContainer.anchoredPosition;
				_buttons.transform.localScale = targetScale;
			}
			
			// scale progress bar back
			var barLevelRatio = scale < 1f ? 1f + (1f - scale) : 1f; 
			
			// calculate tooltip and labels metrics required for determine the progress bar position
			var totalHeight = canvasTopPos.y - canvasBottomPos.y;
			if (_labels != null)
				totalHeight = Mathf.Max(0f, totalHeight - _labels.HeightExceptCaption);
			// update progress bars
			if(_timeProgressBar != null)
				_timeProgressBar.localScale = Vector3.one * barLevelRatio;

			// update menu main container
			if (_temporaryLayout != null)
			{
				// Height added on top of the layout's preferred height is the canvas gap between
				// the top and bottom anchors, less the label height apart from the caption, and
				// never negative. With top at 300, bottom at 100 and 50 of labels it is 150.
				_temporaryLayout.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _temporaryLayout.GetComponent<VerticalLayoutGroup>().preferredHeight + totalHeight);
				_temporaryLayout.anchoredPosition = canvasBottomPos - _temporaryContainer.anchoredPosition;
				// Below scale 1 the ratio is 2 minus the scale, so the layout grows as the item
				// shrinks. For example, 0.8 gives 1.2 and a layout scale of 0.8 × 1.2 × 0.1 =
				// 0.096, while the time bar inside gets a further 1.2.
				_temporaryLayout.localScale = targetScale * barLevelRatio * _baseContainersScale;
			}
		}

		/// <summary>
		/// Follows the top anchor through the local island camera fetched from CameraManager rather
		/// than the cached camera, and gets the extra 0.1 factor.
		/// </summary>
		private void UpdatePersistentContainer(float scale)
		{
			if(_persistentContainer == null)
				return;
			
			_persistentContainer.anchoredPosition = CameraManager.Instance.GetCanvasPosition(CameraManager.Instance.GetCamera(Evtedor.Common.CameraType.LocalIsland).GetComponent<Camera>(), FollowPoint + _topGuiAnchor);
			_persistentContainer.transform.localScale = Vector3.one * scale * _baseContainersScale;
		}

		/// <summary>
		/// Destroying each container also destroys the widgets inside it, which is why only
		/// references are cleared afterwards.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();

			if (_temporaryContainer != null)
			{
				UnityEngine.Object.Destroy(_temporaryContainer.gameObject);
				_temporaryContainer = null;
			}
			
			if (_persistentContainer != null)
			{
				UnityEngine.Object.Destroy(_persistentContainer.gameObject);
				_persistentContainer = null;
			}

			_buttonData.Clear();
			_delayedButtonData.Clear();
			
			_temporaryLayoutCanvasGroup = null;
			_temporaryLayout = null;
			_labels = null;
			_buttons = null;
			_tooltip = null;
			_timeProgressBar = null;
			_healthProgressBar = null;
		}

		/// <summary>
		/// Reuses an existing tooltip and only changes its text.
		/// </summary>
		public void ShowTooltip(string text)
		{
			if (_tooltip == null)
				_tooltip = Settings.TooltipPrefab.InstantiateInParent<MapItemTooltip>(GetPersistentContainer(), false);
			_tooltip.SetText(text);
		}

		public void HideTooltip()
		{
			if (_tooltip != null)
			{
				_tooltip.transform.SetParent(null);
				Destroy(_tooltip.gameObject);
				ReleasePersistentContainer();
				_tooltip = null;
			}
		}
		
		/// <summary>
		/// Always replaces an existing bubble, so the new icon and callback take effect.
		/// </summary>
		public void ShowInfoBubble(string iconId, Action clickCallback)
		{
			HideInfoBubble();
			_infoBubble = Settings.InfoBubblePrefab.InstantiateInParent<InfoBubble>(GetPersistentContainer(), false);
			_infoBubble.Init(iconId, clickCallback);
		}
		
		public void HideInfoBubble()
		{
			if (_infoBubble != null)
			{
				_infoBubble.transform.SetParent(null);
				Destroy(_infoBubble.gameObject);
				ReleasePersistentContainer();
				_infoBubble = null;
			}
		}
	}
}
