using System;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;
using NpcLocation = Evtedor.Gui.Controllers.TutorialNpc.NpcLocation;

namespace Elravan.Gui.Evtedor.Views
{
    /// <summary>
    /// The tutorial NPC's speech: its text, a tail turned towards the NPC, and an optional unit
    /// icon whose button opens the unit's view.
    /// </summary>
    public class SpeechBubble : MonoBehaviour
    {
        [SerializeField]
        private Text _text;
        [SerializeField]
        private RectTransform _tail;
        [SerializeField]
        private Image _unitIcon;
        [SerializeField]
        private Button _unitButton;

        public void InitSpeechBubbleContent(string text, NpcLocation position, string icon = null, Action onUnitView = null)
        {
            _text.text = text;

            var scale = _tail.localScale;
            scale.x = Mathf.Abs(scale.x) * (position == NpcLocation.Right ? -1 : 1);
            _tail.localScale = scale;

            var hasUnit = icon != null && onUnitView != null;
            _unitButton.gameObject.SetActive(hasUnit);
            _unitButton.onClick.RemoveAllListeners();
            if (hasUnit)
            {
                _unitIcon.sprite = ResourceStorage.Instance.Get<Sprite>(icon).Asset;
                _unitButton.onClick.AddListener(() => onUnitView());
            }
        }
    }
}
