using System;
using System.Collections.Generic;
using Evtedor.Clans.Data;
using Evtedor.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Clans
{
    /// <summary>
    /// Collapsible list of pending join requests. It owns the spawned request elements and destroys
    /// itself when the last one is handled.
    /// </summary>
    public class ClanRequestsGroupElement: MonoBehaviour
    {
        public bool CanAcceptRequests
        {
            set
            {
                if (_canAcceptRequests == value)
                {
                    return;
                }

                _canAcceptRequests = value;
                // Pushes the accept limit to every existing row; new rows take it in Init.
                foreach (var request in _requests)
                {
                    request.Acceptable = _canAcceptRequests;
                }
            }
        }

        [SerializeField] private ClanRequestElement _clanRequestPrefab;
        [SerializeField] private Text _requestsFoldoutLabel;
        [SerializeField] private RectTransform _arrow;
        [SerializeField] private VerticalLayoutGroup _requestsContainer;
        [SerializeField] private LayoutElement _layoutElement;
        [SerializeField] private float _topPadding = 10.0f;

        private ClanManager _clanManager;
        private readonly List<ClanRequestElement> _requests = new List<ClanRequestElement>();
        private bool _opened;
        private Action<string, string> _visitCallback;
        private bool _canAcceptRequests = true;

        public Vector2 GetSize()
        {
            return new Vector2(_layoutElement.preferredWidth, _layoutElement.preferredHeight);
        }

        public void Init(Dictionary<string, ClanRequesterData> requests, ClanManager clanManager, Action<string, string> visitCallback)
        {
            _visitCallback = visitCallback;
            _requests.Clear();
            _clanManager = clanManager;

            _requestsFoldoutLabel.text = Elravan.Locale.Locale.TryGet("clan_requests", requests.Count);

            foreach (var request in requests)
            {
                var requestElement = GameObjectExtensions.InstantiateInParent<ClanRequestElement>(_clanRequestPrefab.gameObject, _requestsContainer.transform, false);
                // Visit is subscribed before Init so the row's tooltip can offer the visit button.
                requestElement.Visit += OnVisit;
                requestElement.Init(request.Value);
                requestElement.Acceptable = _canAcceptRequests;
                requestElement.Accept += OnAccepted;
                requestElement.Decline += OnDeclined;
                _requests.Add(requestElement);
            }

            (_requestsContainer.transform as RectTransform).anchoredPosition = new Vector2(0, -_topPadding);
            // The container keeps its current open or closed state across re-inits.
            _requestsContainer.gameObject.SetActive(_opened);
        }

        public void OnRequestsFoldoutClicked()
        {
            _opened = !_opened;
            _requestsContainer.gameObject.SetActive(_opened);
            _arrow.localScale = new Vector3(1, _opened ? -1 : 1, 1);

            // Forces an immediate rebuild so parent layouts see the new height in the same frame.
            LayoutRebuilder.ForceRebuildLayoutImmediate(gameObject.RectTransform());
        }

        private void OnAccepted(ClanRequestElement item)
        {
            _clanManager.AcceptClanRequest(item.Data.PlayerData.UserId);
            // The server call is made first, then the row is removed; the view does not wait for a
            // result.
            RemoveRequestView(item);
        }

        private void OnDeclined(ClanRequestElement item)
        {
            _clanManager.RejectClanRequest(item.Data.PlayerData.UserId);
            RemoveRequestView(item);
        }

        private void OnVisit(string mapId, string userId)
        {
            if (_visitCallback != null)
            {
                _visitCallback(mapId, userId);
            }
        }

        private void RemoveRequestView(ClanRequestElement item)
        {
            // This counts children still present, including the row being removed, so one child
            // means it is the last. The whole group is destroyed rather than leaving an empty "0
            // requests" header.
            if (_requestsContainer.transform.childCount <= 1)
            {
                Destroy(gameObject);
                return;
            }

            _requests.Remove(item);
            _requestsFoldoutLabel.text = Elravan.Locale.Locale.TryGet("clan_requests", _requests.Count);

            Destroy(item.gameObject);
        }

        private void OnDestroy()
        {
            _clanManager = null;
            _visitCallback = null;
        }
    }
}
