/*
 * Shows a hero icon loaded by resource name with a count label, and disposes the loader when
 * destroyed.
 */
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    public class HeroPartIcon : MonoBehaviour
    {
        [SerializeField]
        Image _heroImage;

        [SerializeField]
        Text _count;

        IResource<Sprite> _loader;

        public void SetIcon(string name, int? count)
        {
            _loader = ResourceStorage.Instance.Get<Sprite>(name);
            _loader.GetAsset((sprite) =>
            {
                _heroImage.sprite = sprite;
            });
            // A null count shows "?" instead of a number.
            _count.text = count.HasValue ? count.ToString() : "?";
        }

        void OnDestroy()
        {
            if (_loader != null)
            {
                _loader.Dispose();
                _loader = null;
            }
        }
    }
}
