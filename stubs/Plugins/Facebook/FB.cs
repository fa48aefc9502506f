// Stand-in for the Facebook SDK for Unity (Facebook.Unity): init, login, app links, app requests,
// graph calls and app events. Nothing goes to Facebook; answers come on the next frame. The user is
// signed out until a login. A login succeeds when the setting EVTEDOR_FB_USER_ID (environment
// variable) names the Facebook user of this machine, who grants the permissions asked for; without
// it the user cancels. The session stays on the device that signed in (its persistent data path),
// as the SDK keeps its token on the device: another device starts signed out. Graph calls answer
// for the signed-in user from what the stand-in knows: the id, the name (EVTEDOR_FB_USER_NAME), the
// granted permissions, and the friends the setting EVTEDOR_FB_FRIENDS names (their Facebook ids,
// comma-separated; none without it). The app was opened
// from the app link that the setting EVTEDOR_FB_APP_LINK names, if any (no deferred link), and the invite dialog
// is cancelled. App events are not sent.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Plugins;

namespace Facebook.Unity
{
    public enum HttpMethod
    {
        GET,
        POST,
    }

    public interface IResult
    {
        string Error { get; }

        string RawResult { get; }

        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }
    }

    internal class Result : ILoginResult, IGraphResult, IAppRequestResult, IAppLinkResult
    {
        internal Result(Dictionary<string, object> answer)
        {
            ResultDictionary = answer;
            RawResult = JsonConvert.SerializeObject(answer);
            object error;
            if (answer.TryGetValue("error", out error))
                Error = (string)((Dictionary<string, object>)error)["message"];
        }

        public string Error { get; private set; }

        public string RawResult { get; private set; }

        public IDictionary<string, object> ResultDictionary { get; private set; }

        public string Url
        {
            get { return Get("url"); }
        }

        public string TargetUrl
        {
            get { return Get("target_url"); }
        }

        private string Get(string key)
        {
            object value;
            return ResultDictionary.TryGetValue(key, out value) ? (string)value : null;
        }

        public override string ToString()
        {
            return RawResult;
        }
    }

    public class AccessToken
    {
        internal readonly HashSet<string> Permissions = new HashSet<string>();

        internal AccessToken(string userId)
        {
            UserId = userId;
            TokenString = Guid.NewGuid().ToString("N");
        }

        private static AccessToken _current;
        private string _device;

        /// <summary>
        /// Null while signed out on this device.
        /// </summary>
        public static AccessToken CurrentAccessToken
        {
            get { return _current != null && _current._device == UnityEngine.Application.persistentDataPath ? _current : null; }
            internal set
            {
                _current = value;
                if (value != null)
                    value._device = UnityEngine.Application.persistentDataPath;
            }
        }

        public string UserId { get; private set; }

        public string TokenString { get; private set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(Action onInitComplete)
        {
            IsInitialized = true;
            PluginCallbacks.Post(onInitComplete);
        }

        public static void ActivateApp()
        {
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            LogIn(permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            LogIn(permissions, callback);
        }

        private static void LogIn(IEnumerable<string> permissions, Action<ILoginResult> callback)
        {
            var userId = Environment.GetEnvironmentVariable("EVTEDOR_FB_USER_ID");
            if (string.IsNullOrEmpty(userId))
            {
                Answer(callback, new Dictionary<string, object> { { "cancelled", true } });
                return;
            }
            var token = IsLoggedIn && AccessToken.CurrentAccessToken.UserId == userId ? AccessToken.CurrentAccessToken : new AccessToken(userId);
            token.Permissions.UnionWith(permissions);
            AccessToken.CurrentAccessToken = token;
            Answer(callback, new Dictionary<string, object>
            {
                { "user_id", userId },
                { "access_token", token.TokenString },
                { "granted_permissions", string.Join(",", token.Permissions) },
            });
        }

        public static void LogOut()
        {
            AccessToken.CurrentAccessToken = null;
        }

        public static void API(string query, HttpMethod method, Action<IGraphResult> callback, IDictionary<string, string> formData = null)
        {
            Answer(callback, Graph(query.Split('?')[0].Trim('/')));
        }

        private static Dictionary<string, object> Graph(string path)
        {
            var token = AccessToken.CurrentAccessToken;
            if (token == null)
                return Error("An active access token must be used to query information about the current user.");
            var permissions = new Dictionary<string, object>
            {
                { "data", token.Permissions.Select(p => new Dictionary<string, object> { { "permission", p }, { "status", "granted" } }).ToList() },
            };
            switch (path)
            {
                case "me":
                    return new Dictionary<string, object>
                    {
                        { "id", token.UserId },
                        { "name", Environment.GetEnvironmentVariable("EVTEDOR_FB_USER_NAME") },
                        { "permissions", permissions },
                    };
                case "me/permissions":
                    return permissions;
                case "me/friends":
                    var friends = Environment.GetEnvironmentVariable("EVTEDOR_FB_FRIENDS") ?? "";
                    return new Dictionary<string, object>
                    {
                        { "data", friends.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(id => (object)new Dictionary<string, object> { { "id", id.Trim() } }).ToList() },
                    };
                default:
                    return Error("Unsupported request: " + path);
            }
        }

        private static Dictionary<string, object> Error(string message)
        {
            return new Dictionary<string, object> { { "error", new Dictionary<string, object> { { "message", message } } } };
        }

        public static void AppRequest(string message, IEnumerable<string> to, IEnumerable<object> filters, IEnumerable<string> excludeIds, int? maxRecipients, string data, string title, Action<IAppRequestResult> callback)
        {
            Answer(callback, new Dictionary<string, object> { { "cancelled", true } });
        }

        /// <summary>The link the app was opened from: the one the setting EVTEDOR_FB_APP_LINK names, if any.</summary>
        public static void GetAppLink(Action<IAppLinkResult> callback)
        {
            var link = Environment.GetEnvironmentVariable("EVTEDOR_FB_APP_LINK");
            Answer(callback, string.IsNullOrEmpty(link) ? new Dictionary<string, object>()
                : new Dictionary<string, object> { { "url", link }, { "target_url", link } });
        }

        private static void Answer<T>(Action<T> callback, Dictionary<string, object> answer) where T : IResult
        {
            var result = (T)(IResult)new Result(answer);
            PluginCallbacks.Post(() => callback(result));
        }

        public static class Mobile
        {
            public static void FetchDeferredAppLinkData(Action<IAppLinkResult> callback)
            {
                Answer(callback, new Dictionary<string, object>());
            }
        }
    }
}
