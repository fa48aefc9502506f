/*
 * A loading task that shows the world's personal messages one dialog at a time. Start copies them
 * from GetWorldTask onto a stack. Each dialog's close handler shows the next message, and Complete
 * fires once the stack is empty. If Stop was called, the next close reports Error instead.
 */
using System;
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Log;
using Elravan.Server;
using Elravan.SharedLogic;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Initialization.Tasks
{
    public class PersonalNotificationTask : ILoadingTask
    {
        private readonly GetWorldTask _getWorldTask;
        private readonly IGuiManager _guiManager;
        private bool _stopped;

        /// <summary>
        /// LIFO, so the message enumerated last is shown first.
        /// </summary>
        private readonly Stack<PersonalMessage> _unreadMessages =
            new Stack<PersonalMessage>();

        public PersonalNotificationTask(GetWorldTask task, IGuiManager guiManager)
        {
            _getWorldTask = task;
            _guiManager = guiManager;
        }

        #region Implementation of ILoadingTask

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }
        public int Weight { get { return 0; } }
        public string ErrorMsg { get; private set; }
        public string ErrorCode { get { return "PNT"; } }
        public float Progress { get { return -1; } }
        public string LoadingText { get; private set; }
        public bool SendLoadingEvent { get; private set; }

        public void Start()
        {
            foreach (var personalMessage in _getWorldTask.PersonalMessages)
            {
                _unreadMessages.Push(new PersonalMessage(personalMessage.Key, personalMessage.Value));
            }
            // With no messages, Complete fires straight away inside Start.
            ShowNextMessage();
        }

        private void ShowNextMessage()
        {
            // Stop does not close the open dialog; the Error is raised only when that dialog
            // closes.
            if (_stopped) {
                if (Error != null) {
                    Error(this);
                }
                return;
            }
            if (_unreadMessages.Count == 0) {
                if (Complete != null) {
                    Complete(this);
                }
                return;
            }
            PersonalMessage message = _unreadMessages.Pop();
            DisplayDialog(message);
        }

        private void DisplayDialog(PersonalMessage message)
        {
            var notificationView = _guiManager.ShowDialog<PersonalNotificationView>();
            notificationView.ViewModel.PersonalMessage = message;
            // Each dialog gets its own close handler, which moves the chain on by one message.
            notificationView.CloseHandler += view => OnDialogCLose();
        }

        private void OnDialogCLose()
        {
            ShowNextMessage();
        }

        public void Stop()
        {
            _stopped = true;
        }

        #endregion

        /// <summary>
        /// Drops the pending messages, so the next dialog close completes the task.
        /// </summary>
        public void Clear()
        {
            _unreadMessages.Clear();
        }
    }

    public class PersonalMessage
    {
        public PersonalMessage(string id, string text)
        {
            Id = id;
            Text = text;
        }

        public string Id { get; private set; }
        public string Text { get; private set; }
    }
}
