/*
 * Forces the sibling Scrollbar's handle size to a fixed value in LateUpdate each frame, after that
 * frame's Update calls.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
    [RequireComponent(typeof(Scrollbar))]
    public class ScrollbarFixedSize : MonoBehaviour
    {
        [SerializeField]
        private float _scrollSize;
        
        private Scrollbar _scrollbar;
        
        private void Awake()
        {
            _scrollbar = GetComponent<Scrollbar>();
        }

        private void LateUpdate()
        {
            if (_scrollbar == null)
            {
                return;
            }
            // Reapplied every frame so any other change to the size is overwritten.
            _scrollbar.size = _scrollSize;
        }
    }
}
