/*
 * Fetches private info for both accounts of a link conflict before any choice dialog appears.
 * Prepare builds one request per non-null account and starts them only after all are queued. Each
 * completion stores that account's data and removes its request, and the dialog shows once the
 * list is empty. A request error opens a reload-app dialog instead. Subclasses supply ShowDialog
 * and read the filled player data.
 */
using System.Collections.Generic;
using Facebook.Unity;
using Elravan.Auth;
using Elravan.Server;
using Evtedor.Server;
using Evtedor.Utils;
using Server;

namespace Evtedor.Auth
{
    public abstract class RelinkDialogPresenter : LinkConflictResolverBase
    {
        /// <summary>
        /// Replaced wholesale by HandleRequest, so Platform must be set after the requests
        /// complete.
        /// </summary>
        protected ConflictResolverPlayerData _currentPlayerData = new ConflictResolverPlayerData();
        protected ConflictResolverPlayerData _otherPlayerData = new ConflictResolverPlayerData();
        protected VersionDialogResponseHandler _versionHandler;
        
        /// <summary>
        /// Pending requests; ShowDialog runs only when this list is empty.
        /// </summary>
        private readonly List<PrivateInfoRequest<PrivateInfoResult>> _requests
            = new List<PrivateInfoRequest<PrivateInfoResult>>();

        protected override void Prepare(AuthData current, AuthData other)
        {
            if (_current != null)
            {
                var request = new PrivateInfoRequest<PrivateInfoResult>(_current.UserId, _current.AuthKey);
                request.Complete += r => HandleRequest(r, _current, out _currentPlayerData);
                request.Error += r =>
                {
                    GameStateManager.ReloadAppDialog(
                        new ComplexErrorCode(GameErrorCode.PrivateInfoError, r.ErrorCode),
                        false);
                };
                _requests.Add(request);
            }
            if (_other != null)
            {
                var request = new PrivateInfoRequest<PrivateInfoResult>(_other.UserId, _other.AuthKey);
                // Only the other account's request checks for a version rejection, so
                // _versionHandler stays null when there is no other account.
                _versionHandler = new VersionDialogResponseHandler();
                request.SetHandler(_versionHandler);
                
                request.Complete += r => HandleRequest(r, _other, out _otherPlayerData);
                request.Error += r =>
                {
                    GameStateManager.ReloadAppDialog(
                        new ComplexErrorCode(GameErrorCode.PrivateInfoError, r.ErrorCode),
                        false);
                };
                _requests.Add(request);
            }

            // With no accounts nothing is queued, and the dialog shows at once with empty player
            // data.
            if (TryShowDialog())
            {
                return;
            }

            // Started only after all are queued, so a fast first reply cannot find the list empty
            // and show the dialog early.
            foreach (var request in _requests)
            {
                request.Start();
            }
        }

        private void HandleRequest(HttpRequest request, AuthData authData, out ConflictResolverPlayerData data)
        {
            var privateInfoRequest = request as PrivateInfoRequest<PrivateInfoResult>;
            data = new ConflictResolverPlayerData
            {
                AuthData = authData,
                InfoData = privateInfoRequest.PrivateInfo,
            };
            // With two requests, the first completion leaves one pending and returns; the second
            // empties the list and shows the dialog.
            _requests.Remove(privateInfoRequest);
            TryShowDialog();
        }

        private bool TryShowDialog()
        {
            if (_requests.Count != 0)
            {
                return false;
            }
            ShowDialog();
            return true;
        }
        
        
        protected class VersionDialogResponseHandler : ResponseHandler
        {
            public bool IsUpdatedVersion { get; private set;}
            
            protected override void ProcessAction(HttpRequest request)
            {
                if (request.JsonBody.ContainsKey("error") &
                    request.JsonBody.ContainsKey("message"))
                {
                    if ((request.JsonBody["error"] as string) == "commonError" &
                        (request.JsonBody["message"] as string) == "bad client version!")
                    {
                        // Set only when the body holds error commonError with the bad client
                        // version message; otherwise it stays false.
                        IsUpdatedVersion = true;   
                    }
                }
                ProcessDoneEvent(true);
            }
        }
    }
}
