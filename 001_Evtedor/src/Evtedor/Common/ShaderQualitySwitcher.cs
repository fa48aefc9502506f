using UnityEngine;

namespace Evtedor.Common
{
    /// <summary>
    /// Picks the shader quality from the device's quality level (lowest level: low, next: medium,
    /// above: high) and hands the chosen one to the shaders.
    /// </summary>
    public static class ShaderQualitySwitcher
    {
        private const string QualityProperty = "_ShaderQuality";

        public static ShaderQuality GetQuality()
        {
            var level = QualitySettings.GetQualityLevel();
            return level <= 0 ? ShaderQuality.Low : level == 1 ? ShaderQuality.Medium : ShaderQuality.High;
        }

        public static void SetupShaderQuality(ShaderQuality quality)
        {
            Shader.SetGlobalFloat(QualityProperty, (float)quality);
        }
    }
}
