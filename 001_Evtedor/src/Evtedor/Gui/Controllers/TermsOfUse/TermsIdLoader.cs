/*
 * Component that downloads the terms-of-use version once, reports it through the Loaded or Error
 * event, then destroys its own game object. Create makes a new game object holding the component,
 * and Start launches the download coroutine. Subscribers should therefore attach right after
 * Create, before the component's Start runs.
 */
using System.Collections;
using JetBrains.Annotations;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Gui.Controllers.TermsOfUse
{
    public class TermsIdLoader : MonoBehaviour
    {
        // The setting EVTEDOR_TERMS_ID_URL points the loader at another host (the Player's server stand-in).
        private static readonly string TermsIdUrl = System.Environment.GetEnvironmentVariable("EVTEDOR_TERMS_ID_URL") ?? "http://elravan.com/nrc_terms_id.txt";

        private const float LoadingTimeout = 2.0f;

        /// <summary>
        /// Both events start with an empty handler, so they can be raised without a null check
        /// while the loader runs.
        /// </summary>
        public event System.Action<TermsVersion> Loaded = a => { };
        public event System.Action<string> Error = a => { };

        private IEnumerator Loading()
        {
            using (var w = new WWW(TermsIdUrl))
            {
                var startTime = Time.unscaledTime;
                while (!w.isDone)
                {
                    // Unscaled time is used so the 2-second limit holds even when game time is
                    // paused or scaled.
                    if (Time.unscaledTime - startTime > LoadingTimeout)
                    {
                        Error("Timeout");
                        CLose();
                        yield break;
                    }

                    yield return null;
                }

                if (w.error != null)
                {
                    Error(w.error);
                    CLose();
                    yield break;
                }
                try
                {
                    // A parse failure is logged and reported through Error rather than thrown out
                    // of the coroutine.
                    var termsId = TermsVersion.FromByteArray(w.bytes);
                    Loaded(termsId);
                }
                catch (System.Exception e)
                {
                    Tracer.LogError(e, TagType.Gui);
                    Error("Terms of use version parsing error!");
                }
                CLose();
            }
        }

        /// <summary>
        /// Clearing the events drops the subscriber references before the object is destroyed, and
        /// it is called on every exit path of Loading.
        /// </summary>
        private void CLose()
        {
            Loaded = null;
            Error = null;
            Destroy(gameObject);
        }

        private void Start()
        {
            StartCoroutine(Loading());
        }

        public static TermsIdLoader Create()
        {
            var go = new GameObject();
            return go.AddComponent<TermsIdLoader>();
        }
    }
}
