/*
 * Plays a mission's dialog steps in order through an NpcDialogManager. Each step is either a
 * speech line, which advances when the dialog is clicked, or a choice, which advances through its
 * callback. After the last step the manager is hidden and disposed, and ReputationChosen fires
 * with null if no choice was made. A choice step throws unless a MissionState was given.
 */
using System;
using Elravan.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Tutorial;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;

namespace Assets.Scripts.Evtedor.Gui
{
    public class QuestNpcDialogQueue
    {
		MissionDialogDef _dialog;
        NpcDialogManager _npcDialogs;
        string _lastNpc;

        /// <summary>
        /// -1 means nothing has been shown yet; ShowNextDialog increments before it reads, so the
        /// first step shown is index 0.
        /// </summary>
        int _lastIdx = -1;
        MissionState _missionState;
        bool hasChoice;

        public QuestNpcDialogQueue(DefData defs, MissionDialogDef dialog, MissionState missionState = null)
        {
            _missionState = missionState;
            _npcDialogs = new NpcDialogManager(defs, new System.Collections.Generic.List<string>(), true);
            _dialog = dialog;
            
       }

        public event Action<string> ReputationChosen;
        
        public void Show()
        {
            _lastIdx = -1;
            ShowNextDialog();
        }

        void ShowNextDialog()
        {
            _lastIdx++;
            if (_lastIdx >= _dialog.dialogs.Length)
            {
                _npcDialogs.HideSpeech();
                _npcDialogs.HideDialog();
                _npcDialogs.Dispose();
                // Tells listeners the sequence ended without a pick; after a choice they have
                // already received "force" or "loyality".
                if(!hasChoice && ReputationChosen != null)ReputationChosen(null);
                return;
            }
            var dialog = _dialog.dialogs[_lastIdx];
            if (dialog.speech != null)
            {
                InitSpeechDialog(dialog.speech);
            }
            else if (dialog.choice != null)
            {
                InitChoiceDialog(dialog.choice);
            }
            else
            {
                throw new Exception("Invalid data for dialog def");
            }
        }

        void InitSpeechDialog(MissionDialogDef_dialogs_element_speech dialogSpeech)
        {
            // The previous speech is hidden only when the speaker changes, so consecutive lines
            // from the same NPC reuse it.
            if (_lastNpc != dialogSpeech.npc)
            {
                _npcDialogs.HideSpeech();
            }

            // Removing the handler before adding it keeps exactly one subscription, however many
            // speech steps run in a row.
            _npcDialogs.DialogClicked -= ShowNextDialog;
            _npcDialogs.DialogClicked += ShowNextDialog;

            // Enum.Parse ignores case here, but it throws if placement is not the name of an
            // NpcLocation value.
            _npcDialogs.ShowSpeech(dialogSpeech.npc, null, 0, 0, dialogSpeech.text,
                (TutorialNpc.NpcLocation)Enum.Parse(typeof(TutorialNpc.NpcLocation), dialogSpeech.placement, true));
            _lastNpc = dialogSpeech.npc;
        }


        void InitChoiceDialog(MissionDialogDef_dialogs_element_choice dialogChoice)
        {
           
            _lastNpc = null;
            _npcDialogs.HideSpeech();
            // A click must not skip the choice, so the sequence resumes only through
            // ChooseReputation.
            _npcDialogs.DialogClicked -= ShowNextDialog;

            if (_missionState != null)
            {
                _npcDialogs.ShowChooseOneDialog(dialogChoice, _missionState,null,0.5f, 0.5f, ChooseReputation, 0.5f);
            }
            else
            {
                throw new Exception("Try Show ChoiceDialog for missionState == null!");
            }
        }

        void ChooseReputation(int result)
        {
            hasChoice = true;
            // Result 0 maps to "force" and any other value maps to "loyality".
            if (ReputationChosen != null) ReputationChosen(result==0?"force":"loyality");
            ShowNextDialog();
        }
    }
}
