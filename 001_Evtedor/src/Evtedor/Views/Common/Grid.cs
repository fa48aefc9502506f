/*
 * Drives a grid overlay's shader from the placement center, range and a map mask texture, and fits
 * the object to given bounds; call SetBounds before SetCenterPoint so that _MapSize uses the
 * current _min.
 */
using System;
using Evtedor.Utils;
using UnityEngine;

namespace Evtedor.Views.Common
{
    [ExecuteInEditMode]
    public class Grid : MonoBehaviour
    {
        [SerializeField] private float _range = 30;

        private Vector2 _min;

        public void Show(bool show)
        {
            if (gameObject != null)
                gameObject.SetActive(show);
        }

        public void SetCenterPoint(Vector3 centerPoint, Texture tex)
        {
            // _range travels in the w component alongside the center point.
            GetComponent<Renderer>().material.SetVector("_PlacementCenter", new Vector4(centerPoint.x, centerPoint.y, centerPoint.z, _range));
            GetComponent<Renderer>().material.SetTexture("_MapMask", tex);
            // Integer halving: a 256x128 mask with _min (-100,-50) gives (256,128,28,14).
            GetComponent<Renderer>().material.SetVector("_MapSize", new Vector4(tex.width, tex.height, tex.width / 2 + _min.x, tex.height / 2 + _min.y));
        }

        public void SetBounds(Bounds bounds)
        {
            _min = Converter.Vector3ToVector2(bounds.min);
            transform.localScale = Converter.Vector3ToVector2(bounds.size);
            transform.localPosition = bounds.center;
        }
    }
}
