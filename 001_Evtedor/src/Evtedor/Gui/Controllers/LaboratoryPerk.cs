/*
 * Shows one perk entry: an optional localized title, an icon loaded from the resource storage, a
 * progress bar up to a maximum count with a check mark once that count is reached, and an optional
 * click action. SetTimer replaces the progress bar with a countdown text that is refreshed each
 * second, and StopTimer brings the bar back. The icon resource is released when the object is
 * destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elravan.Common.Timers;
using Elravan.Locale;
using Elravan.Resources;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Elravan.Common.Resources;
using Evtedor.Utils.GuiEffect;

namespace Evtedor.Gui.Controllers
{
    public class LaboratoryPerk : MonoBehaviour
    {
        [SerializeField]
        Text _title;

        [SerializeField]
        Image _icon;

        [SerializeField]
        Image _check;

        [SerializeField]
        ResourceProgresBar _progress;

        [SerializeField]
        GameObject _timer;

        [SerializeField]
        Text _timerText;

        [SerializeField]
        Button _button;

        [SerializeField]
        GameObject _throbber;

        [SerializeField]
        IEnumerator _timerUpdate;

        [SerializeField]
        int _countMax;

        IResource<Sprite> _resource;

        public void Init(string title, string icon, int countMax, UnityAction onClick)
        {
            // With no title text, the title object is hidden instead of showing an empty label.
            if (!string.IsNullOrEmpty(title))
            {
                _title.text = Locale.TryGet(title);
            }
            else
            {
                _title.gameObject.SetActive(false);
            }
            _resource = ResourceStorage.Instance.Get<Sprite>(icon);
            // The icon is revealed and the throbber hidden only when the asset callback delivers
            // the sprite.
            _resource.GetAsset(OnIconLoaded);
            _countMax = countMax;
            _progress.SetCapacity(countMax);
            if (onClick != null)
            {
                _button.onClick.AddListener(onClick);
            }
        }

        void OnIconLoaded(Sprite s)
        {
            _icon.gameObject.SetActive(true);
            _icon.sprite = s;
            _throbber.gameObject.SetActive(false);
        }

        void OnDestroy()
        {
            if (_resource != null)
            {
                // _resource is set only in Init, so objects destroyed before Init have nothing to
                // release.
                _resource.Dispose();
            }
        }

        public void SetCount(int count)
        {
            _progress.SetValue(count, true);

            // The check mark is only ever turned on here, so a count that drops below the maximum
            // later leaves it visible.
            if (count >= _countMax)
            {
                _check.gameObject.SetActive(true);
            }
        }

        public void SetEnabled(bool value)
        {
            // A disabled perk gets a desaturated icon, and enabling it undoes the effect.
            GuiEffect.DesaturateEnable(!value, _icon.gameObject, this);
        }

        public void SetTimer(Func<long> timeLeft)
        {
            _timer.SetActive(true);
            _progress.gameObject.SetActive(false);
            // Stopping the old timer first keeps a second SetTimer call from leaving two
            // countdowns updating the same text.
            this.StopBehaviourTimer(ref _timerUpdate);

            _timerUpdate = this.StartBehaviourTimer(1, true, () => {
                _timerText.text = Converter.MsToFormatedString(timeLeft(), false, false, false); });
            // The timer enumerator is stepped once right away by hand, in addition to its
            // scheduled ticks.
            _timerUpdate.MoveNext();
        }

        public void StopTimer()
        {
            _timer.SetActive(false);
            _progress.gameObject.SetActive(true);
            this.StopBehaviourTimer(ref _timerUpdate);
        }
    }
}
