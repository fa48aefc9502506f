/*
 * Adds a one-time hint to a pickup: while it is collected and has never been clicked, a key effect
 * is spawned at the effect point. The first click saves a flag in player prefs and removes the
 * effect, so the hint never returns in later sessions.
 */
using Elravan.Common;
using Elravan.Resources;
using UnityEngine;

namespace Evtedor.Views
{
    public class SubscriptionPickupView : PickupView
    {
        private const string _subscriptionPickupClickedKey = "subscriptionClicked";
        [SerializeField]
        private GameObject _effectPoint;

        private bool _clicked;

        private GameObject _keyEffect;

        protected override void Awake()
        {
            base.Awake();
            // Restores whether the hint was already dismissed.
            _clicked = PlayerPrefsExtended.GetBool(_subscriptionPickupClickedKey);
        }

        public override void OnClicked()
        {
            base.OnClicked();
            if (_clicked)
            {
                return;
            }

            PlayerPrefsExtended.SetBool(_subscriptionPickupClickedKey, true);
            _clicked = true;
            if (_keyEffect != null)
            {
                Destroy(_keyEffect);
                _keyEffect = null;
            }
        }

        public override bool Collected
        {
            get
            {
                return base.Collected;
            }
            set
            {
                base.Collected = value;
                // The null check keeps repeated true assignments from spawning a second effect;
                // setting false removes an existing one.
                if (value && _keyEffect == null && !_clicked)
                {
                    _keyEffect = ResourceStorage.Instance.Get<GameObject>("Effects/collectKeyEffect").Asset.InstantiateInParent(_effectPoint);
                }

                else if (!value && _keyEffect != null)
                {
                    Destroy(_keyEffect);
                    _keyEffect = null;
                }
            }
        }
    }
}
