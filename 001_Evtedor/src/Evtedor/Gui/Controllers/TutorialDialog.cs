/*
 * Runs the tutorial overlay: speech bubbles, short and lock-down messages, a two-option reward
 * choice, and a fade of the shared background image to black. Several features share the single
 * `_background` image. Bubbles and short messages switch it off. The lock-down message and the
 * fade switch it on and set it black. Whichever was called last decides what shows. `ShowChoice`
 * stores a callback that `ActionChosen` fires once with the picked index. `InitPanel` fills the
 * force and loyality panels from the current quest stage's rewards.
 */
using Elravan.Gui;
using Elravan.Gui.Evtedor.Views;
using Evtedor.Gui.Controllers.Elements;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
    public class TutorialDialog : MonoBehaviour
    {
        [SerializeField]
        private RectTransform _speechBubbleRightPosition;
        [SerializeField]
        private RectTransform _speechBubbleLeftPosition;
        [SerializeField]
        private SpeechBubble _speechBubblePrefab;
        [SerializeField]
        private GameObject _shortMessage;
        [SerializeField]
        private Text _shortMessageText;
        [SerializeField]
        private Image _background;
        [SerializeField]
        private Text _reward1Text;
        [SerializeField]
        private Text _reward2Text;

        [SerializeField]
        private List<NpcRewardSelectionLayout> _npcRewards;

        [SerializeField]
        private GameObject _npcSelect1;
        [SerializeField]
        private GameObject _npcSelect2;
        [SerializeField]
        private Text _npcSelect1Text;
        [SerializeField]
        private Text _npcSelect2Text;

        [SerializeField]
        private Text _topText;

        [SerializeField]
        private GameObject _rewardPrefab;

        [SerializeField]
        private GameObject _tapToContinue;

        private SpeechBubble _speechBubbleObject;
        private bool _oneNpcLayout;
        private IEnumerator _fadeInBlackAnimation;

        Action<int> _callback;
       
        /// <summary>
        /// Moves the two bubble anchors inward on devices with a safe area. The right anchor goes
        /// left by the x offset, and the left anchor goes right by the z offset.
        /// </summary>
        private void Start()
        {
            //Fix popups safe area
            if (DeviceSafeAreaProvider.IsSafeArea())
            {
                Vector4 offsets = DeviceSafeAreaProvider.SafeAreaOffsets;
                _speechBubbleRightPosition.localPosition += new Vector3(-offsets.x, 0, 0);
                _speechBubbleLeftPosition.localPosition += new Vector3(offsets.z, 0, 0);
            }
        }

        public void ShowSpeechBubble(string text, TutorialNpc.NpcLocation position, string icon = null, Action onUnitView = null)
        {
            // Destroys any earlier bubble first, so only one bubble instance exists at a time.
            HideSpeechBubble();
            // Any location other than Right, including Middle, uses the left anchor.
            var bubblePosition = position == TutorialNpc.NpcLocation.Right ? _speechBubbleRightPosition : _speechBubbleLeftPosition;
            _speechBubbleObject = _speechBubblePrefab.gameObject.InstantiateInParent<SpeechBubble>(bubblePosition, false);
            _speechBubbleObject.InitSpeechBubbleContent(text, position, icon, onUnitView);
            _background.enabled = false;
            _tapToContinue.SetActive(true);
        }
        public void HideSpeechBubble()
        {
            // The null checks matter because this also runs from OnDestroy, when the bubble or its
            // object may already be destroyed.
            if (_speechBubbleObject != null && _speechBubbleObject.gameObject != null)
            {
                Destroy(_speechBubbleObject.gameObject);
            }
            _speechBubbleObject = null;
            // Guarded because OnDestroy reaches here, and the serialized object may already be
            // gone during teardown.
            if (_tapToContinue != null)
            {
                _tapToContinue.SetActive(false);
            }
        }
        public void ShowShortMessage(string text)
        {
            _shortMessage.SetActive(true);
            _shortMessageText.text = text.L10N();
            _background.enabled = false;
        }
        public void HideShortMessage()
        {
            if (_shortMessage != null)
            {
                _shortMessage.SetActive(false);
            }
        }    
        public void ShowLockDownMessage(string text)
        {
            _shortMessage.SetActive(true);
            _shortMessageText.text = text.L10N();
            // Unlike ShowShortMessage, this turns the background on as opaque black, so the
            // message sits over a blacked-out screen.
            _background.enabled = true;
            _background.color = Color.black;
        }
        public void HideLockDownMessage()
        {
            if (_shortMessage != null)
            {
                _shortMessage.SetActive(false);
            }
            if (_background != null)
            {
                _background.enabled = false;
            }
        }

        [Serializable]
        public class NpcRewardSelectionLayout
        {
            public string reputationType;
            public GameObject selectionPanel;
            public GameObject rewardContainer;
        }

        public void ShowChoice(DefData defs, MissionDialogDef_dialogs_element_choice dialogChoice, MissionState missionState, Action<int> callback)
        {
            // Replaces any pending callback, so only the latest choice's handler can fire.
            _callback = callback;

            _topText.gameObject.SetActive(true);
            _topText.text = dialogChoice.subject.L10N();

            // A single-NPC choice shifts each reward horizontally in InitPanel instead of leaving
            // it at its prefab position.
            _oneNpcLayout = dialogChoice.npcs.Length == 1;

            // A stage index of -1 falls back to quest state 0. `textes` needs at least two
            // entries, because index 0 feeds the force panel and index 1 the loyality panel.
            int questIndex = missionState.currentStageIndex == -1 ? 0 : missionState.currentStageIndex;
            InitPanel(defs, dialogChoice.textes[0].L10N(), _npcSelect1, _npcSelect1Text, _reward1Text, missionState.questStates[questIndex]["force"], "force");
            InitPanel(defs, dialogChoice.textes[1].L10N(), _npcSelect2, _npcSelect2Text, _reward2Text, missionState.questStates[questIndex]["loyality"], "loyality");
        }

        private void InitPanel(DefData defs, string text, GameObject selectObj, Text selectText, Text rewardText, lanvetor.evtedor.gameData.MissionQuestState questState, string reputationType)
        {
            // Picks the serialized layout whose `reputationType` string matches, so the inspector
            // entries must use exactly "force" and "loyality".
            NpcRewardSelectionLayout layout = _npcRewards.Find(x => x.reputationType == reputationType);
            if (questState.reward != null)
            {
                layout.selectionPanel.SetActive(true);
                DailyQuestRewardElement rewardElement = _rewardPrefab.InstantiateInParent<DailyQuestRewardElement>(layout.rewardContainer.transform, false);
                rewardText.text = text;
                rewardElement.Init(defs, questState.reward);
                // In the one-NPC layout, force rewards sit at x = 50 and loyality rewards at x =
                // -50. The y position is kept.
                if (_oneNpcLayout)
                {
                    SetXPos(rewardElement, reputationType == "force" ? 50 : -50);
                }
            }
            if (questState.reputationReward != null)
            {
                layout.selectionPanel.SetActive(true);
                DailyQuestRewardElement rewardElement = _rewardPrefab.InstantiateInParent<DailyQuestRewardElement>(layout.rewardContainer.transform, false);
                // The reputation reward is cast to int and shown as a resource of the panel's own
                // reputation type.
                rewardElement.InitResourceReward(reputationType, (int)questState.reputationReward);
                if (_oneNpcLayout)
                {
                    SetXPos(rewardElement, reputationType == "force" ? 50 : -50);
                }
            }
            // When the quest state has neither reward, the plain selection object shows the option
            // text instead of the reward panel.
            if (questState.reputationReward == null && questState.reward == null)
            {
                selectObj.SetActive(true);
                selectText.text = text;
            }
        }

        private void SetXPos(DailyQuestRewardElement elem, float x)
        {
            // Copies the anchored position, replaces only x, and writes it back, because the
            // struct must be reassigned to take effect.
            RectTransform rt = (RectTransform)elem.transform;
            Vector2 p = rt.anchoredPosition;
            p.Set(x, rt.anchoredPosition.y);
            rt.anchoredPosition = p;
        }

        public void ActionChosen(int actionIdx)
        {
            if (_callback != null)
            {
                _callback(actionIdx);
            }

            // Cleared after invoking so a second tap cannot report another choice for the same
            // prompt.
            _callback = null;
        }

        /// <summary>
        /// Any running fade stops first. Its Stop call turns the background off, and it is turned
        /// back on before the new fade starts.
        /// </summary>
        public void StartFadeInBack(float time)
        {
            StopFadeInBack();
            _background.enabled = true;
            _fadeInBlackAnimation = FadeInBlackAnimation(time);
            StartCoroutine(_fadeInBlackAnimation);
        }
        public void StopFadeInBack()
        {
            if (_fadeInBlackAnimation != null)
            {
                StopCoroutine(_fadeInBlackAnimation);
                _fadeInBlackAnimation = null;
            }
            // Stopping always hides the background, even when no fade was running.
            _background.enabled = false;
        }
        private IEnumerator FadeInBlackAnimation(float time)
        {
            float timePass = 0;
            while (timePass < time)
            {
                // Alpha rises linearly with elapsed time. For time = 2, alpha is 0.5 after one
                // second. With time <= 0 the loop never runs, so there is no division by zero and
                // the background goes straight to black.
                _background.color = Color.Lerp(new Color(0, 0, 0, 0), Color.black, timePass / time);
                yield return null;
                timePass += Time.deltaTime;
            }
            // Sets exact black after the loop, because the last frame's ratio is usually below 1.
            _background.color = Color.black;
        }
        private void OnDestroy()
        {
            HideSpeechBubble();
        }
    }
}
