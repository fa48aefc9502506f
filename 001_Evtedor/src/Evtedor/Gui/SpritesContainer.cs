/*
 * Looks up sprites by id in an inspector-assigned SpritesMap.
 */
using Evtedor.Gui.Controllers;
using UnityEngine;

namespace Evtedor.Gui
{
    public class SpritesContainer : MonoBehaviour
    {

        [SerializeField] private SpritesMap _spritesMap;

        public Sprite GetSprite(string id) {
            return _spritesMap.GetSprite(id);
        }
    }
}
