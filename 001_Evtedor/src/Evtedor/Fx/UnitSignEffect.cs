/*
 * Shows one unit-type sign out of a fixed set. Awake maps unit definition ids to sign objects.
 * SetActive enables the sign whose id matches, disables every other one, and logs each comparison.
 * An id with no entry hides all signs. Dispose drops the map, so SetActive must not be called
 * after it.
 */
using System.Collections.Generic;
using Elravan.Log;
using UnityEngine;

namespace Evtedor.Fx
{
    public class UnitSignEffect : MonoBehaviour
    {
        [SerializeField] private GameObject _riflemanSign;
        [SerializeField] private GameObject _heavySign;
        [SerializeField] private GameObject _bazookaSign;
        [SerializeField] private GameObject _flamethrowerSign;
        [SerializeField] private GameObject _pickupSign;
        [SerializeField] private GameObject _medicSign;
        [SerializeField] private GameObject _buggyFlamethrowerSign;
        [SerializeField] private GameObject _molotovthrower;
        [SerializeField] private GameObject _acidgunner;

        /// <summary>
        /// Keys are compared exactly and case-sensitively, e.g. firebuggy selects the buggy
        /// flamethrower sign.
        /// </summary>
        private Dictionary<string, GameObject> _signsGroup = new Dictionary<string, GameObject>();

        private void Awake()
        {
            _signsGroup.Add("rifleman", _riflemanSign);
            _signsGroup.Add("heavy", _heavySign);
            _signsGroup.Add("bazooka", _bazookaSign);
            _signsGroup.Add("flamethrower", _flamethrowerSign);
            _signsGroup.Add("pickup", _pickupSign);
            _signsGroup.Add("medic", _medicSign);
            _signsGroup.Add("firebuggy", _buggyFlamethrowerSign);
            _signsGroup.Add("molotovthrower", _molotovthrower);
            _signsGroup.Add("acidgunner", _acidgunner);
            
        }

        public void Dispose()
        {
            _signsGroup = null;
        }

        public void SetActive(string unitDefId)
        {
            foreach (var sign in _signsGroup)
            {
                Tracer.Log(sign.Key + "==" + unitDefId, TagType.EVTEDOR);
                sign.Value.SetActive(sign.Key == unitDefId);
            }
        }
    }
}
