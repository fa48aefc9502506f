/*
 * Plays the reward effect when a gem is received. After a 0.5-second delay it spawns an emerald
 * grab effect on the map and a GUI fly effect labelled "gem". After another 0.5 seconds it opens
 * GemReceivedDialog. GemEffectProvider wraps the caller's provider and replaces only the prefab
 * used for GrabResource.
 */
using Elravan.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views;
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Evtedor.Fx
{
    public class GemReceivedEffect
    {
        const float _gemEffectDelay = 0.5f;
        readonly IDataCenter _dataCenter;
        readonly IGuiManager _guiManager;

        public GemReceivedEffect(IDataCenter dataCenter, IGuiManager guiManager)
        {
            _guiManager = guiManager;
            _dataCenter = dataCenter;
        }

        public void Play(IEffectDataProvider source)
        {
            Timer.Create(_gemEffectDelay, () =>
            {
                var effectController = _dataCenter.MapView.GetEffectsController();
                // If the map has no effects controller, both effects are skipped, but the dialog
                // is still scheduled.
                if (effectController != null)
                {
                    var provider = new GemEffectProvider(source);
                    effectController.CreateEffect(provider, EffectType.GrabResource, null);
                    effectController.CreateEffect(provider, EffectType.GrabResourceGui, go =>
                    {
                        ResourceEffectsController.PlayGrabResourceGuiEffect(go, "gem", 1);
                    });
                }

                // This timer is nested inside the first one, so the dialog appears about one
                // second after Play.
                Timer.Create(_gemEffectDelay, () => _guiManager.ShowDialog<GemReceivedDialog>().Init());
            });            
        }
        
        class GemEffectProvider : IEffectDataProvider
        {
            readonly IEffectDataProvider _source;

            public GemEffectProvider(IEffectDataProvider source)
            {
                _source = source;
            }

            /// <summary>
            /// Only GrabResource is redirected to the emerald prefab. All other types, and every
            /// parent lookup, go to the wrapped source.
            /// </summary>
            public string GetPrefabName(EffectType type)
            {
                if (type == EffectType.GrabResource)
                    return "Effects/GrabEmeraldEffect";

                return _source.GetPrefabName(type);
            }

            public Transform GetParent(EffectType type)
            {
                return _source.GetParent(type);
            }
        }
    }
}
