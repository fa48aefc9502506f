/*
 * Switches a progress marker's image between an opened and a closed sprite. The open state mirrors
 * the image horizontally, and it can resize the image to the sprite's native size.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Evtedor.Gui.Controllers.Elements
{
    public class RewardsProgressPoint : MonoBehaviour
    {
        [SerializeField] private Image _image;
        [SerializeField] private Sprite _opened;
        [SerializeField] private Sprite _closed;
        [SerializeField] private bool _setNativeSpriteSize;

        public void SetOpen(bool open)
        {
            // A left-middle pivot makes the flip and offset below line up.
            _image.rectTransform.pivot = new Vector2(0, 0.5f);
            if (!open)
            {
                _image.transform.localScale = Vector3.one;
                SetImage(_closed);

                _image.rectTransform.anchoredPosition =  Vector2.zero;
            }
            else
            {
                // Mirrored by negative x scale; the shift by its own width keeps the flipped image
                // over the same area. SetImage runs first, so the width already reflects any
                // native resize.
                _image.transform.localScale = new Vector3(-1f, 1f, 1f);
                SetImage(_opened);
                _image.rectTransform.anchoredPosition = new Vector2(_image.rectTransform.rect.width, 0);
            }
        }

        private void SetImage(Sprite s)
        {
            _image.sprite = s;
            if (_setNativeSpriteSize)
                _image.SetNativeSize();
        }
    }
}
