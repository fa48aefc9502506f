/*
 * Fills in a floating resource-gain label. The icon sprite is looked up by resource type, the
 * value becomes the text, and the text and outline colors come from the first color entry whose
 * type matches exactly. Init is the only entry point, and it does nothing when the value is empty.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Evtedor.Gui.Controllers;

namespace Evtedor.Fx
{
    public class GrabResourceGuiEffect : MonoBehaviour
    {
        [SerializeField] private Image _resourceIcon;
        [SerializeField] private Text _text;
        [SerializeField] private Outline _outline;
        [SerializeField] private ResourceColorEntry[] _colorEntries;
        [SerializeField] private SpritesMap _spritesData;

        public void Init(string resourceType, string value)
        {
            // A null or empty value leaves the icon and text as they were.
            if (string.IsNullOrEmpty(value))
            {
                return;
            }
            ResourceColorEntry color = GetResourceColor(resourceType);
            _resourceIcon.sprite = _spritesData.GetSprite(resourceType);
            _resourceIcon.preserveAspect = true;
            _text.text = value;        
            _text.color = color.TextColor;
            _outline.effectColor = color.OutlineColor;
        }

        /// <summary>
        /// Searches the array in order, so with duplicate types the earlier entry wins. Returns
        /// null when no entry matches.
        /// </summary>
        private ResourceColorEntry GetResourceColor(string resourceType)
        {
            foreach (ResourceColorEntry entry in _colorEntries)
            {
                if (entry.ResourceType == resourceType)
                {
                    return entry;
                }
            }
            return null;
        }

        /// <summary>
        /// Serializable so the color table can be edited per resource type in the inspector; the
        /// properties only read the serialized fields.
        /// </summary>
        [Serializable]
        internal class ResourceColorEntry
        {
            [SerializeField] private string _resourceType;
            [SerializeField] private Color _textColor;
            [SerializeField] private Color _outlineColor;

            public string ResourceType
            {
                get { return _resourceType; }
            }

            public Color TextColor
            {
                get { return _textColor; }
            }

            public Color OutlineColor
            {
                get { return _outlineColor; }
            }
        }
    }
}
