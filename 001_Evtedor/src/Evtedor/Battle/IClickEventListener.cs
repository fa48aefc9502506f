/*
 * Receives a click as 2D coordinates.
 */
using UnityEngine;

namespace Evtedor.Battle
{
    public interface IClickEventListener
    {
        void OnClick(Vector2 coords);
    }
}
