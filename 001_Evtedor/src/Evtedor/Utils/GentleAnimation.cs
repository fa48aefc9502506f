using System;
using System.Collections;
using UnityEngine;

namespace Evtedor.Utils
{
    /// <summary>
    /// Plays the GUI clips of an object (clip 0 opens a view, clip 1 closes it) on its Animation
    /// component and calls back with the clip name when a clip ends, or, once set by
    /// SetOnPercentPlayed, when the next clip played reaches that part of its length.
    /// </summary>
    public class GentleAnimation : MonoBehaviour
    {
        [SerializeField]
        private AnimationClip[] _clips = new AnimationClip[0];

        private Action<string> _onPercentPlayed;
        private float _percent;
        private Coroutine _playing;

        public void SetOnPercentPlayed(Action<string> callback, float percent)
        {
            _onPercentPlayed = callback;
            _percent = percent;
        }

        public void Play(string clipName)
        {
            Play(Array.Find(_clips, c => c != null && c.name == clipName), clipName, null);
        }

        public void PlayClipByIndex(int index, Action<string> onPlayed)
        {
            var clip = index < _clips.Length ? _clips[index] : null;
            Play(clip, clip != null ? clip.name : index.ToString(), onPlayed);
        }

        public void Stop()
        {
            if (_playing != null)
                StopCoroutine(_playing);
            _playing = null;
            var animation = GetComponent<Animation>();
            if (animation != null)
                animation.Stop();
        }

        private void Play(AnimationClip clip, string clipName, Action<string> onPlayed)
        {
            Stop();
            var onPercent = _onPercentPlayed;
            _onPercentPlayed = null;
            var animation = GetComponent<Animation>();
            if (clip != null && animation != null)
            {
                animation.AddClip(clip, clipName);
                animation.Play(clipName);
            }
            var run = Run(clip != null ? clip.length : 0f, clipName, onPercent, onPlayed);
            if (isActiveAndEnabled)
                _playing = StartCoroutine(run);
            else
                while (run.MoveNext()) { }
        }

        private IEnumerator Run(float length, string clipName, Action<string> onPercent, Action<string> onPlayed)
        {
            // A clip calls back once it plays, never from within Play (a list animates its next item from the callback).
            yield return null;
            for (float t = 0; t < length; t += Time.deltaTime)
            {
                if (onPercent != null && t >= length * _percent)
                {
                    onPercent(clipName);
                    onPercent = null;
                }
                yield return null;
            }
            _playing = null;
            if (onPercent != null)
                onPercent(clipName);
            if (onPlayed != null)
                onPlayed(clipName);
        }
    }
}
