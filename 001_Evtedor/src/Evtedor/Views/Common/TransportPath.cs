/*
 * Holds a serialized vehicle route. Its waypoints are the local positions of the assigned
 * GizmoCube objects, in array order, plus a departure direction. PickupsPath is the concrete path
 * that PickupsManager asks the location for.
 */
using Evtedor.Views.Behaviours;
using UnityEngine;

namespace Evtedor.Views.Common
{
    public abstract class TransportPath : MonoBehaviour
    {
        [SerializeField]
        private GizmoCube[] _path;

        [SerializeField]
        private Vector3 _departureDirection;

        public virtual Vector3[] GetPath()
        {
            // A new array is built on every call, so callers may change it.
            var result = new Vector3[_path.Length];
            for (var i = 0; i < _path.Length; i++)
            {
                result[i] = _path[i].transform.localPosition;
            }
            return result;
        }

        public virtual Vector3 DepartureDirection
        {
            get { return _departureDirection; }
        }
    }

    public class PickupsPath : TransportPath
    {
    }
}
