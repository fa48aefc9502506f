/*
 * Caches runtime clones of materials so that each base material has at most one clone per shader:
 * one that keeps the base shader and one for each custom shader requested. Get creates a clone on
 * the first request and returns that same instance afterwards. GetExisting lists every clone made
 * for a base material, and Remove forgets them. The two dictionaries are independent, so a base
 * material may have entries in either one or in both.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Evtedor.Fx
{
    public class MaterialCopyCollection
    {
        private readonly Dictionary<Material, Material> _defaultShaderCopies = new Dictionary<Material, Material>();
        /// <summary>
        /// The inner dictionary is keyed by the custom shader, so cloning one base material with
        /// shaders A and B gives two separate copies under one outer key.
        /// </summary>
        private readonly Dictionary<Material, Dictionary<Shader,Material>> _customShaderCopies = new Dictionary<Material, Dictionary<Shader, Material>>();

        /// <summary>
        /// A null customShader selects the plain-copy cache; otherwise the outer and inner
        /// dictionaries are created on demand. Repeated calls with the same pair return the
        /// identical object, so changes made to it are seen by every caller.
        /// </summary>
        public Material Get(Material baseMaterial, Shader customShader = null)
        {
            if (customShader == null)
            {
                if (_defaultShaderCopies.ContainsKey(baseMaterial))
                {
                    return _defaultShaderCopies[baseMaterial];
                }
                return _defaultShaderCopies[baseMaterial]=CreateCopy(baseMaterial,null);
            }

            if (!_customShaderCopies.ContainsKey(baseMaterial))
            {
                _customShaderCopies[baseMaterial]=new Dictionary<Shader, Material>();                
            }

            if (!_customShaderCopies[baseMaterial].ContainsKey(customShader))
            {
                Material mat = CreateCopy(baseMaterial, customShader);
                _customShaderCopies[baseMaterial][customShader]=mat;
                return mat;
            }
           
            return _customShaderCopies[baseMaterial][customShader];
        }

        /// <summary>
        /// Builds a new list on each call, with the plain copy first and then the custom-shader
        /// copies. The list is empty when nothing was cached for the material.
        /// </summary>
        public IEnumerable<Material> GetExisting(Material baseMaterial)
        {
            List<Material> res=new List<Material>();
            if (_defaultShaderCopies.ContainsKey(baseMaterial))
            {
                res.Add(_defaultShaderCopies[baseMaterial]);
            }
            if (_customShaderCopies.ContainsKey(baseMaterial))
            {
                res.AddRange(_customShaderCopies[baseMaterial].Values);
            }
            return res;
        }

        private Material CreateCopy(Material baseMaterial, Shader customShader)
        {
            // Instantiate clones the material with all its property values, and the name gets a
            // -COPY suffix, e.g. Wall becomes Wall-COPY.
            var mat = Object.Instantiate(baseMaterial);
            mat.name = baseMaterial.name+"-COPY";
            if (customShader!=null)
            {
                mat.shader = customShader;
            }
            return mat;
        }

        /// <summary>
        /// Only drops the cache entries and does not destroy the cloned materials. The next Get for
        /// this base creates fresh copies. Null input is ignored.
        /// </summary>
        public void Remove(Material baseMaterial)
        {         
            if (baseMaterial==null)
            {
                return;
            }            
            if (_defaultShaderCopies.ContainsKey(baseMaterial))
            {
                _defaultShaderCopies.Remove(baseMaterial);
            }
            
            if (_customShaderCopies.ContainsKey(baseMaterial))
            {
                _customShaderCopies.Remove(baseMaterial);
            }
        }
    }
}
