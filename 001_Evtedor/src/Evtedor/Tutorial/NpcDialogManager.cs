/*
 * Drives the tutorial's NPC presentation. The constructor builds an NPC viewer from a Resources
 * prefab and a tutorial dialog inside the viewer's canvas. It then preloads the listed NPCs, as
 * viewer sprites in 2D mode or as prefabs in 3D mode. ShowSpeech swaps NPCs through chained
 * behaviour timers: hide wait, then show wait, then the speech bubble. While those timers wait,
 * _animationStarted blocks click forwarding. Unit and ability modes attach a one-shot icon and
 * navigation callback to the next bubble. Dispose destroys both objects, after which HideSpeech
 * returns at once and the delayed bubble step does nothing.
 */
using System;
using Elravan.Common.Timers;
using Elravan.Log;
using Evtedor.Gui.Controllers;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using Elravan.Common;

namespace Evtedor.Tutorial
{
    public class NpcDialogManager : IDisposable
    {
        public event Action OnShow;
        /// <summary>
        /// Raised from viewer clicks only in 2D mode, because only then is OnClicked subscribed,
        /// and only while no timer wait is running.
        /// </summary>
        public event Action DialogClicked;
        /// <summary>
        /// Raised with the unit def id by the callback that SetUnitModeOn gives to the next speech
        /// bubble. GotoAction does the same for ability ids.
        /// </summary>
        public event Action<string> GotoUnit;
        public event Action<string> GotoAction;

        List<string> _npcNameList = new List<string>();

        TutorialDialog _tutorialDialog;
        NpcViewer _npcViewer;
        /// <summary>
        /// Filled only in 3D mode and null in 2D mode. Keys are the names passed to the
        /// constructor.
        /// </summary>
        Dictionary<string, GameObject> _npcPrefabs;
        Dictionary<string, Sprite> _npcSprites;
        string _currentNpc;
        /// <summary>
        /// Handle of the pending behaviour timer. It is passed by ref to StopBehaviourTimer when
        /// the NPC changes or speech is hidden.
        /// </summary>
        IEnumerator _timer;
        readonly bool _is2d;
        DefData _defs;

        private bool _wasDisposed;
        /// <summary>
        /// True while ShowSpeechAnimated waits on a timer; OnClicked ignores clicks during that
        /// time.
        /// </summary>
        private bool _animationStarted;

        /// <summary>
        /// Together with _onUnitView, holds the one-shot mode: both are consumed by the next
        /// ShowSpeechDirectly and cleared by HideSpeech.
        /// </summary>
        string _unitIcon;
        Action _onUnitView;

        public enum DialogType
        {
            ShortMsg,
            LockDown
        }

        public NpcDialogManager(DefData defs, List<string> npcNameList, bool is2d)
        {
            _is2d = is2d;
            _defs = defs;
            _npcNameList = npcNameList;
            // The viewer must exist before the dialog check runs, because the dialog is created
            // inside the viewer's canvas.
            NpcViewerCheck();
            TutorialDialogCheck();
        }

        #region Dialogs, choices

        void NpcViewerCheck()
        {
            if (_npcViewer == null)
            {
                _npcViewer = CreateNpcViewer(_is2d);
                if (_is2d)
                {
                    _npcViewer.Clicked += OnClicked;
                }

                // A list with one name x gives the object name NpcDialog-x; any other count gives
                // NpcDialog-Several.
                _npcViewer.name = "NpcDialog-" + (_npcNameList.Count == 1 ? _npcNameList[0] : "Several");
                LoadNpcs(_npcNameList);
            }
        }

        void TutorialDialogCheck()
        {
            if (_tutorialDialog == null)
            {
                var go = Resources.Load<GameObject>("Gui/Tutorial/TutorialDialog");
                _tutorialDialog = go.InstantiateInParent<TutorialDialog>(_npcViewer.GetCanvas().transform);
                if (!_is2d)
                {
                    ((RectTransform)_tutorialDialog.transform).anchoredPosition3D += new Vector3(0, 0, -400);
                }
            }
        }

        void OnClicked()
        {
            if (DialogClicked != null && !_animationStarted)
            {
                DialogClicked();
            }
        }

        NpcViewer CreateNpcViewer(bool is2d)
        {
            Tracer.Log("Create", TagType.NpcViewer);
            var prefab = Resources.Load<GameObject>("Gui/Tutorial/NpcViewer");
            var go = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, -200), Quaternion.identity);
            var npcViewer = go.GetComponent<NpcViewer>();
            npcViewer.Init(is2d);
            return npcViewer;
        }

        /// <summary>
        /// In 3D mode, ShowSpeechAnimated later looks up prefabs by the NPC def's view string. So
        /// each view used must be one of the names given here, or the dictionary lookup throws.
        /// </summary>
        void LoadNpcs(List<string> list)
        {
            if (_is2d)
            {
                foreach (var npcName in list)
                {
                    _npcViewer.LoadNpc(npcName, _is2d);
                }
            }
            else
            {
                _npcPrefabs = new Dictionary<string, GameObject>();
                foreach (var npcName in list)
                {
                    var prefab = Resources.Load<GameObject>("Prefabs/Tutorial/Npc/" + npcName);
                    _npcPrefabs[npcName] = prefab;
                }
            }
        }

        void UnloadNpcs()
        {
            if (_npcViewer != null)
            {
                _npcViewer.UnloadNpc(false);
            }
        }

        /// <summary>
        /// Repeated calls return early through _wasDisposed. Unity delays Destroy until the end of
        /// the frame, so unsubscribing right after still reaches a live object. Only OnShow is
        /// cleared; the other events keep their subscribers.
        /// </summary>
        public void Dispose()
        {
            if (_wasDisposed)
                return;
            if (_npcViewer != null)
            {
                UnityEngine.Object.Destroy(_npcViewer.gameObject);
                _npcViewer.Clicked -= OnClicked;
                _npcViewer = null;
            }

            if (_tutorialDialog != null)
            {
                UnityEngine.Object.Destroy(_tutorialDialog.gameObject);
                _tutorialDialog = null;
            }

            UnloadNpcs();
            OnShow = null;
            _wasDisposed = true;
        }

        public void ShowDialog(DialogType type, string text)
        {
            // Hiding both message kinds first means at most one message is visible after the
            // switch.
            HideDialog();

            switch (type)
            {
                case DialogType.ShortMsg:
                    _tutorialDialog.ShowShortMessage(text);
                    break;
                case DialogType.LockDown:
                    _tutorialDialog.ShowLockDownMessage(text);
                    break;

            }

            if (OnShow != null)
            {
                OnShow();
            }
        }

        public void HideDialog()
        {
            _tutorialDialog.HideShortMessage();
            _tutorialDialog.HideLockDownMessage();
        }

        public void SetUnitModeOn(string unitDefId)
        {
            _unitIcon = _defs.units[unitDefId].icon;
            // The lambda captures unitDefId, so the bubble callback later raises GotoUnit with
            // that id. The icon comes from the unit def at call time.
            _onUnitView = () =>
            {
                if (GotoUnit != null)
                {
                    GotoUnit(unitDefId);
                }
            };
        }

        public void SetAbilityModeOn(string actionId)
        {
            _unitIcon = _defs.actions[actionId].icon;
            _onUnitView = () =>
            {
                if (GotoAction != null)
                {
                    GotoAction(actionId);
                }
            };
        }

        void SetUnitModeOff()
        {
            _unitIcon = null;
            _onUnitView = null;
        }

        #endregion

        #region Speech

        public void ShowSpeech(
            string npcId,
            string animation,
            float duration,
            float fadeLength,
            string text,
            TutorialNpc.NpcLocation npcLocation = TutorialNpc.NpcLocation.Left,
            float? delay = null
        )
        {
            // Only a change of NPC starts the animated swap. For that path, the text is passed to
            // the animation chain even when it is null. For the same NPC, a null text changes
            // nothing and only OnShow is raised.
            if (_currentNpc != npcId)
            {
                _npcViewer.UnloadNpc(true);
                _npcViewer.StopBehaviourTimer(ref _timer);
                _currentNpc = npcId;
                ShowSpeechAnimated(_defs.npcs[npcId].view, animation, duration, fadeLength, text, npcLocation, delay);
            }
            else if (text != null)
            {
                ShowSpeechDirectly(animation, duration, fadeLength, text);
            }

            if (OnShow != null)
            {
                OnShow();
            }
        }
        
        /// <summary>
        /// With two or more NPCs, index 0 goes Left and every other index goes Right. One NPC goes
        /// Middle. Zero NPCs logs an error and falls back to Left.
        /// </summary>
        TutorialNpc.NpcLocation GetChoiceNpcPosition(int index, int totalNpcs)
        {
            if (totalNpcs > 1)
            {
                return index == 0 ? TutorialNpc.NpcLocation.Left : TutorialNpc.NpcLocation.Right;
            }
            else if (totalNpcs == 1)
            {
                return TutorialNpc.NpcLocation.Middle;
            }
            else
            {
                Tracer.LogError("No npc - no positions!", TagType.Tutorial);
                return TutorialNpc.NpcLocation.Left;
            }
        }

        public void ShowChooseOneDialog(MissionDialogDef_dialogs_element_choice dialogChoice, MissionState missionState, string animation, float duration, float fadeLength, Action<int> callback, float delay)
        {
            var totalNpcs = dialogChoice.npcs.Length;
            for (int i = 0; i < totalNpcs; i++)
            {
                var npc = dialogChoice.npcs[i];
                // Null text means each NPC is only shown, without a bubble. Every call overwrites
                // _timer, so only the last NPC's timer stays referenced.
                ShowSpeechAnimated(_defs.npcs[npc].view, animation, duration, fadeLength, null, GetChoiceNpcPosition(i, totalNpcs), delay);
            }
            // Shows the choice panel after the same delay given to the NPC timers. The chosen
            // index goes to callback.
            Timer.Create(delay, () =>
            {
                _tutorialDialog.ShowChoice(_defs, dialogChoice, missionState, callback);
            });
        }
        void ShowSpeechAnimated(
            string npc,
            string animation,
            float duration,
            float fadeLength,
            string text,
            TutorialNpc.NpcLocation npcLocation = TutorialNpc.NpcLocation.Left,
            float? delay = null
        )
        {
            // A null delay waits for the viewer's hide animation time, so the outgoing NPC can
            // finish leaving before the new one is shown.
            _timer = _npcViewer.StartBehaviourTimer(delay ?? _npcViewer.GetHideAnimationTime(), false, true, () =>
            {
                if (_is2d)
                    _npcViewer.ShowNpcSprite(npc, npcLocation);
                else
                    _npcViewer.LoadNpcFromPrefab(_npcPrefabs[npc]);

                // Reset here because the first wait is over. When text follows, the flag is set
                // again for the show wait and cleared in its callback.
                _animationStarted = false;

                if (text == null)
                    return;

                _timer = _npcViewer.StartBehaviourTimer(_npcViewer.GetShowAnimationTime(), false, true, () =>
                {
                    // Skips the bubble if Dispose ran during the show wait.
                    if(!_wasDisposed)
                        ShowSpeechDirectly(animation, duration, fadeLength, text);
                    _animationStarted = false;
                });
                _animationStarted = true;
            });
            // Set after scheduling the timer, so clicks are ignored from now until the first timer
            // callback.
            _animationStarted = true;
        }

        void ShowSpeechDirectly(string animation, float duration, float fadeLength, string text)
        {
            // Recreates the viewer or dialog if either has been released, so a bubble can still be
            // shown.
            NpcViewerCheck();
            TutorialDialogCheck();

            // The icon form is used only when both the icon and the callback are set. The mode is
            // then cleared, so it applies to this single bubble.
            if (_unitIcon != null && _onUnitView != null)
            {
                _tutorialDialog.ShowSpeechBubble(text, _npcViewer.GetNpcLocation(), _unitIcon, _onUnitView);
                SetUnitModeOff();
            }
            else
            {
                _tutorialDialog.ShowSpeechBubble(text, _npcViewer.GetNpcLocation());
            }

            _npcViewer.PlayAnimation(animation, duration, fadeLength);
        }

        /// <summary>
        /// Stops coroutines and the pending timer before unloading, so no delayed step brings the
        /// NPC back. Clearing _currentNpc makes the next ShowSpeech take the animated path even for
        /// the same NPC.
        /// </summary>
        public void HideSpeech()
        {
            if (_wasDisposed)
                return;
            if (_npcViewer != null)
            {
                _npcViewer.StopAllCoroutines();
                _npcViewer.StopBehaviourTimer(ref _timer);
                _npcViewer.UnloadNpc(true);
            }

            if (_tutorialDialog != null)
            {
                _tutorialDialog.HideSpeechBubble();
            }

            _currentNpc = null;
            SetUnitModeOff();
        }

        public void StartFadeInBack(float time)
        {
            _tutorialDialog.StartFadeInBack(time);
        }

        public void StopFadeInBack()
        {
            _tutorialDialog.StopFadeInBack();
        }

        #endregion
    }
}
