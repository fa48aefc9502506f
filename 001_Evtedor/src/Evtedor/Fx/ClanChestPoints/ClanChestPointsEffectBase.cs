/*
 * Base for clan chest points effects. CreateEffect creates the "ClanChestPoints" prefab under the
 * top canvas with the points filled in. Subclasses then queue effect components and call
 * PlayEffect, which runs each one after the last one's Done.
 */
using System.Collections.Generic;
using Elravan.Resources;
using Evtedor.Gui.Canvases;
using UnityEngine;

namespace Evtedor.Fx.ClanChestPoints
{
    public class ClanChestPointsEffectBase
    {
        protected ClanChestPoints _effect;
        private readonly int _points;

        protected readonly Queue<IClanChestPointsEffect> _effectQueue = new Queue<IClanChestPointsEffect>();

        public ClanChestPointsEffectBase(int points)
        {
            _points = points;
        }

        protected void CreateEffect()
        {
            var pointsPrefab = ResourceStorage.Instance.Get<GameObject>("ClanChestPoints").Asset;
            _effect = pointsPrefab.InstantiateInParent<ClanChestPoints>(TopCanvas.Instance.gameObject, false);
            _effect.Set(_points);
        }

        protected void PlayEffect()
        {
            // When the queue is empty the label is destroyed, so CreateEffect must run before the
            // first PlayEffect call.
            if (_effectQueue.Count <= 0)
            {
                Object.Destroy(_effect.gameObject);
                _effect = null;
                return;
            }

            var effect = _effectQueue.Dequeue();
            // Each step's Done calls PlayEffect again, which starts the next queued step. This
            // chains the queue without any polling.
            effect.Done += PlayEffect;
            effect.StartEffect();
        }
    }
}
