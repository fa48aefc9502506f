/*
 * Reports the URI the app was launched with, read from the device info provider during Init.
 */
using System;
using Elravan.Log;
using Elravan.Native.DeviceInfo;
using UnityEngine;

namespace Evtedor.Services.ModelServices.AppLinks.Concrete
{
    class IntentAppLinkProvider : IAppLinkProvider
    {
        private IDeviceInfoProvider _deviceInfo;

        public event Action<string> GotAppLink = _ => { };

        public IntentAppLinkProvider(IDeviceInfoProvider deviceInfo)
        {
            _deviceInfo = deviceInfo;
        }

        public void Init()
        {
            var uri = _deviceInfo.getLauncherURI();
            Tracer.Log("Intent link : " + uri, TagType.Debug);
            // The event is raised even when the URI is null or empty; AppLinkService ignores such
            // values.
            GotAppLink(uri);
        }

        public void Dispose()
        {
            
        }
    }
}
