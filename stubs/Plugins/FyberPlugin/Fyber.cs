// Stand-in for the Fyber SDK (FyberPlugin): start, user settings, rewarded video and offer wall
// requests, and the ads they give. Nothing goes to Fyber; answers come on the next frame through
// FyberCallback. A request always finds an ad. A started video is shown at once and reports that it
// was watched to the end; a started offer wall opens and is closed, and no credits come of it
// (credits would come from the game server).
using System;
using Plugins;

namespace FyberPlugin
{
    public static class Fyber
    {
        public static Settings With(string appId)
        {
            return new Settings();
        }
    }

    public class Settings
    {
        public Settings WithUserId(string userId)
        {
            return this;
        }

        public Settings WithSecurityToken(string securityToken)
        {
            return this;
        }

        public Settings Start()
        {
            return this;
        }

        public void UpdateUserId(string userId)
        {
        }

        public void NotifyUserOnCompletion(bool notify)
        {
        }

        public void NotifyUserOnReward(bool notify)
        {
        }
    }

    public static class User
    {
        public static void SetGdprConsent(bool consent)
        {
        }
    }

    public enum AdFormat
    {
        OFFER_WALL,
        REWARDED_VIDEO,
    }

    public enum AdStatus
    {
        OK,
        Error,
    }

    public class RewardedVideoRequester
    {
        public static RewardedVideoRequester Create()
        {
            return new RewardedVideoRequester();
        }

        public void Request()
        {
            FyberCallback.OnAdAvailable(new Ad(AdFormat.REWARDED_VIDEO));
        }
    }

    public class OfferWallRequester
    {
        public static OfferWallRequester Create()
        {
            return new OfferWallRequester();
        }

        public OfferWallRequester CloseOnRedirect(bool close)
        {
            return this;
        }

        public void Request()
        {
            FyberCallback.OnAdAvailable(new Ad(AdFormat.OFFER_WALL));
        }
    }

    public class Ad
    {
        internal Ad(AdFormat format)
        {
            AdFormat = format;
        }

        public AdFormat AdFormat { get; private set; }

        /// <summary>
        /// The default placement: none is named.
        /// </summary>
        public string PlacementId
        {
            get { return null; }
        }

        public void Start()
        {
            FyberCallback.OnAdStarted(this);
            FyberCallback.OnAdFinished(new AdResult { Status = AdStatus.OK, Message = "CLOSE_FINISHED" });
        }
    }

    public class AdResult
    {
        public AdStatus Status { get; internal set; }

        public string Message { get; internal set; }
    }

    public class RequestError
    {
        public string Description { get; private set; }
    }

    public static class FyberCallback
    {
        public static event Action<string> NativeError;
        public static event Action<Ad> AdAvailable;
        public static event Action<AdFormat> AdNotAvailable;
        public static event Action<RequestError> RequestFail;
        public static event Action<Ad> AdStarted;
        public static event Action<AdResult> AdFinished;

        internal static void OnAdAvailable(Ad ad)
        {
            PluginCallbacks.Post(() =>
            {
                if (AdAvailable != null)
                    AdAvailable(ad);
            });
        }

        internal static void OnAdStarted(Ad ad)
        {
            PluginCallbacks.Post(() =>
            {
                if (AdStarted != null)
                    AdStarted(ad);
            });
        }

        internal static void OnAdFinished(AdResult result)
        {
            PluginCallbacks.Post(() =>
            {
                if (AdFinished != null)
                    AdFinished(result);
            });
        }
    }
}
