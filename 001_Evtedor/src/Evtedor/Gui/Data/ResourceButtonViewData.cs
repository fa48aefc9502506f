/*
 * Pairs a resource id, set in the inspector, with the sprite and color for its button. Code can
 * read these values but not change them.
 */
using System;
using UnityEngine;

namespace Evtedor.Gui.Data
{
    [Serializable]
    public class ResourceButtonViewData
    {
        [SerializeField] private string _resource;
        [SerializeField] private Sprite _sprite;
        [SerializeField] private Color _color;

        public string Resource
        {
            get { return _resource; }
        }

        public Sprite Sprite
        {
            get { return _sprite; }
        }

        public Color Color
        {
            get { return _color; }
        }
    }
}
