/*
 * Declares an empty component marked to run in edit mode.
 */
using UnityEngine;

namespace Evtedor.Views
{
    [ExecuteInEditMode]
    public class GizmoCube : MonoBehaviour
    {
    }
}
