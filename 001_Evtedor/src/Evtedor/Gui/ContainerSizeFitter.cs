/*
 * Keeps a RectTransform's width or height equal to the preferred size reported by an
 * ILayoutElement on another object, checked each frame and in edit mode. OnEnable caches the
 * container and the content, and Update resizes the fitted axis.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    [ExecuteInEditMode]
    public class ContainerSizeFitter : MonoBehaviour
    {
        [SerializeField]
        private GameObject _contentObj;

        [SerializeField]
        private bool _fitWidth;

        [SerializeField]
        private bool _fitHeight;

        private RectTransform _container;
        private ILayoutElement _content;

        private void OnEnable()
        {
            if (_container == null)
            {
                _container = GetComponent<RectTransform>();
            }
            
            _content = _contentObj.GetComponent(typeof (ILayoutElement)) as ILayoutElement;
        }

        private void Update()
        {
            // Only one axis is fitted: when both flags are set, width is switched off and height
            // wins.
            if (_fitHeight && _fitWidth)
            {
                _fitWidth = false;
            }

            if (_content == null)
                return;

            if (_fitWidth)
            {
                // Resizes only when sizeDelta differs from the preferred width, so the size is not
                // set again every frame.
                if (Mathf.Abs(_container.sizeDelta.x - _content.preferredWidth) > float.Epsilon)
                {
                    _container.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, _content.preferredWidth);
                }
            }

            if (_fitHeight)
            {
                if (Mathf.Abs(_container.sizeDelta.y - _content.preferredHeight) > float.Epsilon)
                {
                    _container.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _content.preferredHeight);
                }
            }
        }
    }
}
