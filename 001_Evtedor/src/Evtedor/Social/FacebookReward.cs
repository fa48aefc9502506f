/*
 * Grants the one-time Facebook reward when the user logs in to Facebook. The constructor
 * subscribes OnLoggedIn to the social manager's LoggedIn event and Dispose removes that handler,
 * so an instance keeps reacting to logins until it is disposed.
 */
using System;
using Elravan.Social;
using Elravan.SharedLogic;
using Evtedor.SharedLogic;
using lanvetor;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
namespace Evtedor.Social
{
    public class FacebookReward : IDisposable
    {
        private readonly ISharedLogic _logic;
        private readonly ISocialManager _socialManager;

        public FacebookReward(ISharedLogic logic, ISocialManager socialManager)
        {
            _logic = logic;
            _socialManager = socialManager;
            _socialManager.LoggedIn += OnLoggedIn;
        }

        public void Dispose()
        {
            if (_socialManager != null)
                _socialManager.LoggedIn -= OnLoggedIn;
        }

        private void OnLoggedIn(SocialPlatform platform)
        {
            // Ignores other platforms and events where the login cannot be confirmed.
            if( platform!= SocialPlatform.Facebook || !SocialManager.Instance.IsLoggedIn(platform))return;
            var isRewarded = _logic.Data.self.facebookRewardReceived;
            // A null or false flag counts as not yet rewarded, so only an explicit true skips the
            // reward.
            if (isRewarded.HasValue && isRewarded.Value)
                return;
            var received = true;
            _logic.Commands.ApplyFacebookReward(received, null);
        }
    }
}
