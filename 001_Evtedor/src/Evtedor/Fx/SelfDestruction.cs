using UnityEngine;

namespace Evtedor.Fx
{
    /// <summary>
    /// Destroys its object Time seconds after it starts; disabling the component stops the count.
    /// </summary>
    public class SelfDestruction : MonoBehaviour
    {
        [SerializeField]
        private float _time = 1f;

        private float _elapsed;

        public float Time
        {
            get { return _time; }
        }

        void Update()
        {
            _elapsed += UnityEngine.Time.deltaTime;
            if (_elapsed >= _time)
            {
                Destroy(gameObject);
            }
        }
    }
}
