using System;
using UnityEngine;
using Evtedor.Views.Behaviours;

/// <summary>
/// Класс-контейнер для хранения настроек поведения GlobalMapItemView
/// </summary>
namespace Evtedor.GlobalMap
{
    /// <summary>
    /// Serializable so the bubble prefab can be set on the owning component in the inspector.
    /// </summary>
    [Serializable]
    public class GlobalMapItemSettings : CommonMapItemSettings
    {
        [SerializeField]
        GameObject _bubblePrefab;

        public GameObject BubblePrefab { get { return _bubblePrefab; } }
    }
}
