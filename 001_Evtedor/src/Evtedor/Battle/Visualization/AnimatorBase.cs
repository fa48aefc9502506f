using System;
using System.Collections.Generic;
using Elravan.Audio;
using UnityEngine;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// Base of the unit and building animators: plays animations by type and the sounds that go
    /// with them, keeping track of the looped one so it can be stopped or muted.
    /// </summary>
    public abstract class AnimatorBase : MonoBehaviour
    {
        private string _loopedSound;
        private bool _muteSound;

        public abstract GameObject RendererGameObject { get; }
        public abstract bool IsPlaying { get; }
        public abstract void SwitchToLow(bool low);
        public abstract void SetPreviewMode();
        public abstract bool HasAnimation(AnimationType animationType);
        public abstract void SetAnimationSpeed(AnimationType animationType, float speed);
        public abstract string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed = null, bool muteSound = false);
        public abstract void StopAnimation();
        public abstract HashSet<string> GetSoundsList();

        /// <summary>
        /// A new looped sound replaces the previous one; an empty name plays nothing.
        /// </summary>
        protected void PlaySound(string sound, bool loop, bool mute)
        {
            if (string.IsNullOrEmpty(sound))
            {
                return;
            }
            if (loop)
            {
                StopLoopedSound();
                _loopedSound = sound;
            }
            AudioSystem.Instance.PlaySound(sound, AudioTags.Sound, loop, mute || _muteSound);
        }

        public void StopLoopedSound()
        {
            if (_loopedSound != null && AudioSystem.Instance != null)
            {
                AudioSystem.Instance.StopSoundLoop(_loopedSound);
            }
            _loopedSound = null;
        }

        /// <summary>
        /// Mutes the looped sound now playing and every sound played after.
        /// </summary>
        public void SetMuteSound(bool mute)
        {
            _muteSound = mute;
            if (_loopedSound != null)
            {
                AudioSystem.Instance.MuteSound(_loopedSound, mute);
            }
        }
    }
}
