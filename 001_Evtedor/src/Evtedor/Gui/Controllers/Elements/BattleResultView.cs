/*
 * Two battle end dialog items: a hero icon that loads its sprite by resource name and greys out
 * when the hero is dead, and an icon with a count that can fade in after a delay and count up to
 * its value. The string Init loads the sprite asynchronously and then calls the sprite Init. A
 * delayed display hides the item through its CanvasGroup and restores it in a timer callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elravan.Common.Resources;
using Elravan.Common.Timers;
using Elravan.Resources;
using Elravan.Evtedor.Resources;
using Evtedor.Services.ViewServices;
using Evtedor.Utils;
using Evtedor.Utils.GuiEffect;
using UnityEngine;
using UnityEngine.UI;
using Formatter = Evtedor.Utils.Formatter;
using Evtedor.Common;
using Evtedor.Gui.Data;
using lanvetor.evtedor.defData;
using System.Linq;

namespace Evtedor.Gui.Controllers.Elements
{
	public class BattleEndDialogHeroExpItem : MonoBehaviour
	{
		[SerializeField] private Image _icon;

		public void Init(string icon, bool dead)
		{
			gameObject.SetActive(true);

			var resource = ResourceStorage.Instance.Get<Sprite>(icon);
			// The sprite is set in the callback, which may run after Init has returned, while the
			// desaturation below is applied right away.
			resource.GetAsset(sprite => { _icon.sprite = sprite; });

			if (dead)
			{
				GuiEffect.Desaturate(_icon.gameObject, this);
			}
		}
	}

	public class BattleEndDialogIconCountItem : MonoBehaviour
	{
		[SerializeField] private string _format = "{0}";
		[SerializeField] private Text _countText;
		[SerializeField] private Image _icon;
		[SerializeField] private Image _iconSpeedup;
		[SerializeField] private Animation _showAnimation;
		[SerializeField] private ButtonHelpTooltip _buttonHelpTooltip;
		[SerializeField] private Color _notAvailableColor;
		[SerializeField] private float _animationTime = 0.6f;

		public void Init(string icon, int count, float showDelay, string tooltipLocaleKey = null)
		{
			var resource = ResourceStorage.Instance.Get<Sprite>(icon);
			resource.GetAsset(sprite => { Init(sprite, count, showDelay, tooltipLocaleKey); });
		}

		public void Init(Sprite sprite, int count, float showDelay, string tooltipLocaleKey = null)
		{
			if (_iconSpeedup != null)
			{
				_iconSpeedup.gameObject.SetActive(false);
			}
			_icon.gameObject.SetActive(true);
			
			_icon.sprite = sprite;
			gameObject.SetActive(true);

			if (showDelay > 0f)
			{
				// Needs a CanvasGroup on the same object; alpha 0 keeps the item active but
				// invisible until the timer restores it and plays the show animation.
				var cg = gameObject.GetComponent<CanvasGroup>();
				cg.alpha = 0f;
				this.StartBehaviourTimer(showDelay, () =>
				{
					cg.alpha = 1f;
					_showAnimation.Play();
				});
			}

			if (_animationTime > 0f)
			{
				// The tooltip text is set only in this animated branch; with _animationTime at 0
				// or below, the count is written once and no tooltip is set.
				StartCoroutine(TextAnimation(0, count, _animationTime, _format));
				
				if(!String.IsNullOrEmpty(tooltipLocaleKey) && _buttonHelpTooltip != null)
				{
					_buttonHelpTooltip.Text = Elravan.Locale.Locale.TryGet(tooltipLocaleKey);
				}
			}
			else
			{
				_countText.text = string.Format(_format, Formatter.SplitNumber(count));
			}
		}

		public void SetAsNotAvailableReward()
		{
			_countText.color = _notAvailableColor;
		}

        public void InitSpeedUp(string speedUpAmt, int speedUpCnt, float showDelay = 0f)
        {
            // Needs _iconSpeedup assigned and a Text under it, since both are used directly; the
            // count is shown as "x N" with no animation.
            _icon.gameObject.SetActive(false);
            _iconSpeedup.gameObject.SetActive(true);
            var text = _iconSpeedup.gameObject.GetComponentInChildren<Text>();
            text.text = speedUpAmt;

            if (showDelay > 0f)
            {
                var cg = gameObject.GetComponent<CanvasGroup>();
                cg.alpha = 0f;
                this.StartBehaviourTimer(showDelay, () =>
                {
                    cg.alpha = 1f;
                    _showAnimation.Play();
                });
            }

            _countText.text = $"x {speedUpCnt}";
        }

		private IEnumerator TextAnimation(int from, int to, float time, string format)
		{
			var timePass = 0f;
			var progress = 0f;
			var lastCurrent = -1;

			// Progress is computed before each yield and the loop ends only once it passes 1;
			// Mathf.Lerp clamps, so the last value is exactly to. With time 0.6 and to 200, at 0.3
			// s progress is 0.5 and the text shows 100.
			while (progress <= 1f)
			{
				progress = timePass / time;
				int current = (int)Mathf.Lerp(from, to, progress);
				// The text is reformatted only when the truncated integer changes, not on every
				// frame.
				if (lastCurrent != current)
				{
					_countText.text = string.Format(format, Formatter.SplitNumber(current));
					lastCurrent = current;
				}

				yield return null;
				timePass += Time.deltaTime;
			}
		}
	}
}
