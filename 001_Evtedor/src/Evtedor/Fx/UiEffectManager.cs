/*
 * Base for full-screen UI effects shown over a modal. Init turns on the effect camera, opens a
 * UiEffectModal and loads an effect prefab asynchronously. When the prefab arrives, an instance is
 * placed away from the scene, its TController is handed to the subclass, and the manager starts
 * watching the GUI's top view. Close tears all of this down and raises Complete, running at most
 * once per Init because it clears _modal first. Clicks on the modal first let the controller skip
 * its animation, and close the effect only on a later click when closing by click is allowed.
 */
using System;
using Elravan.Resources;
using Evtedor.Audio;
using Evtedor.Common;
using Evtedor.Gui;
using Evtedor.Gui.Controllers;
using Evtedor.Gui.Controllers.Elements;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Fx
{
    public abstract partial class UiEffectManager <TController> where TController : Component, IUiEffectController
    {
        protected readonly IGuiManager _guiManager;

        private Elravan.Common.Resources.IResource<GameObject> _res;
        /// <summary>
        /// Prefab name used by the parameterless Init.
        /// </summary>
        private const string _noChestPrefab = "NoChest";

        private TController _controller;        
        protected UiEffectManager(IGuiManager guiManager)
        {
            _guiManager = guiManager;
        }

        public event Action Complete;
        protected UiEffectModal _modal { get; private set; }
        /// <summary>
        /// When false, clicks can still skip the animation but never close the effect.
        /// </summary>
        private bool _modalClickClose = true;


        protected void Init(string prefab)
        {            
            CameraManager.Instance.UiEffectCamera.gameObject.SetActive(true);            
            _modal = _guiManager.ShowDialog<UiEffectModal>(true, false, null, null);
            _modal.Init(OnModalClick, Close);
            _res = ResourceStorage.Instance.Get<GameObject>(prefab);
            _res.GetAsset(OnLoaded);
        }

        protected void Init()
        {
            Init(_noChestPrefab);
        }

        protected void InitDrum(string chestDefId, OpenChestResult[] result)
        {
            // InitDrum needs the modal created by Init; before Init or after Close it only logs an
            // error.
            if (_modal==null)
            {
                Elravan.Log.Tracer.LogError("no UiEffectModal", Elravan.Log.TagType.EVTEDOR);
                return;
            }
            _modal.InitDrum(chestDefId, result);
        }

        protected void  SetModalClickClose(bool close)
        {
            _modalClickClose = close;
        }
     

        /// <summary>
        /// Clicks before the prefab has loaded are ignored. A true SkipAnimation consumes the
        /// click, so closing takes a second click.
        /// </summary>
        private void OnModalClick()
        {
            if (_controller == null)
            {
                return;
            }
            if (_controller.SkipAnimation())
            {
                if (_modal!=null)
                {
                    _modal.HideDrum();
                }                
                return;
            }
            if (_modalClickClose)
            {
                Close();
            }
        }

        private void OnLoaded(GameObject prefab)
        {
            // Spawned at z -5000 with no rotation; the resource handle is disposed once the
            // instance exists.
            var go = UnityEngine.Object.Instantiate(prefab, new Vector3(0, 0, -5000), Quaternion.identity);
            _controller = go.GetComponent<TController>();
            OnControllerInited(_controller);
            // Subscribed only after loading, so a view that opens above the modal before then does
            // not close the effect.
            _guiManager.TopChanged += OnGuiManagerTopChanged;
            _res.Dispose();
        }

        protected abstract void OnControllerInited(TController controller);


        /// <summary>
        /// Ends the effect once: the modal is closed, the loaded controller object destroyed, the
        /// effect camera switched off, and Complete raised. The modal's own close comes back here
        /// and finds the effect already ended.
        /// </summary>
        private void Close()
        {
            if (_modal == null)
            {
                return;
            }
            // Unsubscribing first stops the top change caused by closing the modal from calling
            // back in.
            _guiManager.TopChanged -= OnGuiManagerTopChanged;
            var modal = _modal;
            _modal = null;
            _guiManager.Close(modal);
            if (_controller != null)
            {
                UnityEngine.Object.Destroy(_controller.gameObject);
                _controller = null;
            }
            CameraManager.Instance.UiEffectCamera.gameObject.SetActive(false);
            if (Complete != null)
            {
                Complete();
            }
        }

        private void OnGuiManagerTopChanged(IGuiView newTop)
        {
            // Any other view becoming the top of the GUI ends the effect.
            if (!ReferenceEquals(newTop, _modal))
            {
                Close();
            }
        }
    }
}
