/*
 * Component holding a selection animation clip and a selection material, both set in the inspector
 * through serialized private fields and exposed read-only to other code.
 */
using Evtedor.Common;
using Evtedor.Gui.Controllers;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using lanvetor.evtedor.defData;
using lanvetor.evtedor.gameData;
using UnityEngine;

namespace Evtedor.Views.Behaviours {
    public class CommonMapItemSettings : MonoBehaviour {
        [SerializeField]
        private AnimationClip _selectAnimation;
        [SerializeField]
        private Material _selectMaterial;
        
        public AnimationClip SelectAnimation {
            get { return _selectAnimation; }
        }
        public Material SelectMaterial {
            get { return _selectMaterial; }
        }
    }
}
