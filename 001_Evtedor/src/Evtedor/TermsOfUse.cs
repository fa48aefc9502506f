/*
 * Gates the game on acceptance of the current terms and privacy versions. On Awake it starts a
 * loader for the current version and compares the result with the version pair stored in
 * PlayerPrefs. It then either accepts silently or shows a view under the static canvas.
 * Acceptance, whether automatic or through the view's Accepted event, stores the version and sets
 * IsAccepted, which other code can poll.
 */
using JetBrains.Annotations;
using Evtedor.Gui;
using Evtedor.Gui.Canvases;
using Evtedor.Gui.Controllers.TermsOfUse;
using UnityEngine;

namespace Evtedor
{
    public class TermsOfUse : MonoBehaviour
    {
        #region Constants

        [NotNull]
        public const string TermsOfUseAcceptedKey = "TermsAccepted";

        [NotNull]
        public const string PrivacyAcceptedKey = "PrivacyAccepted";

        [NotNull]
        public const string PrivacyUrl = "https://publisher.example/privacy/";

        [NotNull]
        public const string TermsUrl = "https://publisher.example/terms/";

        #endregion

        #region Auto properties

        /// <summary>
        /// Stored as two PlayerPrefs ints, where a missing key reads as 0; each read builds a new
        /// TermsVersion.
        /// </summary>
        [NotNull]
        private TermsVersion AcceptedVersion
        {
            get
            {
                return new TermsVersion(
                    PlayerPrefs.GetInt(TermsOfUseAcceptedKey),
                    PlayerPrefs.GetInt(PrivacyAcceptedKey));
            }
            set
            {
                PlayerPrefs.SetInt(TermsOfUseAcceptedKey, value.TermsId);
                PlayerPrefs.SetInt(PrivacyAcceptedKey, value.PrivacyId);
            }
        }

        public bool IsAccepted { get; private set; }

        #endregion
        #region Private methods

        /// <summary>
        /// A version equal to the stored one is accepted at once, without creating any view.
        /// </summary>
        private void Show([NotNull] TermsVersion version)
        {
            var accepted = AcceptedVersion;
            if(accepted.Equals(version))
            {
                OnAccepted(version);
                return;
            }

            var viewFactory = new ViewFactory();
            var viewModel = new TermsOfUseViewModel(null)
                {
                    AcceptedVersion = accepted,
                    CurrentVersion = version,
                };
            var view = viewFactory.CreateView<TermsOfUseView>(viewModel, null);
            view.transform.SetParent(FindObjectOfType<StaticCanvas>().transform);
            var rect = view.RectTransform();
            rect.localPosition = Vector3.zero;
            rect.localScale = Vector3.one;
            // After reparenting, stretches the view to fill its parent's anchors at neutral
            // position, scale and rotation.
            rect.offsetMax = rect.offsetMin = Vector2.zero;
            rect.localRotation = Quaternion.identity;

            // The view path accepts only through this callback, so IsAccepted stays false until
            // the user accepts.
            view.ViewModel.Accepted += () => OnAccepted(version);
        }

        private void OnAccepted([NotNull] TermsVersion version)
        {
            AcceptedVersion = version;
            IsAccepted = true;
        }

        private void OnLoadingError([NotNull] string errorMessage)
        {
            Debug.LogError(string.Format("Terms of Use loading error: {0}", errorMessage));
            var acceptedTermsVersion = AcceptedVersion;
            // With nothing stored, shows a failed-loading marker version. Otherwise it passes the
            // stored version, which Show accepts immediately because it matches.
            var termsVersion = acceptedTermsVersion.IsEmpty
                ? TermsVersion.FromFailedLoading()
                : acceptedTermsVersion;
            Show(termsVersion);
        }

        private void OnLoaded([NotNull] TermsVersion loadedVersion)
        {
            var acceptedTermsVersion = AcceptedVersion;
            // A stored failed-loading marker is replaced by the real version without showing the
            // view again.
            if(acceptedTermsVersion.IsFailedLoading)
            {
                AcceptedVersion = loadedVersion;
                IsAccepted = true;
                return;
            }

            if(acceptedTermsVersion.Equals(loadedVersion))
            {
                IsAccepted = true;
                return;
            }

            Show(loadedVersion);
        }

        #endregion
        #region MonoBehaviour's methods

        private void Awake()
        {
            // Load terms of use version from the network.
            // Show this version if does not match last accepted version.
            var loader = TermsIdLoader.Create();
            loader.Loaded += OnLoaded;
            loader.Error += OnLoadingError;
        }

        #endregion
    }
}
