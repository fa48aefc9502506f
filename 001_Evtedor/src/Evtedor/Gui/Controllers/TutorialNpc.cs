/*
 * Drives one tutorial NPC with two animators: one for its in/out appearance and one for its acting
 * behaviour. `Awake` records the behaviour animator's starting state. `PlayAnimation` cross-fades
 * to a named state and starts a timer for the given duration. `OnPlayFinish` then cross-fades back
 * to the recorded state over `_fadeLength` seconds. The show and hide durations are fixed values,
 * not read from the clips.
 */
using Elravan.Common.Timers;
using UnityEngine;

namespace Evtedor.Gui.Controllers
{
    public class TutorialNpc : MonoBehaviour
    {
        public enum NpcLocation
        {
            Left,
            Middle,
            Right
        }

        [SerializeField]
        private Animator _animationAppear;
        [SerializeField]
        private Animator _animationBehaviour;
        [SerializeField]
        private NpcLocation _npcLocation;

        private int _defaultAnimation;

        private const string _inAnimationName = "In";
        private const string _outAnimationName = "Out";

        private System.Collections.IEnumerator _timerAnimationFinish;

        private void Awake()
        {
            if (_animationBehaviour != null)
            {
                // Stores the layer 0 state hash at wake-up. OnPlayFinish returns to this state.
                _defaultAnimation = _animationBehaviour.GetCurrentAnimatorStateInfo(0).fullPathHash;
            }
        }
        public void PlayAnimation(string name, float duration, float fadeLength)
        {
            if (_animationBehaviour != null)
            {
                _animationBehaviour.CrossFade(name, fadeLength);

                // Any earlier finish timer is stopped before the new one starts, so only the
                // latest call's duration decides when the return happens.
                this.StopBehaviourTimer(ref _timerAnimationFinish);
                _timerAnimationFinish = this.StartBehaviourTimer(duration, false, true, OnPlayFinish);
            }
        }
        public void OnPlayFinish()
        {
            if (_animationBehaviour != null)
            {
                _animationBehaviour.CrossFade(_defaultAnimation, _fadeLength);
            }
        }
        public void PlayShowAnimation()
        {
            if (_animationAppear != null)
            {
                // Plays from normalized time 0 on layer 0, so the clip restarts even if it was
                // already playing.
                _animationAppear.Play(_inAnimationName, 0, 0);
            }
        }
        public void PlayHideAnimation()
        {
            if (_animationAppear != null)
            {
                _animationAppear.Play(_outAnimationName, 0, 0);
            }
        }
        public float GetShowAnimationTime()
        {
            // Fixed at 0.5 seconds for both show and hide, whatever length the clips have.
            return 0.5f;
        }
        public float GetHideAnimationTime()
        {
            return 0.5f;
        }

        public NpcLocation GetNpcLocation()
        {
            return _npcLocation;
        }

        float _fadeLength = 0.5f;
    }
}
