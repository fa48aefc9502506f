/*
 * Fetches the locale strings from the static URL and loads them into Locale. The response is
 * parsed as a flat string-to-string map after the converter's locales are unloaded. A parse or
 * load failure is handled by loader type. With the Resources or Local loader it is ignored and the
 * task completes; with any other loader the cached static item is dropped, the exception is logged
 * and Error is raised.
 */
using System;
using System.Collections.Generic;
using JsonFx.Json;
using Elravan.Common;
using Elravan.Log;
using Elravan.Locale;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using Elravan.Evtedor.Resources;
using Elravan.Server;


using UnityEngine;


namespace Evtedor.Initialization.Tasks
{
    public class LoadLocaleTask : ILoadingTask
    {
        private HttpRequest _request;

        public LoadLocaleTask()
        {
        }

        public Action<ILoadingTask> Complete { get; set; }
        public Action<ILoadingTask> Error { get; set; }

        public int Weight
        {
            get { return 10; }
        }

        public float Progress
        {
            get { return -1; }
        }

        public string LoadingText
        {
            get { return null; }
        }

        public string ErrorMsg
        {
            get; private set;
        }

        public string ErrorCode
        {
            get { return "LLT"; }
        }

        public bool SendLoadingEvent { get; private set; }

        public void Start()
        {
            // The fourth argument passes the configured locale version along with the request.
            _request = new HttpRequest(UrlType.Static, "locales", "GET", Configuration.Config.Instance.LocaleVersion);
            _request.PrintLoadedData = false;

            _request.Complete += LoaderOnComplete;
            _request.Error += LoaderOnError;
            _request.Start();
        }

        /// <summary>
        /// Sets the saved "locale" preference to null and writes the preferences to disk at once.
        /// </summary>
        private void ResetLocalePref()
        {
            PlayerPrefs.SetString("locale", null);
            PlayerPrefs.Save();
        }

        private void LoaderOnError(HttpRequest requestLoader)
        {
            requestLoader.Complete -= LoaderOnComplete;
            requestLoader.Error -= LoaderOnError;

            // Cleared so a later Stop has no finished request to stop.
            _request = null;

            if (Error != null)
            {
                Error(this);
            }
        }

        private void LoaderOnComplete(HttpRequest requestLoader)
        {
            requestLoader.Complete -= LoaderOnComplete;
            requestLoader.Error -= LoaderOnError;

            OnLoaded(requestLoader.ResponseBody);

            // Cleared only after OnLoaded, which has already raised Complete or Error.
            _request = null;
        }

        public void Stop()
        {
            if (_request != null)
            {
                _request.Stop();
            }
        }

        private void OnLoaded(string text)
        {
            bool hasError = false;

            try
            {
                // Runs before parsing, so a body that fails to parse leaves the converter's
                // locales already unloaded.
                Utils.Converter.UnloadLocales();
                Locale.AddStrings(JsonReader.Deserialize<Dictionary<string, string>>(text));
            }
            catch (Exception e)
            {
                if (Configuration.Config.Instance.ResourceLoaderType != ResourceLoaderType.Resources &&
                    Configuration.Config.Instance.ResourceLoaderType != ResourceLoaderType.Local)
                {
                    // Drops the cached entry stored for the static URL.
                    WebRequestFactory.Instance.ClearCachedItem(Configuration.Config.Instance.GetUrl(UrlType.Static));
                    Tracer.LogError(e.Message + e.StackTrace, TagType.Resources);
                    hasError = true;
                }
            }

            if (hasError)
            {
                if (Error != null)
                {
                    Error(this);
                }
            }
            else
            {
                if (Complete != null)
                {
                    Complete(this);
                }
            }
        }

        /// <summary>
        /// Resources and Local map to a project path built from the current locale shortcut,
        /// Assets/Locales/{shortcut}.json. Assetsbundle and Rambler join the active CDN URL and the
        /// configured locale URL, and any other type yields null.
        /// </summary>
        private string GetUrl()
        {
            switch (Configuration.Config.Instance.ResourceLoaderType)
            {
                case ResourceLoaderType.Resources:
                case ResourceLoaderType.Local:
                    return string.Format("Assets/Locales/{0}.json", Locale.Current.Shortcut);
                case ResourceLoaderType.Assetsbundle:
                case ResourceLoaderType.Rambler:
                    return
                        string.Format("{0}{1}", Configuration.Config.Instance.ActiveCdnUrl, Configuration.Config.Instance.LocaleUrl);
                default:
                    return null;
            }
        }
    }
}
