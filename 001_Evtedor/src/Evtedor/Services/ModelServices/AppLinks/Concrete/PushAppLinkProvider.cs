/*
 * Reports the "deepLink" value of the current push notification, both at Init and each time the
 * statistics system signals a notification change.
 */
using System;
using Elravan.Log;
using Evtedor.Statistic;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Services.ModelServices.AppLinks.Concrete
{
    public class PushAppLinkProvider : IAppLinkProvider
    {
        public event Action<string> GotAppLink = _ => { };

        public void Init()
        {
            StatisticSystem.OnPushNotificationChanged += OnPushNotificationChanged;
            // The check runs once right away, so a notification present before Init is not missed.
            OnPushNotificationChanged();
        }

        public void Dispose()
        {
            StatisticSystem.OnPushNotificationChanged -= OnPushNotificationChanged;
            StatisticSystem.ClearLastNotification();
        }

        private void OnPushNotificationChanged()
        {
            // Only a string value is used; a value of another type, or a missing key, produces
            // nothing.
            var deepLink = StatisticSystem.PushNotification.Get<string, object>("deepLink") as string;
            if (deepLink != null)
            {
                Tracer.Log("Push notification deepLink: " + deepLink, TagType.Debug);
                GotAppLink(deepLink);
            }
        }
    }
}
