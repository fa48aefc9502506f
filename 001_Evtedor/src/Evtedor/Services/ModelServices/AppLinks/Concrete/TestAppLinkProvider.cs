/*
 * Lets the editor replay a deep link saved in PlayerPrefs under "EditorDeepLink"; outside the
 * editor Init does nothing.
 */
using System;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Services.ModelServices.AppLinks.Concrete
{
    class TestAppLinkProvider : IAppLinkProvider
    {
        private const string SavedLinkKey = "EditorDeepLink";

        /// <summary>
        /// The event has no default handler, so Init needs a subscriber attached first, as
        /// AppLinkService does.
        /// </summary>
        public event Action<string> GotAppLink;

        public void Init()
        {
            if (!Application.isEditor)
            {
                return;
            }

            if (!PlayerPrefs.HasKey(SavedLinkKey))
            {
                return;
            }

            var link = PlayerPrefs.GetString(SavedLinkKey);
            Tracer.Log("Test link : " + link, TagType.Debug);
            GotAppLink(link);
        }

        public void Dispose()
        {
            
        }
    }
}
