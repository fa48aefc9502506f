using System;
using Elravan.Common.Resources;
using Elravan.Resources;
using UnityEngine;

namespace Evtedor.Common
{
    /// <summary>
    /// Shows a 3D preview of a prefab over an image rect of a dialog: loads the prefab, places a
    /// copy under this object turned by the rotation given, and reports loading and loaded. A
    /// rotatable preview turns slowly while shown.
    /// </summary>
    public class PreviewRenderer : MonoBehaviour
    {
        private const string IdleClip = "Idle";
        private const float RotationSpeed = 20f;

        private IResource<GameObject> _resource;
        private RectTransform _imageRect;
        private bool _rotatable;

        public bool IsLoaded { get; private set; }

        public GameObject PreviewGameObject { get; private set; }

        public void Init(string prefabId, RectTransform imageRect, Vector3 rotation, bool rotatable, Action<bool> onLoading, Action<GameObject> onLoaded)
        {
            Clear();
            _imageRect = imageRect;
            _rotatable = rotatable;
            if (onLoading != null)
                onLoading(true);
            _resource = ResourceStorage.Instance.Get<GameObject>(prefabId);
            _resource.GetAsset(prefab =>
            {
                if (prefab != null)
                {
                    PreviewGameObject = prefab.InstantiateInParent(gameObject);
                    PreviewGameObject.transform.localRotation = Quaternion.Euler(rotation);
                }
                IsLoaded = true;
                if (onLoading != null)
                    onLoading(false);
                if (onLoaded != null)
                    onLoaded(PreviewGameObject);
            });
        }

        public void Show(bool show)
        {
            gameObject.SetActive(show);
            if (show && _imageRect != null)
                transform.position = _imageRect.position;
        }

        /// <summary>
        /// Plays the preview's idle clip, where it has one.
        /// </summary>
        public void TryShowIdleAnimation()
        {
            var animation = PreviewGameObject != null ? PreviewGameObject.GetComponentInChildren<Animation>() : null;
            if (animation != null && animation.GetClip(IdleClip) != null)
                animation.Play(IdleClip);
        }

        private void Update()
        {
            if (_rotatable && PreviewGameObject != null)
                PreviewGameObject.transform.Rotate(0f, RotationSpeed * Time.deltaTime, 0f);
        }

        private void Clear()
        {
            IsLoaded = false;
            if (PreviewGameObject != null)
                Destroy(PreviewGameObject);
            PreviewGameObject = null;
            if (_resource != null)
                _resource.Dispose();
            _resource = null;
        }

        private void OnDestroy()
        {
            Clear();
        }
    }
}
