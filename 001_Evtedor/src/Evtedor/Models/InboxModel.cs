/*
 * Builds the player's inbox from two sources: news entries in the definitions and per-player
 * messages in the state data. It keeps only messages inside their time window, meant for this
 * platform and app version, and with their text available. Init prunes stored view marks,
 * registers an expiry tick per state message, hooks change and service events, starts icon and
 * locale downloads and may open a forced message. Downloaded locales fill _loadedLocales, which
 * makes their messages visible, and changes end in OnMessagesChanged. Each source keeps its own
 * view state in an InboxViewsManager, and IsMessageFromDefs picks which one applies.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Evtedor.Configuration;
using Elravan.Log;
using Evtedor.Gui.Controllers.Inbox;
using lanvetor.evtedor.defData;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.gameData;
using Elravan.Auth;
using Elravan.Resources;
using Elravan.Common;
using Elravan.Network.WebRequestBridge;
using Elravan.Network;
using Elravan.Locale;
using Evtedor.SharedLogic;
using Evtedor;

namespace Evtedor.Models
{
    public class InboxModel
    {
        private ISharedLogic _logic;

        /// <summary>
        /// Holds localeUrl values exactly as written in messages, not CDN-expanded. LoadLocale adds
        /// one once the current language's strings are merged, and IsLocaleReady checks membership
        /// here.
        /// </summary>
        private HashSet<string> _loadedLocales = new HashSet<string>();

        private IGuiManager _guiManager;

        /// <summary>
        /// View marks for definition news and state messages live under separate PlayerPrefs keys,
        /// whose strings match InboxViewsManager.DEFS_KEY and STATE_KEY.
        /// </summary>
        private InboxViewsManager _defNewsViewed;
        private InboxViewsManager _stateNewsViewed;

        /// <summary>
        /// Holds at most one expiry tick per state message id, because AddInboxTick disposes the
        /// previous tick before storing a new one.
        /// </summary>
        private Dictionary<string, ITickEvent> _ticks = new Dictionary<string, ITickEvent>();

        public InboxModel(ISharedLogic logic, IGuiManager guiManager)
        {
            _logic = logic;
            _guiManager = guiManager;

            _defNewsViewed = new DefsInboxViewsManager(logic, "InboxViewsManager_key_defs");
            _stateNewsViewed = new StateInboxViewsManager(logic, "InboxViewsManager_key_state");
        }

        public event Action OnMessagesChanged;

        public void Init()
        {
            // Prunes stored view marks for ids no longer present in their source, before anything
            // reads them.
            _defNewsViewed.Cleanup();
            _stateNewsViewed.Cleanup();

            // Subscribing covers messages added or changed later, and the loop below covers those
            // already present.
            _logic.Data.self.inboxMessages.ItemChanged += OnInboxMessageChanged;
            foreach (var pair in _logic.Data.self.inboxMessages)
            {
                AddInboxTick(pair.Key, pair.Value);
            }
            _logic.ServiceUsed += OnServiceUsed;
            LoadMessageData();
            TryShowForcedMessage();
            UpdateMessages();
        }

        private void OnServiceUsed(string type)
        {
            // Only use of the inbox service triggers a reload of message icons and locales.
            if (type != "inbox") return;
            LoadMessageData();
        }

        private void AddInboxTick(string id, InboxMessage msg)
        {
            // The old tick is disposed first so that the previous expiry time of a changed message
            // cannot also fire.
            if (_ticks.ContainsKey(id))
            {
                _ticks[id].Dispose();
                _ticks.Remove(id);
            }
            // A null message stands for a removed entry, so only the old tick is dropped and none
            // is added.
            if (msg == null) return;
            // Fires at the message's end time; for example, time 1000 and duration 300 give a tick
            // at 1300.
            ITickEvent tick = _logic.GlobalTicks.AddAt(msg.time + msg.duration, () => OnInboxMessageTick(id));
            _ticks[id] = tick;
        }

        private bool IsLocaleReady(InboxMessage message)
        {
            // A message with its own locale file waits until that file has loaded; any other
            // message needs its description key already present in the global locale.
            if (message.localeUrl != null)
            {
                return _loadedLocales.Contains(message.localeUrl);
            }
            return Locale.ContainsKey(message.description);
        }

        public List<string> GetAllMessageIds()
        {
            var msgIds = _defNewsViewed.GetAllIdsFromSource();
            msgIds.AddRange(_stateNewsViewed.GetAllIdsFromSource());
            return msgIds;
        }

        private bool IsMessageInvalid(InboxMessage message)
        {
            // The visible window is inclusive at both ends: with time 100 and duration 50, a
            // message is valid for clock values 100 through 150.
            long time = _logic.TimeProvider.GetTime();
            return message.time > time ||
                message.time + message.duration < time ||
                !IsLocaleReady(message) ||
                !IsMessageValidForPlatform(message) ||
                !IsMessageValidForVersion(message);
        }

        public List<InboxMessage> GetItems()
        {
            var retVal = GetItemsFromDefs();
            retVal.AddRange(GetItemsFromState());
            // The def items arrive sorted, but the state items are appended unsorted, so the
            // merged list is sorted again by start time, earliest first.
            retVal.Sort((a, b) => { return a.time.CompareTo(b.time); });
            return retVal;
        }

        private List<InboxMessage> GetItemsFromDefs()
        {
            var retVal = new List<InboxMessage>();
            foreach (var msg in _logic.Defs.news.Values)
            {
                if (IsMessageInvalid(msg)) continue;
                retVal.Add(msg);
            }
            retVal.Sort((a, b) => { return a.time.CompareTo(b.time); });
            return retVal;
        }

        public List<InboxMessage> GetItemsFromState()
        {
            var retVal = new List<InboxMessage>();
            if (_logic.Data.self.inboxMessages != null)
            {
                foreach (var msg in _logic.Data.self.inboxMessages.Values)
                {
                    if (IsMessageInvalid(msg)) continue;
                    retVal.Add(msg);
                }
            }
            return retVal;
        }

        private bool IsMessageValidForPlatform(InboxMessage message)
        {
            bool valid = true;
            if (!String.IsNullOrEmpty(message.platform))
            {
                // Compared with the name of Unity's RuntimePlatform value, so message.platform
                // must match that enum name; an empty platform matches any.
                valid = (message.platform == Application.platform.ToString());
            }

            return valid;
        }

        private bool IsMessageValidForVersion(InboxMessage message)
        {
            bool validStart = true;
            if (!String.IsNullOrEmpty(message.versionStart))
            {
                // Start is inclusive and end exclusive. With start 1.2, end 1.5 and current 1.4.3,
                // both checks pass, while a current version of 1.5 fails the end check.
                validStart = CompareVersions(message.versionStart, Config.Instance.Version) <= 0;
            }

            bool validEnd = true;
            if (!String.IsNullOrEmpty(message.versionEnd))
            {
                validEnd = CompareVersions(message.versionEnd, Config.Instance.Version) > 0;
            }

            return validStart && validEnd;
        }

        public bool HasMessages()
        {
            return GetItems().Count > 0;
        }

        public void TryShowForcedMessage()
        {
            //Not show in tutorial and not in location
            if (!GameStateTools.IsLocation(GameStateManager.GameState) || !String.IsNullOrEmpty(_logic.Data.self.tutorialStage)) return;
            // Returns when an inbox window is already open, so a forced message does not open a
            // second window.
            if (_guiManager.TryGet<InboxWindow>() != null) return;

            var inboxMessages = GetItems();
            // Items are sorted by time, so only the earliest unviewed forced message opens; the
            // others wait for a later call, such as after a locale loads.
            foreach (var item in inboxMessages)
            {
                if (item.showForced == true && !IsMessageViewed(item))
                {
                    _guiManager.ShowDialog<InboxWindow>().Init(item.id);
                    break;
                }
            }
        }

        public int GetNewCount()
        {
            int retVal = 0;

            // Each source is counted against its own view store, matching how IsMessageViewed
            // routes a message.
            var items = GetItemsFromState();
            foreach (var msg in items)
            {
                if (!_stateNewsViewed.IsMessageViewed(msg))
                {
                    retVal++;
                }
            }

            var defItems = GetItemsFromDefs();
            foreach (var msg in defItems)
            {
                if (!_defNewsViewed.IsMessageViewed(msg))
                {
                    retVal++;
                }
            }
            return retVal;
        }

        #region CheckViews

        public bool IsMessageViewed(InboxMessage item)
        {
            if (IsMessageFromDefs(item))
            {
                return _defNewsViewed.IsMessageViewed(item);
            }
            else
            {
                return _stateNewsViewed.IsMessageViewed(item);
            }
        }

        private bool IsMessageFromDefs(InboxMessage item)
        {
            // Looks the instance up among the definition news values; anything not found there is
            // treated as a state message.
            bool isDef = _logic.Defs.news.ContainsValue(item);

            return isDef;
        }

        public void MarkInboxMessageAsViewed(InboxMessage item)
        {
            if (IsMessageFromDefs(item))
            {
                _defNewsViewed.MarkMessageAsViewed(item);
            }
            else
            {
                _stateNewsViewed.MarkMessageAsViewed(item);
            }
            UpdateMessages();
        }

        #endregion

        public void UpdateMessages()
        {
            if (OnMessagesChanged != null)
                OnMessagesChanged();
        }

        #region Tick and Updates

        private void OnInboxMessageChanged(string key, InboxMessage message)
        {
            // Re-arms the expiry tick for the changed key, or drops it on removal, before
            // notifying listeners.
            AddInboxTick(key, message);
            UpdateMessages();
        }

        private void OnInboxMessageTick(string msgId)
        {
            // The tick has already fired, so it is only removed from the map and not disposed.
            if (_ticks.ContainsKey(msgId))
            {
                _ticks.Remove(msgId);
            }

            TryCleanOldMessages();
            UpdateMessages();
        }

        #endregion

        #region Net Loadind
        public void LoadMessageData()
        {
            // Expired messages are deleted first, so no downloads start for them.
            TryCleanOldMessages();
            foreach (var msg in _logic.Data.self.inboxMessages.Values)
            {
                if (msg.time + msg.duration < _logic.TimeProvider.GetTime()) continue;

                if (msg.iconUrl != null)
                {
                    // Called without a target image, so the result is not shown anywhere; a
                    // network failure is logged.
                    LoadImage(msg.iconUrl);
                }

                if (msg.localeUrl != null)
                {
                    // The locale is requested again on each call even if already loaded; since
                    // _loadedLocales is a set, adding the same url again changes nothing.
                    LoadLocale(msg.localeUrl);
                }
            }
        }

        private string CreateUrl(string url)
        {
            // Absolute URLs pass through unchanged, while relative ones get the active CDN prefix;
            // for example, news/a.png becomes ActiveCdnUrl + "/news/a.png".
            if (!url.Contains("://"))
            {
                url = Config.Instance.ActiveCdnUrl + "/" + url;
            }
            return url;
        }

        private void LoadImage(string url, UnityEngine.UI.Image image = null, Action callback = null)
        {
            // An empty URL returns here without running the callback.
            if (String.IsNullOrEmpty(url))
            {
                return;
            }
            url = CreateUrl(url);
            var webRequest = WebRequestFactory.Instance.CreateWebRequest(url);

            RawLoader rawLoader = new RawLoader("inbox image", false);
            rawLoader.Complete += (requestLoader) => {
                if (image != null)
                {
                    // The 2x2 size is a placeholder, because Texture2D.LoadImage resizes the
                    // texture to the decoded image.
                    var tex = new Texture2D(2, 2, TextureFormat.ARGB32, false);
                    if (tex.LoadImage(requestLoader.Bytes))
                    {
                        // The sprite covers the whole texture, with its pivot at the bottom-left
                        // corner.
                        image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
                        image.gameObject.SetActive(true);
                    }
                    else
                    {
                        Tracer.Log("cant load image " + url + " with error: bad data", Elravan.Log.TagType.GUI);
                    }
                }
                // The callback runs after a decode success, after undecodable data, and when no
                // image was given, as it also does in the error handler.
                if (callback != null)
                {
                    callback();
                }
            };
            rawLoader.Error += (requestLoader) => {
                Tracer.Log("cant load image " + url + " with error " + requestLoader.ErrorCode + " : " + requestLoader.ErrorMessage, Elravan.Log.TagType.GUI);
                if (callback != null)
                {
                    callback();
                }
            };

            rawLoader.Load(webRequest);
        }

        public void TryLoadSpriteToImage(InboxMessage message, UnityEngine.UI.Image image, Action callback = null)
        {
            if (!String.IsNullOrEmpty(message.iconUrl))
            {
                // A URL icon takes precedence over an asset icon. With neither, or with a null
                // image on the asset path, the callback is not invoked.
                LoadImage(message.iconUrl, image, callback);
            }
            else if (message.iconAsset != null)
            {
                ResourceStorage.Instance.Get<Sprite>(message.iconAsset).GetAsset(s =>
                {
                    if (image == null)
                        return;

                    image.sprite = s;
                    if (callback != null)
                    {
                        callback();
                    }
                });
            }
        }

        private void LoadLocale(string url)
        {
            string tmpUrl = CreateUrl(url);
            var request = WebRequestFactory.Instance.CreateWebRequest(tmpUrl);

            // The JSON maps a language shortcut to key-to-text pairs, and only the current
            // language's pairs are merged.
            var loader = new JsonLoader<Dictionary<string, Dictionary<string, string>>>("inbox locale", false);
            loader.Complete += (r) => 
            {
                if (loader.Data.ContainsKey(Elravan.Locale.Locale.Current.Shortcut))
                {
                    var newLocalize = loader.Data[Elravan.Locale.Locale.Current.Shortcut];
                    Elravan.Locale.Locale.AddStrings(newLocalize);
                    // Marks the raw url, the same form IsLocaleReady checks, so messages using
                    // this file can now pass validation.
                    _loadedLocales.Add(url);
                    // Newly valid messages may include forced ones, so the forced check and the
                    // change notification run again.
                    TryShowForcedMessage();
                    UpdateMessages();
                }
                else
                {
                    // The url stays unmarked here, so messages that rely on it stay hidden.
                    Tracer.LogError("cant find locale " + Elravan.Locale.Locale.Current.Shortcut + " in " + tmpUrl, Elravan.Log.TagType.GUI);
                }

            };
            loader.Error += (r) => 
            {
                Tracer.Log("cant load locale " + tmpUrl + " with error " + r.ErrorCode + " : " + r.ErrorMessage, Elravan.Log.TagType.GUI);                  
            };

            loader.Load(request);
        }
        #endregion

        public void TryCleanOldMessages()
        {
            // Iterates a copy, so the loop is unaffected if the delete command changes
            // inboxMessages.
            var messages = new Dictionary<string, InboxMessage>(_logic.Data.self.inboxMessages);
            bool msgCleaned = false;
            foreach (var msg in messages.Values)
            {
                // Deletes only strictly past the end time: with time 100 and duration 50, a
                // message is deleted once the clock passes 150.
                if (msg.time + msg.duration < _logic.TimeProvider.GetTime())
                {
                    msgCleaned = true;

                    if (!String.IsNullOrEmpty(msg.iconUrl))
                    {
                        WebRequestFactory.Instance.ClearCachedItem(msg.iconUrl);
                    }
                    if (!String.IsNullOrEmpty(msg.localeUrl))
                    {
                        WebRequestFactory.Instance.ClearCachedItem(msg.localeUrl);
                    }

                    _logic.Commands.DeleteInboxMessage(msg.id);
                }
            }
            // Listeners are notified only when at least one message was deleted.
            if (msgCleaned)
            {
                UpdateMessages();
            }
        }

        /// <summary>
        /// Compares versions
        /// </summary>
        /// <returns>-1 - 1 &lt; 2, 0 - 1 == 2, 1 - 1 &gt; 2</returns>
        public static int CompareVersions(string version1, string version2)
        {
            // Segments are compared numerically from left to right. Missing segments count as 0,
            // and unparsable ones become 0 through TryParse, so 1.2 equals 1.2.0 and 1.10 is
            // greater than 1.9.
            var split1 = version1.Split('.');
            var split2 = version2.Split('.');
            var maxFractionCount = split1.Length;
            if (maxFractionCount < split2.Length)
                maxFractionCount = split2.Length;
            for (int i = 0; i < maxFractionCount; ++i)
            {
                int value1 = 0;
                int value2 = 0;
                if (i < split1.Length)
                {
                    int.TryParse(split1[i], out value1);
                }
                if (i < split2.Length)
                {
                    int.TryParse(split2[i], out value2);
                }
                if (value1 > value2)
                {
                    return 1;
                }
                else if (value1 < value2)
                {
                    return -1;
                }
            }
            return 0;
        }
    }
}
