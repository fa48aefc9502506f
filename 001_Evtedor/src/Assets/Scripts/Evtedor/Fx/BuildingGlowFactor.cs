using UnityEngine;

namespace Assets.Scripts.Evtedor.Fx
{
    /// <summary>
    /// Carries the glow of a selected building: the select animation drives Factor, and while
    /// enabled it is written each frame into the material's glow property.
    /// </summary>
    public class BuildingGlowFactor : MonoBehaviour
    {
        public float Factor;

        private Material _material;
        private string _property;

        public void Init(Material material, string property)
        {
            _material = material;
            _property = property;
        }

        private void LateUpdate()
        {
            if (_material != null)
            {
                _material.SetFloat(_property, Factor);
            }
        }
    }
}
