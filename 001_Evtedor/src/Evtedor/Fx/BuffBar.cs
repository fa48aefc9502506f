/*
 * Shows one material per active buff on a single MeshRenderer, each cloned from a shared template
 * and given the buff's texture. Adding or removing an id rebuilds the renderer's material array
 * and reassigns every material a "_Offset" value that centers the set around zero.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Fx
{
    public class BuffBar : MonoBehaviour
    {
        [SerializeField]
        private MeshRenderer _renderer;
        [SerializeField]
        private Material _buffMaterial;

        private readonly Dictionary<string, Material> _buffs = new Dictionary<string, Material>();

        public void AddBuff(string id, Texture texture)
        {
            // A duplicate id is ignored, so the first texture stays and no extra material is made.
            if (!_buffs.ContainsKey(id))
            {
                _buffs[id] = new Material(_buffMaterial);
                _buffs[id].mainTexture = texture;
                UpdateBuffMaterials();
            }
        }

        public void RemoveBuff(string id)
        {
            if (_buffs.Remove(id))
            {
                UpdateBuffMaterials();
            }
        }

        private void UpdateBuffMaterials()
        {
            _renderer.materials = _buffs.Values.ToArray();

            // Example: three buffs start at -1.5, giving offsets -1, 0 and 1; two buffs give -0.5
            // and 0.5.
            float i = -_buffs.Count / 2f;
            foreach (var material in _buffs.Values)
            {
                material.SetFloat("_Offset", i + 0.5f);
                i++;
            }
        }
    }
}
