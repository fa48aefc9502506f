/*
 * Controls how a map object's renderer is drawn. It swaps the first material slot between the base
 * material and cached shader variants, pulses that material's color, and adds or removes extra
 * material slots. It also plays a timed selection effect. Shader variants come from one static
 * MaterialCopyCollection shared by every instance, so objects with the same base material and
 * shader share one copy and its animated color. The selection effect adds a cloned select material
 * as an extra slot, plus an Animation and a BuildingGlowFactor on the scalable parent; a coroutine
 * removes them after the clip length.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elravan.Log;
using Evtedor.Views.Behaviours;
using UnityEngine;
using System.Collections;
using Assets.Scripts.Evtedor.Fx;
using Object = UnityEngine.Object;

namespace Evtedor.Fx
{
    public class RenderHelper : MonoBehaviour
    {
        [SerializeField] private Renderer _renderer;
        [SerializeField] private Material _baseMaterial;
        [SerializeField] private GameObject _scalableParent;
        private Color _color1;
        private Color _color2;
        private float _t;
        private float _changePerSecond = 0.7f;
        private bool _wasFailed;
        private Material[] _materials;
        private Animation _selectAnimation;
        private BuildingGlowFactor _buildingGlow;
        private IEnumerator _disableAnimation;
        private Material _selectMaterialCopy;
        /// <summary>
        /// Static, so cached copies outlive any single helper and are shared by all instances with
        /// the same base material.
        /// </summary>
        private static readonly MaterialCopyCollection _copyCollection=new MaterialCopyCollection();

        public void Init(Renderer renderer, Material material)
        {
            _renderer = renderer;
            _baseMaterial = material;
        }

        public Renderer GetRenderer()
        {
            return _renderer;
        }

        public void SetRenderMaterial(Material material)
        {
            _renderer.material = material;
            _baseMaterial = material;
        }

        /// <summary>
        /// Slots are matched by name substring, not by reference. Adding is skipped when any slot
        /// name contains the extra's name, and removing drops every slot whose name contains it.
        /// Example: removing Select also drops Select-COPY, which is how the selection clone is
        /// taken off using the original asset.
        /// </summary>
        public void UseExtraMaterial(Material extraMaterial, bool use)
        {
            if (use)
            {
                if (!IsMaterialExist(extraMaterial))
                {
                    var materials = new Material[Materials.Length + 1];
                    _materials.CopyTo(materials, 0);
                    // The new material goes into the last slot, after all existing ones.
                    materials[Materials.Length] = extraMaterial;
                    Materials = materials;
                }
            }
            else
            {
                if (IsMaterialExist(extraMaterial))
                {
                    var materials = new List<Material>();
                    for (int i = 0; i < Materials.Length; i++)
                    {
                        if (!_materials[i].name.Contains(extraMaterial.name))
                        {
                            materials.Add(Materials[i]);
                        }
                    }
                    Materials = materials.ToArray();
                }
            }
        }

        /// <summary>
        /// Starts lazily as a one-slot array holding the base material. The setter keeps the
        /// renderer's array and the cached array in step.
        /// </summary>
        private Material[] Materials
        {
            get
            {
                if (_materials == null)
                {
                    _materials = new[] { _baseMaterial };
                }
                return _materials;
            }
            set { _renderer.materials = _materials = value; }
        }

        private Material Material
        {
            get { return Materials[0]; }
            // Replaces only slot 0 of the cached array, leaving any extra materials in it.
            set { _renderer.material = Materials[0] = value; }
        }

        private bool IsMaterialExist(Material material)
        {
            return Materials.Any(mat => mat.name.Contains(material.name));
        }

        /// <summary>
        /// Resetting _t stops the color pulse in Update.
        /// </summary>
        public void SetDefaultMaterial()
        {
            Material = _baseMaterial;
            _t = 0;
        }

        public void SetCustomShader(Shader customShader)
        {
            // Gets the shared copy for this base material and shader, creating it on first use.
            // With a null shader the copy keeps the base shader.
            Material = _copyCollection.Get(_baseMaterial, customShader);
            _t = 0;
        }

        /// <summary>
        /// Keyword and color changes land on the shared copy, so every helper using the same base
        /// material and shader sees them.
        /// </summary>
        public virtual void AnimateColors(Color color1, Color color2, float speed, bool tintOn=false, Shader customShader=null)
        {
            _color1 = color1;
            _color2 = color2;
            _changePerSecond = speed;
            SetCustomShader(customShader);
            if (tintOn)
            {
                Material.EnableKeyword("TINT_ON");
            }else
            {
                Material.DisableKeyword("TINT_ON");
            }
            _t = Mathf.Epsilon;
        }

        private void Update()
        {
            // Once _wasFailed is set, nothing in this class clears it, so the pulse stays off for
            // this helper.
            if (_t > 0 && !_wasFailed)
            {
                // PingPong swings between the two colors. At speed 0.7 a full one-way change takes
                // about 1.4 s of unscaled time.
                var color = Color.Lerp(_color1, _color2, Mathf.PingPong(_t, 1f));
                SetMaterialColor(color);
                _t += Time.unscaledDeltaTime * _changePerSecond;
            }
        }

        /// <summary>
        /// Writes to sharedMaterial, which after Material or SetCustomShader is the cached copy in
        /// slot 0. When _Transparency exists, it receives the color's alpha.
        /// </summary>
        private void SetMaterialColor(Color color)
        {
            if (_renderer == null)
            {              
                Tracer.LogWarning("RenderHelper has no assigned _renderer for object : " + name, TagType.EVTEDOR);
                _wasFailed = true;
                return;
            }

            if (_renderer.sharedMaterial.HasProperty("_Color"))
            {                
                _renderer.sharedMaterial.SetColor("_Color", color);
            }
            else
            {
                _wasFailed = true;               
                Tracer.LogWarning("RenderHelper has no property _Color for : " + _renderer.gameObject.name, TagType.EVTEDOR);
            }

            if (_renderer.sharedMaterial.HasProperty("_Transparency"))
            {
                _renderer.sharedMaterial.SetFloat("_Transparency", color.a);
            }
        }

       
        private void OnDestroy()
        {
            // Drops the cache entries for this base material, so any later Get for it creates new
            // copies.
            _copyCollection.Remove(_baseMaterial);
            if (_selectMaterialCopy != null)
            {
                Object.Destroy(_selectMaterialCopy);
            }
        }

        /// <summary>
        /// Created on first use on the scalable parent, with automatic play turned off. Null when
        /// there is no scalable parent.
        /// </summary>
        private Animation SelectAnimation
        {
            get
            {
                if (_scalableParent == null)
                {
                    return null;
                }
                if (_selectAnimation == null)
                {
                    _selectAnimation = _scalableParent.AddComponent<Animation>();
                    _selectAnimation.playAutomatically = false;
                }

                return _selectAnimation;
            }
        }

        /// <summary>
        /// Created the same lazy way and reused for each later selection.
        /// </summary>
        public BuildingGlowFactor BuildingGlow
        {
            get
            {
                if (_scalableParent==null)
                {
                    return null;
                }

                if (_buildingGlow==null)
                {
                    _buildingGlow=_scalableParent.AddComponent<BuildingGlowFactor>();
                }
                return _buildingGlow;
            }
            
        }


        public void PlaySelectAnimation(CommonMapItemSettings settings)
        {
            if (settings==null)
            {
                return;
            }
            if (_scalableParent==null)
            {
                return;
            }
            // Coroutines cannot start on an inactive object, so the whole effect is skipped.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            SetSelectMaterial(settings);
            SetSelectClip(settings);
            // Stopping the pending timer means only the latest selection's timer removes the
            // effect.
            if (_disableAnimation !=null)
            {
                StopCoroutine(_disableAnimation);
            }
            _disableAnimation=DisableAnimation(settings);
            StartCoroutine(_disableAnimation);
        }

        private void SetSelectClip(CommonMapItemSettings settings)
        {            
            SelectAnimation.enabled = true;
            var clip = SelectAnimation.GetClip("SelectAnimation");
            // The clip is registered once under a fixed name. Later calls reuse it even if a
            // different settings object carries another clip.
            if (clip==null)
            {
                clip=settings.SelectAnimation;
                SelectAnimation.AddClip(clip,"SelectAnimation");               
            }
            
            // Stop then Play restarts the clip from the beginning on a repeated selection.
            SelectAnimation.Stop();
            SelectAnimation.Play("SelectAnimation");
        }

        private void SetSelectMaterial(CommonMapItemSettings settings)
        {
            // Comparing slot counts before and after tells whether UseExtraMaterial added the
            // clone, since it skips names already present.
            var count = Materials.Length;            
            var material = Object.Instantiate(settings.SelectMaterial);
            material.name = settings.SelectMaterial.name+"-COPY";
            UseExtraMaterial(material,true);
            if (count<Materials.Length)
            {
                _selectMaterialCopy = material;
                if (material.HasProperty("_SelectFactor"))
                {
                    BuildingGlow.enabled = true;
                    BuildingGlow.Init(material, "_SelectFactor");
                }
                else
                {
                    Tracer.LogWarning("no _SelectFactor in SelectMaterial", TagType.EVTEDOR);
                }
            }
            else
            {
                // If a clone from an earlier selection is still in place, this clone is a
                // duplicate by name. It is destroyed, and the earlier clone stays in use.
                Tracer.LogWarning(string.Format("Material {0} was not added with UseExtraMaterial",material), TagType.EVTEDOR);
                Object.Destroy(material);
            }
        }

        private IEnumerator DisableAnimation(CommonMapItemSettings settings)
        {
            // WaitForSeconds uses scaled time, so a paused time scale delays the cleanup.
            yield return new WaitForSeconds(settings.SelectAnimation.length);
            SelectAnimation.enabled = false;
            BuildingGlow.enabled = false;
            // Passing the original asset removes the -COPY clone through the name-substring match.
            UseExtraMaterial(settings.SelectMaterial,false);
            if (_selectMaterialCopy != null)
            {
                Object.Destroy(_selectMaterialCopy);
                _selectMaterialCopy = null;
            }
            _disableAnimation = null;
        }

        /// <summary>
        /// Sets the value on every current slot, on the base material and on all cached copies of
        /// it. This keeps the value in place when SetDefaultMaterial or SetCustomShader later swaps
        /// slot 0. Materials without _DisableFactor are skipped.
        /// </summary>
        public void SetDisableFactor(float value)
        {
            string disableFactorPropName = "_DisableFactor";
            foreach (var material in Materials)
            {
                if (material.HasProperty(disableFactorPropName))
                {
                    material.SetFloat(disableFactorPropName, value);
                }
            }
            if (_baseMaterial.HasProperty(disableFactorPropName))
            {
                _baseMaterial.SetFloat(disableFactorPropName, value);
            }
            
            var mats = _copyCollection.GetExisting(_baseMaterial);
            foreach (var material in mats)
            {
                if (material.HasProperty(disableFactorPropName))
                {
                    material.SetFloat(disableFactorPropName, value);
                }
            }
        }

        public void SetActiveRendererObject(bool value)
        {
            _renderer.gameObject.SetActive(value);
        }

        public bool IsActiveRendererObject()
        {
            return _renderer.gameObject.activeSelf;
        }
    }
}
