/*
 * Keeps an Inspector-assigned texture array serialized on a Unity component.
 */
using UnityEngine;

namespace Evtedor
{
    public class TexturesList : MonoBehaviour
    {
        [SerializeField]
        private Texture[] _list;
    }
}
