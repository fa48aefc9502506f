using UnityEngine;

namespace Evtedor.Battle.Fx
{
    /// <summary>
    /// Particles made of meshes: BeginAnimation shows them and plays their animation in a loop,
    /// EndAnimation stops and hides them.
    /// </summary>
    public class MeshParticlesAnimator : MonoBehaviour
    {
        [SerializeField]
        private Animation _animation;
        [SerializeField]
        private GameObject[] _particles = new GameObject[0];

        public void BeginAnimation()
        {
            SetShown(true);
            if (_animation != null)
            {
                _animation.wrapMode = WrapMode.Loop;
                _animation.Play();
            }
        }

        public void EndAnimation()
        {
            if (_animation != null)
            {
                _animation.Stop();
            }
            SetShown(false);
        }

        private void SetShown(bool shown)
        {
            foreach (var particle in _particles)
            {
                particle.SetActive(shown);
            }
        }
    }
}
