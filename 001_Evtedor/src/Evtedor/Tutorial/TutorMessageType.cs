/*
 * Turns a tutorial message-type name into one of two private presenters that show and hide a
 * message through an NpcDialogManager. Create parses the name case-insensitively. Show reads
 * optional overrides from the sub-stage's AdditionalInfo map using the key constants, and Close
 * hides whatever that presenter showed.
 */
using System;
using Evtedor.Gui.Controllers;

namespace Evtedor.Tutorial
{
    public abstract class TutorMessageType
    {
        public enum Type
        {
            Dialog,
            Speech
        }

        /// <summary>
        /// Keys looked up in TutorialSubStage.AdditionalInfo; every value there is a string and is
        /// parsed as needed.
        /// </summary>
        protected const string _npcIdKey = "npcId";
        protected const string _npcPositionKey = "npcPosition";
        protected const string _messageTypeKey = "messageType";
        protected const string _messageTypeUnitKey = "MessageTypeUnit";
        protected const string _messageTypeActionKey = "MessageTypeAction";
        protected const string _animNameKey = "animName";
        protected const string _animDurationKey = "animDuration";
        protected const string _animCrossFadeKey = "animCrossFade";

        /// <summary>
        /// Enum.Parse throws ArgumentException for a name that matches no member. A numeric string
        /// such as "5" instead parses to an undefined value and reaches the default throw.
        /// </summary>
        public static TutorMessageType Create(string typeValue)
        {
            Type type = (Type)Enum.Parse(typeof(Type), typeValue, true);
            switch (type)
            {
                case Type.Dialog:
                    return new DialogTutorMessageType();
                case Type.Speech:
                    return new SpeechTutorMessageType();
                default:
                    throw new Exception("Unknown TutorMessageType: " + type);
            }
        }

        public abstract void Show(string message, NpcDialogManager dialogManager, TutorialSubStage subStage);
        public abstract void Close(NpcDialogManager dialogManager);

        //-----------------------------------------------------------
        // DialogTutorMessage
        //-----------------------------------------------------------
        private class DialogTutorMessageType : TutorMessageType
        {
            public DialogTutorMessageType()
            {
            }

            /// <summary>
            /// Pairs with Show: dialog messages are hidden with HideDialog, not HideSpeech.
            /// </summary>
            public override void Close(NpcDialogManager dialogManager)
            {
                dialogManager.HideDialog();
            }

            public override void Show(string message, NpcDialogManager dialogManager, TutorialSubStage subStage)
            {
                // Falls back to ShortMsg when AdditionalInfo is null or lacks messageType; a name
                // that is present but unknown throws from Enum.Parse.
                var dialogType = NpcDialogManager.DialogType.ShortMsg;
                string messageType;
                if (subStage.AdditionalInfo != null && subStage.AdditionalInfo.TryGetValue(_messageTypeKey, out messageType))
                {
                    dialogType = (NpcDialogManager.DialogType)Enum.Parse(typeof(NpcDialogManager.DialogType), messageType, true);
                }
                dialogManager.ShowDialog(dialogType, message);
            }
        }

        //-----------------------------------------------------------
        // SpeechTutorMessage
        //-----------------------------------------------------------
        private class SpeechTutorMessageType : TutorMessageType
        {
            public SpeechTutorMessageType()
            {
            }

            public override void Close(NpcDialogManager dialogManager)
            {
                dialogManager.HideSpeech();
            }

            public override void Show(string message, NpcDialogManager dialogManager, TutorialSubStage subStage)
            {
                // Defaults used when AdditionalInfo is missing or lacks a key; durations are in
                // milliseconds.
                string animName = "talk01";
                int animDuration = 2000;
                int animCrossFade = 200;
                string npcId = null;

                var info = subStage.AdditionalInfo;
                var npcPosition = TutorialNpc.NpcLocation.Left;

                if (info != null)
                {
                    if (info.ContainsKey(_animNameKey))
                        animName = info[_animNameKey];
                    // int.Parse throws on non-numeric text, so a bad duration aborts Show.
                    if (info.ContainsKey(_animDurationKey))
                        animDuration = int.Parse(info[_animDurationKey]);
                    if (info.ContainsKey(_animCrossFadeKey))
                        animCrossFade = int.Parse(info[_animCrossFadeKey]);
                    // Unit and ability modes are switched on in the manager before ShowSpeech is
                    // called.
                    if (info.ContainsKey(_messageTypeUnitKey))
                        dialogManager.SetUnitModeOn(info[_messageTypeUnitKey]);
                    if (info.ContainsKey(_messageTypeActionKey))
                        dialogManager.SetAbilityModeOn(info[_messageTypeActionKey]);
                    if (info.ContainsKey(_npcIdKey))
                        npcId = info[_npcIdKey];
                    if (info.ContainsKey(_npcPositionKey))
                        npcPosition = (TutorialNpc.NpcLocation)Enum.Parse(typeof(TutorialNpc.NpcLocation), info[_npcPositionKey], true);
                }

                // Milliseconds become seconds here, so the defaults 2000 and 200 pass as 2 and
                // 0.2; npcId stays null unless the npcId key is given.
                dialogManager.ShowSpeech(npcId, animName, animDuration / 1000f, animCrossFade / 1000f, message, npcPosition);
            }
        }
    }
}
