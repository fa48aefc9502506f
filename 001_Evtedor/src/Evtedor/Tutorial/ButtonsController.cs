/*
 * Tracks tutorial-relevant buttons and toggles by GameObject instance id and applies tutorial
 * effects to them: tutorial locks, arrow overlays, highlight materials and click listeners. Each
 * public request becomes a SetupButton in a pending list. It is applied at once to at most one
 * matching active button, and RegisterButton applies it again to buttons that register later.
 * Consumable setups leave the list after their first successful application. Arrows and
 * highlighted images sit in dictionaries keyed by id, so they can be removed per button or all
 * together. Arrow placement needs SetArrowPrefab and SetArrowContainer to have been called, and
 * highlighting needs SetSelectedButtonMaterial.
 */
using System;
using Elravan;
using Elravan.Log;
using System.Collections.Generic;
using System.Linq;
using Evtedor.Common;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers;
using Evtedor.Tutorial.Helpers;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Tutorial
{
	public class ButtonsController
	{
		/// <summary>
		/// One pending tutorial request. The type field selects its handler in setupHandlers, and
		/// only the fields used by that type are filled, e.g. onClick for AddListner or the arrow
		/// fields for AddArrow.
		/// </summary>
		private class SetupButton
		{
			public string name;
			/// <summary>
			/// When true, the setup is removed from _setupButtons after its first application to a
			/// button; otherwise it keeps applying to every later matching registration.
			/// </summary>
			public bool consumable;
			public Type type;

			public bool enabled;

			/// <summary>
			/// hasArrow and hasMaterial let RemoveAllArrows and RemoveAllMaterials find their own
			/// setups in the pending list.
			/// </summary>
			public bool hasArrow;
			public ArrowTarget arrowTarget;
			public bool placeArrowInButton;
			/// <summary>
			/// The default uniform scale; AddButtonArrow overwrites it with additionalParams.scale.
			/// </summary>
			public float arrowScale = 1;

			public bool hasMaterial;

		    public AdditionalParams additionalParams;
            public UnityEngine.Events.UnityAction onClick;
			public Action beforeClick;


			public SetupButton(Type typeValue, string nameValue, AdditionalParams additionalParams)
			{
				type = typeValue;
				name = nameValue;
				consumable = additionalParams.consumable;
				this.additionalParams = additionalParams;
			}

			public enum Type
			{
				Enable,
				AddArrow,
				AddMaterial,
				AddListner,
			    AddBeforeClickListner
			}
		}

		/// <summary>
		/// Created eagerly when the class loads, and reached through Instance.
		/// </summary>
		private static volatile ButtonsController _instance = new ButtonsController();
		/// <summary>
		/// Toggles and buttons are keyed by GameObject.GetInstanceID, so registering the same
		/// object twice is ignored.
		/// </summary>
		IDictionary<int, SpecialToggle> _toggles;
		/// <summary>
		/// Created as a SortedDictionary, so enumeration follows instance-id order. The LastAdded
		/// chooser ranks buttons by their position in this order.
		/// </summary>
		IDictionary<int, SpecialButton> _buttons;

		/// <summary>
		/// When null, newly registered buttons keep their own lock state. Otherwise they are locked
		/// under the tutorial token whenever the value is false.
		/// </summary>
		bool? _newButtonEnableStatus;
		List<SetupButton> _setupButtons;

		Dictionary<SetupButton.Type, Action<SetupButton, SpecialButton>> setupHandlers;

		GameObject _arrowPrefab;
		/// <summary>
		/// The arrow GameObject shown for each button, keyed by the button's instance id.
		/// </summary>
		Dictionary<int, GameObject> _arrows;
		float _arrowStartRotation;
		TopCanvas _arrowsContainer;

		/// <summary>
		/// Images that received the tutorial material, keyed by the owning button's id so the
		/// material can be reset later.
		/// </summary>
		Dictionary<int, UnityEngine.UI.Image> _imagesWithMaterials;
		Material _selectedButtonMaterial;

		bool _enabled = true;

		/// <summary>
		/// Separate token objects passed as the owner argument to Lock and GuiEffect calls, so
		/// tutorial locks, batch locks and the tutorial material each use their own key.
		/// </summary>
		readonly object _tutorialMaterialToken = new object();
		public readonly object _tutorialLockToken = new object();
        public readonly object _batchLockToken = new object();

		/// <summary>
		/// _enabled starts true, so the Enable call here always runs.
		/// </summary>
		private ButtonsController()
		{
			_toggles = new Dictionary<int, SpecialToggle>();
			_buttons = new SortedDictionary<int, SpecialButton>();
			_setupButtons = new List<SetupButton>();
			_arrows = new Dictionary<int, GameObject>();
			_imagesWithMaterials = new Dictionary<int, Image>();

			InitSetupHandlers();
			if(_enabled)
			{
				Enable();
			}
		}

        #region Lock/Unlock ui for batch

        /// <summary>
        /// Applies or lifts the batch lock on every registered button and toggle; LockButton and
        /// LockToggle skip objects without LockOnBatch. Returns an empty list when there are none.
        /// </summary>
        public void LockAllButtons(bool locked)
		{
            foreach (var button in _buttons.Values)
			{
			    LockButton(button, locked);
			}

			foreach (var toggle in _toggles.Values)
			{
				LockToggle(toggle, locked);
			}
		}

        /// <summary>
        /// Looks only at direct children of TopCanvas, not deeper descendants; returns an empty
        /// list when none carries a HelpTooltip.
        /// </summary>
        public List<HelpTooltip> TryGetHelpTooltips()
        {
            var result = new List<HelpTooltip>();
            var topCanvasContainer = TopCanvas.Instance.gameObject;

            for (int i = 0; i< topCanvasContainer.transform.childCount; i++)
            {
                var helpTooltip = topCanvasContainer.transform.GetChild(i).GetComponent<HelpTooltip>();
                if (helpTooltip != null)
                {
                    result.Add(helpTooltip);
                }
            }

            return result;
        }

	    /// <summary>
	    /// GetComponentInChildren searches the whole hierarchy, including TopCanvas itself, but by
	    /// default only active objects, so results can differ from TryGetHelpTooltips.
	    /// </summary>
	    public bool FastCheckIfAnyTooltipOpened()
	    {
            return TopCanvas.Instance.gameObject.GetComponentInChildren<HelpTooltip>() != null;
        }

        #endregion

        /// <summary>
        /// Desaturation and the lock under _batchLockToken are switched together by locked.
        /// </summary>
        private void LockButton(SpecialButton b, bool locked)
		{
            if (!b.LockOnBatch)
                return;

		    GuiEffect.DesaturateEnable(locked, b.gameObject, this, b.DesaturateTextOnLock, UiLockController.LockedMaterial);
            b.Lock(locked, _batchLockToken);
		}

		private void LockToggle(SpecialToggle b, bool locked)
		{
            if (!b.LockOnBatch)
                return;

            GuiEffect.DesaturateEnable(locked, b.gameObject, this, b.DesaturateTextOnLock, UiLockController.LockedMaterial);
			b.Lock(locked, _batchLockToken);
		}

		/// <summary>
		/// Iterates over a copy because consumable setups are removed from _setupButtons inside the
		/// loop. Unlike TryApplySetup, it ignores activeInHierarchy and the priority chooser, so
		/// the new button gets every setup whose name fits.
		/// </summary>
		private void TryApplySetupToButton(SpecialButton button)
		{
			if (_setupButtons.Count == 0)
			{
				return;
			}
			var setupCopy = _setupButtons.GetRange(0, _setupButtons.Count);
			foreach (var setup in setupCopy)
			{
				if (IsButtonFitsForSetup(setup, button))
				{
					ApplySetupToButton(setup, button);
					if (setup.consumable)
					{
						_setupButtons.Remove(setup);
					}
				}
			}
		}

		/// <summary>
		/// Contains is a substring test, e.g. setup name "Shop" fits TutorialName "ShopButton".
		/// Exact requires equality, and any other matching value throws.
		/// </summary>
		private bool IsButtonFitsForSetup(SetupButton setup, SpecialButton button)
		{
			switch (setup.additionalParams.buttonMatching)
			{
                case TutorialButtonNameMatching.Contains:
					return button.TutorialName.Contains(setup.name);
                case TutorialButtonNameMatching.Exact:
					return button.TutorialName == setup.name;
				default:
					throw new Exception("Unhandlen TutorialButtonNameMatching type");
			}
		}

		/// <summary>
		/// Every SetupButton.Type needs an entry here, or ApplySetupToButton throws
		/// KeyNotFoundException for it.
		/// </summary>
		private void InitSetupHandlers()
		{
			setupHandlers = new Dictionary<SetupButton.Type, Action<SetupButton, SpecialButton>>(){
				{ SetupButton.Type.Enable, ApplySetButtonEnabled },
				{ SetupButton.Type.AddArrow, ApplyAddButtonArrow },
				{ SetupButton.Type.AddMaterial, ApplyAddButtonMaterial },
				{ SetupButton.Type.AddListner, ApplyButtonListener },
                { SetupButton.Type.AddBeforeClickListner, ApplyBeforeClickButtonListener }
			};
		}

		private void ApplySetupToButton(SetupButton setup, SpecialButton button)
		{
			setupHandlers[setup.type](setup, button);
		}

		public static ButtonsController Instance { get { return _instance; } }

		/// <summary>
		/// Ignored while disabled or when the object is already registered. The order matters: the
		/// default tutorial lock comes first, then pending setups (an Enable setup can override
		/// that lock), then the batch lock if the UI is locked.
		/// </summary>
		public void RegisterButton(SpecialButton button)
		{
			if (!_enabled)
			{
				return;
			}
			var id = button.gameObject.GetInstanceID();
			if (_buttons.ContainsKey(id))
			{
				return;
			}
			_buttons[id] = button;

			if (_newButtonEnableStatus != null)
			{
				button.Lock(!_newButtonEnableStatus.Value, _tutorialLockToken);
			}

			TryApplySetupToButton(button);

            if (UiLockController.Locked)
                LockButton(button, true);
        }

		/// <summary>
		/// Destroys the button's arrow and resets its material; each step does nothing if that
		/// effect is absent.
		/// </summary>
		public void DropButtonEffects(SpecialButton button)
		{
			RemoveButtonArrow(button.gameObject.GetInstanceID());
			RemoveButtonMaterial(button.gameObject.GetInstanceID());
		}

		/// <summary>
		/// Effects are dropped only when the button was actually registered.
		/// </summary>
		public void UnregisterButton(SpecialButton button)
		{
			if (!_enabled)
			{
				return;
			}
			if (!_buttons.Remove(button.gameObject.GetInstanceID()))
			{
				return;
			}
			DropButtonEffects(button);
		}

		public void RegisterToggle(SpecialToggle toggle)
		{
			if (!_enabled)
			{
				return;
			}
			var id = toggle.gameObject.GetInstanceID();
			if (_toggles.ContainsKey(id))
			{
				return;
			}
			_toggles[id] = toggle;

            if (UiLockController.Locked)
                LockToggle(toggle, true);
		}

		public void UnregisterToggle(SpecialToggle toggle)
		{
			if (!_enabled)
			{
				return;
			}
			_toggles.Remove(toggle.gameObject.GetInstanceID());
		}

		public void SetNewButtonEnableStatus(bool? enableStatus)
		{
			_newButtonEnableStatus = enableStatus;
		}

		/// <summary>
		/// The setup is stored before it is applied, so it also reaches buttons that register
		/// later, not only the one matching button found now.
		/// </summary>
		public void SetButtonEnabled(string name, bool enabled, AdditionalParams additionalParams)
		{
		    var setupButton = new SetupButton(SetupButton.Type.Enable, name, additionalParams);
			setupButton.enabled = enabled;
			_setupButtons.Add(setupButton);

			TryApplySetup(setupButton);
		}

		/// <summary>
		/// A consumable setup is removed only when a target was found; otherwise it stays pending
		/// for RegisterButton.
		/// </summary>
		private void TryApplySetup(SetupButton setup)
		{
			var targetButtons = GetTargetButtons(setup);
			foreach (var button in targetButtons)
			{
				ApplySetupToButton(setup, button);
			}
			if (targetButtons.Count > 0 && setup.consumable)
			{
				_setupButtons.Remove(setup);
			}
		}

		/// <summary>
		/// Buttons with a null or empty TutorialName are never tutorial targets.
		/// </summary>
		private List<SpecialButton> GetNamedButtons()
		{
			return _buttons.Select(b => b.Value).Where(b => !string.IsNullOrEmpty(b.TutorialName)).ToList();
		}

		/// <summary>
		/// Returns at most one button: active named buttons that match the name are filtered, then
		/// the priority chooser picks a single one. An empty list means nothing matched.
		/// </summary>
		private List<SpecialButton> GetTargetButtons(SetupButton setup)
		{
			Predicate<SpecialButton> allFilters = x => CommonButtonFilter(x) && 
				GetButtonMatcher(setup)(x);
			var buttonsFound = GetNamedButtons().FindAll(allFilters);
			var result = new List<SpecialButton>();
			var pickedButton = GetButtonChooser(setup)(buttonsFound);
			if (pickedButton != null)
			{
				result.Add(pickedButton);
			}

			return result;
		}

		private Func<SpecialButton, bool> GetButtonMatcher(SetupButton setup)
		{
			switch (setup.additionalParams.buttonMatching)
			{
				case TutorialButtonNameMatching.Contains:
					return (x) => x.TutorialName.Contains(setup.name);
				case TutorialButtonNameMatching.Exact:
					return (x) => x.TutorialName == setup.name;
				default:
					throw new Exception("Unhandlen TutorialButtonNameMatching type");
			}
		}

		private Func<List<SpecialButton>, SpecialButton> GetButtonChooser(SetupButton setup)
		{
			switch (setup.additionalParams.buttonPriority)
			{
				// Sorts the found list in place by GameObject name, not TutorialName, using
				// culture-sensitive String.Compare. For objects "BtnA" and "BtnB" it returns
				// "BtnB".
				case TutorialButtonOrderPriority.AlphabeticalLast:
					return (buttonsFound) =>
					{
						buttonsFound.Sort((x, y) => String.Compare(x.name, y.name));
						return buttonsFound.LastOrDefault();
					};
				// Each button's rank is its position in _buttons enumeration (0, 1, 2…). A button
				// missing from the map ranks 0, and the highest rank wins after the ascending
				// sort. With zero or one match, no sort is needed.
				case TutorialButtonOrderPriority.LastAdded:
					return (buttonsFound) =>
					{
						if (buttonsFound.Count > 1)
						{
							var index = 0;
							var buttonsOrder = _buttons.ToDictionary(b => b.Value, b => index++);
							buttonsFound.Sort((x, y) => {
								int priorX;
								var resX = buttonsOrder.TryGetValue(x, out priorX) ? priorX : 0;
								int priorY;
								var resY = buttonsOrder.TryGetValue(y, out priorY) ? priorY : 0;
								return resX.CompareTo(resY);
							});
						}
						return buttonsFound.LastOrDefault();
					};
				default:
					throw new Exception("Unhandlen TutorialButtonOrderPriority type");
			}
		}

		/// <summary>
		/// Only buttons that are active in the hierarchy can be targets.
		/// </summary>
		private bool CommonButtonFilter(SpecialButton button)
		{
			return button.gameObject.activeInHierarchy;
		}

		private void ApplySetButtonEnabled(SetupButton setup, SpecialButton button)
		{
			button.Lock(!setup.enabled, _tutorialLockToken);
		}

		/// <summary>
		/// Renames only exact TutorialName matches; pending setups keep the names they were created
		/// with.
		/// </summary>
		public void RenameButtons(string oldName, string newName)
		{
			var targetButtons = GetNamedButtons();
			foreach (var button in targetButtons)
			{
				if (button.TutorialName == oldName)
				{
					button.TutorialName = newName;
				}
			}
		}

		/// <summary>
		/// Uses the tutorial lock token. Bubble wrappers are also shown or hidden to match enabled.
		/// </summary>
		public void SetAllButtonsEnabled(bool enabled)
		{
			foreach (var button in _buttons.Values)
			{
				button.Lock(!enabled, _tutorialLockToken);
				var wrapper = button as FakeSpecialButtonBubbleWrapper;
				if (wrapper != null)
				{
					wrapper.SetActive(enabled);
				}
			}
		}

		#region setting click events

		/// <summary>
		/// The listener is added to the button's onClick through ApplyButtonListener when a target
		/// is found now or registers later.
		/// </summary>
		public void AddButtonListener(string name, UnityEngine.Events.UnityAction onClick, AdditionalParams additionalParams)
		{
		    var setupButton = new SetupButton(SetupButton.Type.AddListner, name, additionalParams);
			setupButton.onClick = onClick;
			_setupButtons.Add(setupButton);

			TryApplySetup(setupButton);
		}

		private void ApplyButtonListener(SetupButton setup, SpecialButton button)
		{
			button.onClick.AddListener(setup.onClick);
		}

		/// <summary>
		/// Uses a substring match on active named buttons, whatever matching mode was used when
		/// adding. The pending setup is left in _setupButtons.
		/// </summary>
		public void RemoveButtonListener(string name, UnityEngine.Events.UnityAction onClick)
		{
            var buttonsToProcess = GetAllCompatibleButtonToRemoveSetup(name);
            foreach (var button in buttonsToProcess)
			{
                Tracer.Log("Rem l " + button.TutorialName, TagType.TUTORIAL_ARROW);
                button.onClick.RemoveListener(onClick);
			}
		}

		public void AddBeforeClickButtonListener(string name, System.Action onClick, AdditionalParams additionalParams)
		{
            var setupButton = new SetupButton(SetupButton.Type.AddBeforeClickListner, name, additionalParams);
			setupButton.beforeClick = onClick;
			_setupButtons.Add(setupButton);

			TryApplySetup(setupButton);
        }

        private void ApplyBeforeClickButtonListener(SetupButton setup, SpecialButton specialButton)
        {
            if (specialButton != null)
                specialButton.AddBeforeClickListner(setup.beforeClick);
        }

        /// <summary>
        /// Unlike RemoveButtonListener, inactive named buttons whose TutorialName contains name are
        /// also processed.
        /// </summary>
        public void RemoveBeforeClickButtonListener(string name, System.Action onClick)
        {
            var buttonsToProcess = GetNamedButtons();
            foreach (var b in buttonsToProcess)
            {
                if (b.TutorialName.Contains(name))
                {
                    b.RemoveBeforeClickListner(onClick);
                }
            }
        }

		#endregion

		public void Enable()
		{
			_enabled = true;
		}

		/// <summary>
		/// Afterwards, register and unregister calls are ignored until Enable. Toggles are not
		/// cleared.
		/// </summary>
		public void Disable()
		{
			_enabled = false;
			ClearCurrentSetups();
			_buttons.Clear();
		}

		/// <summary>
		/// Destroys arrows and resets materials first, then drops every pending setup, including
		/// listener and enable setups.
		/// </summary>
		public void ClearCurrentSetups()
		{
			RemoveAllArrows();
			RemoveAllMaterials();
			_setupButtons.Clear();
		}

		#region arrows

		/// <summary>
		/// The start rotation, in degrees, is added to each direction's rotation in AddButtonArrow.
		/// </summary>
		public void SetArrowPrefab(GameObject arrowPrefab, float arrowStartRotation = 0)
		{
			_arrowPrefab = arrowPrefab;
			_arrowStartRotation = arrowStartRotation;
		}

		public void SetArrowContainer(TopCanvas arrowsContainer)
		{
			_arrowsContainer = arrowsContainer;
		}

		public void SetArrowsVisibility(bool visible)
		{
			foreach (var arrowKvp in _arrows)
			{
				arrowKvp.Value.SetActive(visible);
			}
		}

		/// <summary>
		/// additionalParams.inScene chooses whether the arrow is parented to the button itself or
		/// to the arrow container.
		/// </summary>
		public void AddButtonArrow(string name, ArrowTarget target, AdditionalParams additionalParams)
		{
		    var setupButton = new SetupButton(SetupButton.Type.AddArrow, name, additionalParams);
			setupButton.hasArrow = true;
			setupButton.arrowTarget = target;
			setupButton.placeArrowInButton = additionalParams.inScene;
			setupButton.arrowScale = additionalParams.scale;
			_setupButtons.Add(setupButton);

			TryApplySetup(setupButton);
		}

		private void ApplyAddButtonArrow(SetupButton setup, SpecialButton button)
		{
			AddButtonArrow(button, setup.arrowTarget, setup.placeArrowInButton, setup.arrowScale);
		}

		/// <summary>
		/// Places one arrow pointing at a side or corner of the button. The arrow is rotated by the
		/// direction's angle, and its rotation point is moved onto the anchor point of the button.
		/// </summary>
		private void AddButtonArrow(SpecialButton button, ArrowTarget target, bool placeInButton, float scale)
		{
			// When not placed in the button, _arrowsContainer must have been set.
			var parent = placeInButton ? button.transform : _arrowsContainer.transform;
			var arrow = _arrowPrefab.InstantiateInParent(parent, false);

			var arrowRect = (RectTransform)arrow.transform;
			arrowRect.localScale = new Vector3(scale, scale, scale);

			var arrowRotationPoint = new Vector2();
			var finalRotation = _arrowStartRotation;

			// arrowRotationPoint is the normalized point of the arrow that should touch the
			// button. The rotation steps by -45 degrees clockwise from Top.
			switch (target)
			{
				case ArrowTarget.Top:
					arrowRotationPoint = new Vector2(.5f, 0);
					finalRotation += 0;
					break;
				case ArrowTarget.TopRight:
					arrowRotationPoint = new Vector2(0, 0);
					finalRotation += -45;
					break;
				case ArrowTarget.Right:
					arrowRotationPoint = new Vector2(0, .5f);
					finalRotation += -90;
					break;
				case ArrowTarget.BottomRight:
					arrowRotationPoint = new Vector2(0, 1);
					finalRotation += -135;
					break;
				case ArrowTarget.Bottom:
					arrowRotationPoint = new Vector2(.5f, 1);
					finalRotation += -180;
					break;
				case ArrowTarget.BottomLeft:
					arrowRotationPoint = new Vector2(1, 1);
					finalRotation += -225;
					break;
				case ArrowTarget.Left:
					arrowRotationPoint = new Vector2(1, .5f);
					finalRotation += -270;
					break;
				case ArrowTarget.TopLeft:
					arrowRotationPoint = new Vector2(1, 0);
					finalRotation += -315;
					break;
				default:
					break;
			}

			// Mirrors the rotation point onto the button. For Right, the rotation point (0, .5)
			// gives anchor (1, .5), the middle of the button's right edge.
			var anchor = new Vector2(Mathf.Abs(1 - arrowRotationPoint.x), Mathf.Abs(1 - arrowRotationPoint.y));

			arrowRect.Rotate(0, 0, finalRotation);

			var arrowTargetPos = new Vector2();
			// Inside the button, the anchors pin the arrow to that point, so the target position
			// starts at zero.
			if (placeInButton)
			{
				arrowRect.anchorMin = anchor;
				arrowRect.anchorMax = anchor;
			}
			else
			{
				// Corner 0 from GetWorldCorners is bottom-left. It is converted to viewport
				// coordinates (0..1) and scaled by the canvas size into canvas units. For a
				// 200x100 button pointed at from the Right, the offset sizeDelta*anchor adds (200,
				// 50).
				var buttonRect = (RectTransform)button.gameObject.transform;
				Vector3[] fourCornersArray = new Vector3[4];
				buttonRect.GetWorldCorners(fourCornersArray);  

				arrowTargetPos = CameraManager.Instance.UiCamera.WorldToViewportPoint(fourCornersArray[0]);
                arrowTargetPos.Scale(_arrowsContainer.CanvasRect.size);

				var buttonOffset = buttonRect.sizeDelta;
				buttonOffset.Scale(anchor);
				arrowTargetPos += buttonOffset;
			}
            
			// Shifts the arrow so its rotation point, not its pivot, lands on the target. With a
			// 40-wide arrow, pivot x .5, rotation point x 0 and scale 1, x grows by 20.
			arrowTargetPos.x += arrowRect.sizeDelta.x * (arrowRect.pivot.x - arrowRotationPoint.x) * scale;
			arrowTargetPos.y += arrowRect.sizeDelta.y * (arrowRect.pivot.y - arrowRotationPoint.y) * scale;

			arrowRect.anchoredPosition = arrowTargetPos;

		    _arrows[button.gameObject.GetInstanceID()] = arrow;
		}

		/// <summary>
		/// Removes arrows only from active buttons whose TutorialName contains name. Pending arrow
		/// setups stay in the list.
		/// </summary>
		public void RemoveButtonArrow(string name)
		{
			var buttonsToProcess = GetAllCompatibleButtonToRemoveSetup(name);
			foreach (var button in buttonsToProcess)
			{
				RemoveButtonArrow(button.gameObject.GetInstanceID());
			}
		}

		private List<SpecialButton> GetAllCompatibleButtonToRemoveSetup(string name)
		{
            return GetNamedButtons().FindAll(x => x.TutorialName.Contains(name) && x.gameObject.activeInHierarchy);
        }

		/// <summary>
		/// Returns whether an arrow existed and was destroyed.
		/// </summary>
		private bool RemoveButtonArrow(int gameObjectId)
		{
			if (_arrows.ContainsKey(gameObjectId))
			{
				var arrow = _arrows[gameObjectId];
				_arrows.Remove(gameObjectId);
				GameObject.Destroy(arrow);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Destroys every arrow, then drops the arrow setups. The i-- after RemoveAt keeps the scan
		/// from skipping the element that shifted into slot i.
		/// </summary>
		public void RemoveAllArrows()
		{
			foreach (var arrow in _arrows.Values)
			{
				GameObject.Destroy(arrow);
			}
			_arrows.Clear();

			for (int i = 0; i < _setupButtons.Count; i++)
			{
				var setup = _setupButtons[i];
				if (setup.hasArrow)
				{
					_setupButtons.RemoveAt(i);
					i--;
				}
			}
		}
		#endregion

		#region materials

		public void SetSelectedButtonMaterial(Material material)
		{
			_selectedButtonMaterial = material;
		}

		/// <summary>
		/// The material comes from SetSelectedButtonMaterial.
		/// </summary>
		public void AddButtonMaterial(string name, AdditionalParams additionalParams)
		{
		    var setupButton = new SetupButton(SetupButton.Type.AddMaterial, name, additionalParams);
			setupButton.hasMaterial = true;
			_setupButtons.Add(setupButton);

			TryApplySetup(setupButton);
		}

	    public SpecialButton GetLastButtonWithName(string name)
	    {
		    return GuiHelper.FindLastButtonWithName(name, GetNamedButtons());
	    }

		/// <summary>
		/// Falls back to an Image on the button's own GameObject when button.image is null; a
		/// button without any image is left unchanged.
		/// </summary>
		private void ApplyAddButtonMaterial(SetupButton setup, SpecialButton specialButton)
		{
			var image = specialButton.image ?? specialButton.gameObject.GetComponent<Image>();
			if (image != null)
			{
                GuiEffect.SetCustomMaterial(image.gameObject, _tutorialMaterialToken, _selectedButtonMaterial, false);
				_imagesWithMaterials[specialButton.gameObject.GetInstanceID()] = image;
			}
		}

		public void RemoveButtonMaterial(string name)
		{
			var buttonsToProcess = GetAllCompatibleButtonToRemoveSetup(name);
			foreach (var button in buttonsToProcess)
			{
			    RemoveButtonMaterial(button.gameObject.GetInstanceID());
			}
		}

		/// <summary>
		/// Resets the tutorial material and forgets the image; returns false when the button had
		/// none.
		/// </summary>
		private bool RemoveButtonMaterial(int gameObjectId)
		{
			if (_imagesWithMaterials.ContainsKey(gameObjectId))
			{
				var image = _imagesWithMaterials[gameObjectId];
				_imagesWithMaterials.Remove(gameObjectId);
                GuiEffect.Reset(image.gameObject, _tutorialMaterialToken);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Resets every highlighted image, then drops material setups, using the same i-- scan as
		/// RemoveAllArrows.
		/// </summary>
		public void RemoveAllMaterials()
		{
			foreach(var image in _imagesWithMaterials.Values)
			{
                GuiEffect.Reset(image.gameObject, _tutorialMaterialToken);
			}
			_imagesWithMaterials.Clear();

			for (int i = 0; i < _setupButtons.Count; i++)
			{
				var setup = _setupButtons[i];
				if (setup.hasMaterial)
				{
					_setupButtons.RemoveAt(i);
					i--;
				}
			}
		}

		#endregion
	}
}
