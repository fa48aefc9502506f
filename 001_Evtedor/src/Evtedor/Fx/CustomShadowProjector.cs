/*
 * The projector is configured at Start by quality level. Level 0 or below deactivates the object.
 * Level 1 renders a 512-pixel texture with no depth buffer from the Active and Interactive layers.
 * Higher levels use 1024 pixels, a 16-bit depth buffer and TransparentFx as well. Every LateUpdate
 * publishes the projection as global shader values, and OnDestroy frees the texture. The class is
 * marked ExecuteInEditMode, so all of this also runs in the editor.
 */
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Fx
{
    /// <summary>
    /// Renders a shadow camera into a texture and exposes it with its projection to shaders
    /// </summary>
    [ExecuteInEditMode]
    public class CustomShadowProjector : MonoBehaviour
    {
        [SerializeField]
        private Camera _camera;
        private float _size;
        private Matrix4x4 _mtx;

        [SerializeField]
        private Color _ShadowColor = Color.black;

        void Start()
        {
            // Logs the culling mask set in the scene before Start replaces it.
            Tracer.Log(string.Format("ShadowProjector.CameraCullingMask = {0}", _camera.cullingMask), TagType.Viewport);

            var qualityLevel = QualitySettings.GetQualityLevel();

            if (qualityLevel <= 0)
            {
                gameObject.SetActive(false);
                return;
            }

            var cameraSettings = CreateCameraSettings(qualityLevel);

            _camera.targetTexture = cameraSettings.CreateRenderTexture();
            _camera.cullingMask = cameraSettings.GetCullingMask();
            // The texture and colour are set as shader globals once. Only the matrix and size are
            // refreshed every frame.
            SetShadowColors();
        }

        void OnDestroy()
        {
            // Returns early when there is no target texture, for example when a low quality level
            // made Start return before creating one.
            if (_camera.targetTexture == null) return;
            _camera.targetTexture.Release();
            Destroy(_camera.targetTexture);
            _camera.targetTexture = null;
        }

        void LateUpdate()
        {
            SetShadowVectors();
        }

        void SetShadowColors()
        {
            Shader.SetGlobalTexture("_ProjectorShadow", _camera.targetTexture);
            Shader.SetGlobalColor("_ProjectorShadowColor", _ShadowColor);
        }

        void SetShadowVectors()
        {
            // Inverts camera-to-world times projection so shaders can map points into the shadow
            // camera's clip space. Matrix order matters here, because the product is not
            // commutative.
            _mtx = (_camera.cameraToWorldMatrix * _camera.projectionMatrix).inverse;
            _size = _camera.orthographicSize;

            Shader.SetGlobalMatrix("_ProjectorMtx", _mtx);
            Shader.SetGlobalFloat("_ShadowProjSize", _size);
        }

        /// <summary>
        /// Quality 2 or higher chooses the high settings, and quality 1 chooses the medium ones.
        /// Level 0 never gets this far.
        /// </summary>
        private CameraSettings CreateCameraSettings(int qualityLevel)
        {
            if (qualityLevel > 1)
                return new HighQualityCameraSettings();

            return new MediumQualityCameraSettings();
        }

        /// <summary>
        /// Each subclass supplies texture size, depth and layer names. The base class turns them
        /// into a render texture and a layer mask.
        /// </summary>
        abstract class CameraSettings
        {
            public RenderTexture CreateRenderTexture()
            {
                var texture = new RenderTexture(TextureSize, TextureSize, TextureDepth);
                texture.Create();
                return texture;
            }

            public int GetCullingMask()
            {
                return LayerMask.GetMask(CullingMasks);
            }

            public abstract int TextureDepth { get; }
            public abstract int TextureSize { get; }
            public abstract string[] CullingMasks { get; }
        }

        class MediumQualityCameraSettings : CameraSettings
        {
            public override int TextureDepth
            {
                // A depth of 0 creates the render texture with no depth buffer.
                get { return 0; }
            }

            public override int TextureSize
            {
                get { return 512; }
            }

            public override string[] CullingMasks
            {
                get { return new[] { "Active", "Interactive" }; }
            }
        }

        class HighQualityCameraSettings : CameraSettings
        {
            public override int TextureDepth
            {
                get { return 16; }
            }

            public override int TextureSize
            {
                get { return 1024; }
            }

            public override string[] CullingMasks
            {
                get { return new[] { "Active", "Interactive", "TransparentFx" }; }
            }
        }
    }
}
