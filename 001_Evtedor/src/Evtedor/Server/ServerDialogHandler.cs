/*
 * Shows a dialog that the server sends under the "dialog" key of a response, and runs the chosen
 * button's actions once the dialog closes. ProcessAction picks an OK dialog or a Yes/No dialog by
 * the number of buttons, and finishes at once for any other count. The close callback runs the
 * actions and then reports completion through ProcessDoneEvent; its flag says whether processing
 * should continue. The fields carry the open dialog and the chosen button between these callbacks.
 */
using Elravan.Locale;
using Elravan.Server;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ViewServices;
using Server;
using UnityEngine;

namespace Evtedor.Server
{
    public class ServerDialogHandler : ResponseHandler
    {
        private readonly IGuiManager _guiManager;
        private SimpleDialog _dlg;
        private ServerDialogData _dialogData;
        private ServerDialogButtonData _curButton;

        public ServerDialogHandler(IGuiManager gui)
        {
            _guiManager = gui;
        }

        protected override void ProcessAction(HttpRequest requset)
        {
            // A response without a dialog finishes at once, and no dialog is shown.
            if (requset == null || requset.JsonBody == null || !requset.JsonBody.ContainsKey("dialog"))
            {
                ProcessDoneEvent();
                return;
            }

            _dialogData = JsonFx.Json.JsonReader.CoerceType<ServerDialogData>(requset.JsonBody["dialog"]);
            if (_dialogData != null && _dialogData.Buttons != null)
            {
                if (_dialogData.Buttons.Length == 1)
                {
                    _dlg = _guiManager.ShowDialog<SimpleDialog>(true, false, null, null);
                    _dlg.IsModal = false;
                    _dlg.InitOkDialog(Locale.TryGet(_dialogData.Title), Locale.TryGet(_dialogData.Message), Locale.TryGet(_dialogData.Buttons[0].Title), false);
                    _dlg.OnCloseCallback += DlgOnOnCloseCallback;
                    _curButton = _dialogData.Buttons[0];
                }
                else if (_dialogData.Buttons.Length == 2)
                {
                    _dlg = _guiManager.ShowDialog<SimpleDialog>(true, false, null, null);
                    _dlg.IsModal = false;
                    _dlg.InitYesNoDialog(Locale.TryGet(_dialogData.Title), Locale.TryGet(_dialogData.Message), Locale.TryGet(_dialogData.Buttons[0].Title), Locale.TryGet(_dialogData.Buttons[1].Title));
                    _dlg.OnYesCallback += DlgOnOnYesCallback;
                    _dlg.OnCloseCallback += DlgOnOnCloseCallback;
                    // Closing without Yes leaves the second button chosen. DlgOnOnYesCallback
                    // switches to the first button, which only counts if the dialog raises Yes
                    // before close.
                    _curButton = _dialogData.Buttons[1];
                }
                else
                {
                    // A dialog with zero buttons, or with more than two, is not shown.
                    ProcessDoneEvent();
                }
            }
            else
            {
                ProcessDoneEvent();
            }
        }

        void DlgOnOnYesCallback()
        {
            _curButton = _dialogData.Buttons[0];
            _dlg.OnYesCallback -= DlgOnOnYesCallback;
        }

        void DlgOnOnCloseCallback()
        {
            _dlg.OnCloseCallback -= DlgOnOnCloseCallback;
            ProcessActions();
            // Processing continues only when neither the button nor the dialog sets
            // stopProcessing; for example, dialog false and button true gives false.
            ProcessDoneEvent(!_curButton.StopProcessing && !_dialogData.StopProcessing);
        }

        void ProcessActions()
        {
            if (_curButton.Actions == null)
                return;

            // Actions run in order, and names other than "reload" and "gotoLink" are ignored.
            foreach (var action in _curButton.Actions)
            {
                if (action.Action == "reload")
                {
                    string reason = "reload by server dialog";
                    // Without a "reason" parameter the fixed reason text is used.
                    if (action.Parameters != null && action.Parameters.ContainsKey("reason"))
                    {
                        reason = action.Parameters["reason"].ToString();
                    }

                    GameStateManager.ReloadApp(reason);
                }
                else if (action.Action == "gotoLink")
                {
                    if (action.Parameters != null && action.Parameters.ContainsKey("link"))
                    {
                        Application.OpenURL(action.Parameters["link"].ToString());
                    }
                }
            }

        }
    }
}
