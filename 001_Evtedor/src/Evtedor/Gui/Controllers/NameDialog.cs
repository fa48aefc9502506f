/*
 * Collects a player name and submits it through the logic's SetPlayerName command, either as the
 * first naming in the tutorial or as a free or paid rename. InitTutorial or InitRename runs first:
 * it fills the placeholder and default name and picks which of the two submit buttons is shown.
 * Each edit goes through OnChanged into CurrentName, whose setter keeps the field text and button
 * interactivity in step. OnDoneClicked trims and checks the name and warns if it matches the
 * stored one. In rename modes it asks for confirmation, with a cost check when renaming costs
 * something, before ChangeName sends the name and closes the dialog once the command completes.
 */
using System.Collections;
using Elravan.Social;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Utils;
using Elravan.Locale;
using lanvetor;
using Evtedor.Models;
using System.Collections.Generic;
using System;

namespace Evtedor.Gui.Controllers
{
    [Resource("Gui/NameDialog")]
    public class NameDialog : GuiController
    {
        [SerializeField]
        private RectTransform _dialog;

        [SerializeField]
        private Text _title;

        [SerializeField]
        private InputField _nameField;

        [SerializeField]
        private Button _doneButton;
        [SerializeField]
        private Button _changeForRealButton;

        [SerializeField]
        private Text _placeholder;

	    [SerializeField] 
	    private Text _description;

        [SerializeField]
        private Transform _closeButton;

        [SerializeField]
        private Color _blinkColor1 = new Color32(64, 30, 35, 255);

        [SerializeField]
        private Color _blinkColor2 = new Color32(112, 96, 98, 255);

	    [SerializeField]
	    private Text _cost;

        /// <summary>
        /// Last seen soft-keyboard visibility; Update compares against it so the dialog is
        /// re-anchored only when visibility flips, not every frame.
        /// </summary>
        private bool _prevKeyboardState;

        /// <summary>
        /// Fallback name submitted when the field is left empty; InitRename never sets it, so in
        /// rename mode the buttons stay disabled until the player types something.
        /// </summary>
        private string _defaultName;

        private string _currentName;
        /// <summary>
        /// Set by both rename modes; when it stays false (tutorial) the name is submitted at once,
        /// with no confirmation or cost check.
        /// </summary>
        private bool showAlert;
        private Action onNotEnoughReal;

        private string CurrentName
        {
            // Empty input falls back to the default name, so pressing Done on an untouched field
            // in the tutorial submits the social account name.
            get { return string.IsNullOrEmpty(_currentName) ? _defaultName : _currentName; }
            set
            {
                _currentName = value;
                _nameField.text = _currentName;
                // Button state is recomputed on every assignment, including the trim in
                // OnDoneClicked.
                ResetDoneButtonState();
            }
        }

        protected override void Start()
        {
            base.Start();
            ResetDoneButtonState();
            StartCoroutine(BlinkPlaceholder());
        }

		private const int _maxNameLength = 16;

        public void InitTutorial()
        {
            IsModal = true;

            // Tries Facebook, then Game Center, then VK, then the stored player name; each social
            // miss overwrites _defaultName with the empty result.
            var userName = _defaultName = SocialManager.Instance.GetUserName(SocialPlatform.Facebook);
            if(string.IsNullOrEmpty(userName))
            {
                _defaultName = userName = SocialManager.Instance.GetUserName(SocialPlatform.GameCenter);
            }
            if(string.IsNullOrEmpty(userName))
            {
                _defaultName = userName = SocialManager.Instance.GetUserName(SocialPlatform.VK);
            }
            if(string.IsNullOrEmpty(userName))
            {
                userName = _logic.Data.self.player.name;
            }
      
            // When only the localized fallback is left, _defaultName stays empty, so the fallback
            // appears as a placeholder but Done stays disabled until the player types.
            if(string.IsNullOrEmpty(userName))
            {
                userName = Locale.TryGet("name_dialog_default_name");
            }
            else
            {
                // Found names are cut to the limit, e.g. "Alexander the Greatest" (22 chars)
                // becomes "Alexander the Gr" (16 chars), and that becomes the default.
                _defaultName = userName = userName.Substring(0, Mathf.Min(userName.Length, _maxNameLength));
            }

            _nameField.characterLimit = _maxNameLength;
            _placeholder.text = userName;
            _closeButton.gameObject.SetActive(false);
            UpdateTitle("name_dialog_title");
            _changeForRealButton.gameObject.SetActive(false);
            _doneButton.gameObject.SetActive(true);
            _doneButton.GetComponentInChildren<Text>().text = Locale.TryGet("done_button");
			_description.text = Locale.TryGet("name_dialog_label");
        }
        
        public void InitRename(Action onNotEnoughReal)
        {
            this.onNotEnoughReal = onNotEnoughReal;
            IsModal = true;

            _closeButton.gameObject.SetActive(true);

            _nameField.characterLimit = _maxNameLength;
            _placeholder.text = _dataCenter.PlayerModel.Name;
            // A positive cost shows the real-currency button with the price; zero shows the plain
            // Done button.
            if(_logic.Queries.Player.NextRenameCost() > 0)
            {
                InitPayedRenameMode();
            }
            else
            {
                InitFreeRenameMode();
            }
        }

        private void InitFreeRenameMode()
        {
            showAlert = true;
            _closeButton.gameObject.SetActive(true);
            UpdateTitle("new_name_dialog_title");
            _changeForRealButton.gameObject.SetActive(false);
            _doneButton.gameObject.SetActive(true);

            _doneButton.GetComponentInChildren<Text>().text = Locale.TryGet("done_button");
            _description.text = Locale.TryGet("new_name_free_descr");
        }

        private void InitPayedRenameMode()
        {
            showAlert = true;
            UpdateTitle("new_name_dialog_title");
            _changeForRealButton.gameObject.SetActive(true);
            _doneButton.gameObject.SetActive(false);
            _doneButton.GetComponentInChildren<Text>().text = Locale.TryGet("done_button");
            _description.text = Locale.TryGet("new_name_for_real_descr");
            _cost.text = _logic.Queries.Player.NextRenameCost().ToString();
        }

        private void UpdateTitle(string key)
        {
            _title.text = Locale.TryGet(key).ToUpperInvariant();
        }

		public void OnDoneClicked()
		{
            if (string.IsNullOrEmpty(CurrentName))
		    {
				ResetDoneButtonState();
				return;
			}

			// The setter writes the trimmed text back to the field; whitespace-only input becomes
			// empty, and the getter then returns the default name, so the next check fails only
			// when no default exists.
			CurrentName = CurrentName.Trim();
		    if (string.IsNullOrEmpty(CurrentName))
		    {
		        return;
		    }

		    var nameIsSame = NameIsSame();
		    if (nameIsSame)
		    {
                // This also halts the placeholder blink started in Start.
                StopAllCoroutines();
                StartCoroutine(SameNameAnimationCoroutine());
                return;
            }

	        if (showAlert)
	        {
	            SimpleDialog dialog = _guiManager.ShowDialog<SimpleDialog>();

                dialog.InitYesNoDialogWithArgs("new_name_alert_title", 
                     Locale.TryGet("new_name_alert_text", new object[] { CurrentName }), 
                     "new_name_alert_confirm_button", 
                     "cancel_button");

	            // Cost is read again here and passed to the confirmation dialog under the "real"
	            // key only when positive, so a free rename shows a plain yes/no.
	            var cost = _logic.Queries.Player.NextRenameCost();
	            if (cost > 0)
	            {
                    var costDict = new Dictionary<string, int>
                    {
                        {"real", cost }
                    };

	                var costObj = PlayerResources.Create(costDict);

                    dialog.InitCostCheck(costObj);
	            }
                dialog.OnYesCallback += ChangeName;
                // When the player lacks currency, the caller's handler runs and this dialog
                // closes.
                dialog.OnNotEnougthRealCallback += () =>
                {
                    if (onNotEnoughReal != null) onNotEnoughReal();
                    Close();
                };
            }
	        else
	        {
	            ChangeName();
	        }
        }

        private void ChangeName()
        {
            Debug.Log("Changing name");
            // Close waits for the command's completion callback.
            _logic.Commands.SetPlayerName(CurrentName, () => { Close(); });
        }

		public void OnChanged()
		{
            // Strips non-character input before it reaches CurrentName, whose setter writes the
            // cleaned text back into the field.
            CurrentName = CharsValidator.RemoveNonCharacters(_nameField.text).TrimStart("".ToCharArray());

            InputField.LineType type = _nameField.lineType;
            // Switching the line type and marking the text graphic dirty forces a rebuild; the
            // original line type is then restored.
            _nameField.lineType = InputField.LineType.MultiLineSubmit;
            _nameField.textComponent.SetAllDirty();
            _nameField.lineType = type;
        }

        private void ResetDoneButtonState()
        {
            // Both buttons share one rule, enabled when there is typed text or a default name;
            // only one of them is visible in any mode.
            _doneButton.interactable =  !string.IsNullOrEmpty(_currentName) || !string.IsNullOrEmpty(_defaultName);
            _changeForRealButton.interactable =  !string.IsNullOrEmpty(_currentName) || !string.IsNullOrEmpty(_defaultName);
        }

        private void UpdateDialogPosition(bool isSoftKeyboardVisible)
        {
            // With the keyboard up, anchors and pivot move to top-centre (0.5, 1) so the dialog
            // hugs the top edge; otherwise it sits at the centre (0.5, 0.5).
            Vector2 pos = isSoftKeyboardVisible ? new Vector2(0.5f, 1f) : Vector2.one * 0.5f;
            _dialog.anchorMax = pos;
            _dialog.anchorMin = pos;
            _dialog.pivot = pos;
        }

        private IEnumerator BlinkPlaceholder()
        {
            var timePass = 0f;
            while (true)
            {
                timePass += Time.deltaTime;
                // Fades over 0.5 s; at 0.25 s the colour is halfway, and once past 0.5 s the two
                // colour fields swap and the timer resets, so the placeholder pulses back and
                // forth.
                _placeholder.color = Color.Lerp(_blinkColor1, _blinkColor2, timePass / 0.5f);
                if (timePass > 0.5f)
                {
                    var tmp = _blinkColor1;
                    _blinkColor1 = _blinkColor2;
                    _blinkColor2 = tmp;
                    timePass = 0f;
                }
                yield return null;
            }
        }

        /// <summary>
        /// Update is called every frame, if the MonoBehaviour is enabled.
        /// </summary>
        void Update()
        {
            if (TouchScreenKeyboard.visible != _prevKeyboardState)
            {
                UpdateDialogPosition(TouchScreenKeyboard.visible);
                _prevKeyboardState = TouchScreenKeyboard.visible;
            }
        }

        private bool NameIsSame()
        {
            // A null stored name never counts as a match.
            return this._logic.Data.self.player.name != null && _logic.Data.self.player.name == CurrentName;
        }

	    private IEnumerator SameNameAnimationCoroutine()
	    {
	        // Counts down from 3 s in 0.2 s steps (about 15 frames of waiting); the text starts
	        // near red (2.8/3) and fades toward black, then is forced to black.
	        var duration = 3f;
	        var t = duration;
	        var step = 0.2f;

	        _guiManager.ShowAlert(Locale.TryGet("new_name_same_name_alert"));

            while (t > 0)
	        {
	            t -= step;
	            _nameField.textComponent.color = Color.Lerp(Color.black, Color.red, t / duration);
                yield return new WaitForSeconds(step);
            }

	        _nameField.textComponent.color = Color.black;
        }
    }
}
