using System;
using UnityEngine;

namespace Elravan.Log
{
    /// <summary>
    /// A sprite and the id a sprites map finds it by.
    /// </summary>
    [Serializable]
    public class SpriteData
    {
        public string Id;
        public Sprite Sprite;
    }
}
