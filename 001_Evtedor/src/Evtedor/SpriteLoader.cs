/*
 * Downloads an image from a URL and shows it as a sprite on a UI Image, using a temporary
 * GameObject of its own that destroys itself when loading finishes, fails or has no URL. Create
 * builds that object and stores the settings, and Load must then be called to start the request.
 * The loader's Complete and Error handlers are removed on Dispose and again in OnDestroy.
 */
using System;
using Elravan.Log;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor
{
    public class SpriteLoader : MonoBehaviour, IDisposable
    {
        private const int _defaultWidth = 64;
        private const int _defaultHeight = 64;

        private Image _image;
        private string _url;
        private RawLoader _imageLoader;
        /// <summary>
        /// Size of the texture created before decoding; LoadImage then resizes it to the downloaded
        /// image's own dimensions.
        /// </summary>
        private int _width = _defaultWidth;
        private int _height = _defaultHeight;

        /// <summary>
        /// Instances come only from Create, which adds the component to a new GameObject.
        /// </summary>
        private SpriteLoader()
        {
        }

        public static SpriteLoader Create(Image image, string url)
        {
            return Create(image, url, _defaultWidth, _defaultHeight);
        }

        public static SpriteLoader Create(Image image, string url, int width, int height)
        {
            var go = new GameObject("SpriteLoader");
            var spriteLoader = go.AddComponent<SpriteLoader>();
            spriteLoader.Setup(image, url, width, height);
            return spriteLoader;
        }

        protected void Setup(Image image, string url, int width, int height)
        {
            _image = image;
            _url = url;
            _width = width;
            _height = height;
        }

        public void Load()
        {
            // With no URL nothing is requested and the loader destroys itself at once.
            if (String.IsNullOrEmpty(_url))
            {
                Tracer.Log("SpriteLoader url is null", TagType.Gui);
                Dispose();
                return;
            }

            var req = WebRequestFactory.Instance.CreateWebRequest(_url);
            _imageLoader = new RawLoader("SpriteLoader", false);
            _imageLoader.Complete += OnImageLoadDone;
            _imageLoader.Error += OnImageLoadError;
            _imageLoader.Load(req);
        }

        private void OnImageLoadDone(RequestLoader loader)
        {
            // A target Image destroyed during the download compares equal to null in Unity, so the
            // result is dropped and only cleanup runs.
            if (_image != null)
            {
                Tracer.Log("SpriteLoader image loaded", TagType.Gui);
                var texture = new Texture2D(_width, _height);
                texture.LoadImage(loader.Bytes);
                _image.gameObject.SetActive(true);
                // The sprite covers the whole decoded texture with a centered pivot.
                _image.sprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            }

            Dispose();
        }

        private void OnImageLoadError(RequestLoader loader)
        {
            Tracer.Log("SpriteLoader loading error", TagType.Gui);
            Dispose();
        }

        private void Unsubscribe()
        {
            if (_imageLoader == null) { return; }

            _imageLoader.Complete -= OnImageLoadDone;
            _imageLoader.Error -= OnImageLoadError;
        }

        /// <summary>
        /// Called after success, failure or a missing URL; the object is destroyed later by Unity,
        /// and OnDestroy then clears the references.
        /// </summary>
        public void Dispose()
        {
            Unsubscribe();
            Destroy(gameObject);
        }

        void OnDestroy()
        {
            Unsubscribe();
            _imageLoader = null;
            _image = null;
        }
    }
}
