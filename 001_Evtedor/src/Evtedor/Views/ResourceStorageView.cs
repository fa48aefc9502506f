/*
 * Drives the storage's render disable factor from its fill level. The value is applied once the
 * visual object is loaded and again each time the model reports a changed fill. The handler is
 * subscribed in Init and removed in OnDestroy.
 */
using Assets.Scripts.Evtedor.Views;
using Elravan.Log;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views.Common;

namespace Evtedor.Views
{
    public class ResourceStorageView : MapItemView<ResStorageModel>
    {
        public override void Init(IMapItemModel model, Elravan.Common.ITickScheduler tickScheduler, IDataCenter dataCenter, IGuiManager guiManager,
            bool swappable, IDamageStateProxy damageProxy)
        {
            base.Init(model, tickScheduler, dataCenter, guiManager, swappable, damageProxy);

            _model.StorageFilledChanged += OnStorageFilledChanged;
        }

        public override void OnDestroy()
        {
            _model.StorageFilledChanged -= OnStorageFilledChanged;

            base.OnDestroy();
        }

        protected override void OnObjectLoaded(UnityEngine.GameObject obj)
        {
            base.OnObjectLoaded(obj);
            UpdateResource(_model.GetFilledStatus());
        }

        private void OnStorageFilledChanged(float value)
        {
            UpdateResource(value);
        }

        private void UpdateResource(float filled)
        {
            // Before the object loads there is no render helper, so updates are dropped;
            // OnObjectLoaded then applies the current fill.
            if (_renderHelper != null)
            {
                _renderHelper.SetDisableFactor(filled);
            }
        }
    }
}
