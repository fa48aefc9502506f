/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

namespace Evtedor.Views.Behaviours
{
    public class GroundBehaviour : MonoBehaviour
    {

    }
}
