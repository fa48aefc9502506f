/*
 * A serializable list of id–sprite pairs edited in the inspector, looked up by id through
 * GetSprite or the string indexer.
 */
using UnityEngine;

using Elravan.Log;

namespace Evtedor.Gui.Controllers
{
    [System.Serializable]
    public class SpritesMap
    {
        [SerializeField]
        private SpriteData[] _spritesMap;
        [SerializeField, HideInInspector]
        private bool _foldout;

        /// <summary>
        /// A linear search returns the first entry whose Id equals id; an unknown id logs a warning
        /// and returns null.
        /// </summary>
        public Sprite GetSprite(string id)
        {
            foreach (var spriteInfo in _spritesMap)
            {
                if (spriteInfo.Id == id)
                {
                    return spriteInfo.Sprite;
                }
            }
            Tracer.LogWarning("No sprite with key: " + id, TagType.Gui);
            return null;
        }

        public Sprite this[string key]
        {
            get { return GetSprite(key); }
        }
    }
}
