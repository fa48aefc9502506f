/*
 * Reports Facebook deep links. Init asks the Facebook SDK both for a deferred app link and for the
 * link that opened the app, and each callback passes on a non-null TargetUrl.
 */
using System;
using Facebook.Unity;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Services.ModelServices.AppLinks.Concrete
{
    class FbAppLinkProvider : IAppLinkProvider
    {
        public event Action<string> GotAppLink = _ => { };

        public void Init()
        {
            FB.Mobile.FetchDeferredAppLinkData(DefferedFbCallback);
            // Both requests may report a link, and AppLinkService processes every report it
            // receives.
            FB.GetAppLink(DeepFbCallback);
        }

        public void Dispose()
        {
            
        }

        private void DefferedFbCallback(IAppLinkResult result)
        {
            Tracer.Log("fb deffered link : " + result, TagType.Debug);
            if (result.TargetUrl != null)
            {
                GotAppLink(result.TargetUrl);
            }
        }

        private void DeepFbCallback(IAppLinkResult result)
        {
            Tracer.Log("fb deep link : " + result, TagType.Debug);
            if (result.TargetUrl != null)
            {
                GotAppLink(result.TargetUrl);
            }
        }
    }
}
