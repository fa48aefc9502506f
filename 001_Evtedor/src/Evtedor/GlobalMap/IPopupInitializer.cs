/*
 * Sets up a popup object for PrefabId with a follow point, top and bottom anchors and button
 * actions keyed by CanvasButtonType; timerEnd defaults to 0.
 */
using System.Collections.Generic;
using Evtedor.Views.Behaviours;
using UnityEngine;
using UnityEngine.Events;

namespace Evtedor.GlobalMap
{
    public interface IPopupInitializer
    {
        string PrefabId { get; }
        void Init(GameObject popupObject, Vector3 followPoint, Vector3 topAnchor, Vector3 bottomAnchor, 
            Dictionary<CanvasButtonType, UnityAction> entries, double timerEnd = 0);
        bool IsReadyToBeCreated { get; }
    }
}
