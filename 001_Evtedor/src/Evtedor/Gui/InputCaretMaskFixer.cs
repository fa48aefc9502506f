using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui
{
    /// <summary>
    /// Gives the input's caret a Graphic so a RectMask2D can clip it.
    /// </summary>
    [RequireComponent(typeof(InputField))]
    public class InputCaretMaskFixer : MonoBehaviour
    {
        private InputField _input;
        private Transform _caret;

        public void Awake()
        {
            _input = GetComponent<InputField>();
        }

        /// <summary>
        /// The caret child is made by the InputField at runtime, so the search repeats each frame
        /// until it is found.
        /// </summary>
        public void Update()
        {
            if (_caret != null)
            {
                return; //cash reference to caret
            }

            _caret = _input.transform.Find(_input.transform.name + " Input Caret");   

            if (_caret == null)
            {
                return; //caret not found. Better luck next time
            }

            var image = _caret.GetComponent<Graphic>();
            if (image != null)
            {
                return; //Caret has Image component. Nothing to do here
            }

            //Adding fake image to fix RectMask2D issue
            var caretImage = _caret.gameObject.AddComponent<Image>();
            // Fully transparent, so the added Image draws nothing itself.
            caretImage.color = new Color(1, 1, 1, 0);
        }
    }
}
