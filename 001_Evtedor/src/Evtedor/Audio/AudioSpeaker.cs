/*
 * Wraps one AudioSource added to a host GameObject and records what it is playing: clip name, tag
 * flags, priority, whether the clip is unloaded afterwards and a callback for its release. Play
 * fills all of these and starts playback. Clean stops playback and releases them, and TryToClean
 * does so only once a clip has stopped by itself. A speaker counts as free exactly when its source
 * holds no clip.
 */
using System;
using Elravan.Audio;
using UnityEngine;

namespace Evtedor.Audio
{
    public class AudioSpeaker : IDisposable
    {
        public AudioSpeaker(GameObject host)
        {
            Source = host.AddComponent<AudioSource>();
        }

        public string ClipName { get; private set; }

        public AudioTags Tags { get; private set; }

        public AudioSource Source { get; private set; }

        public AudioPriority Priority { get; private set; }

        protected bool _unloadOnClean;

        protected Action<string> _onClean;

        public void Dispose()
        {
            Clean();
            UnityEngine.Object.Destroy(Source);
        }

        public void Play(AudioClip clip, string name, AudioTags tags, bool loop, AudioPriority priority, bool unloadOnClean, Action<string> onClean)
        {
            ClipName = name;
            Tags = tags;
            Priority = priority;
            _unloadOnClean = unloadOnClean;
            // Replaces any earlier callback without calling it; only Clean invokes the callback.
            _onClean = onClean;

            Clip = clip;
            IsLooped = loop;
            // Volume is reset to full on every play, discarding any level left from the previous
            // clip.
            Volume = 1.0f;
            Source.Play();
        }

        public void Clean()
        {
            Clip = null;

            if (Source.isPlaying)
            {
                Source.Stop();
            }

            // Reads ClipName, so this must run before the name is cleared below.
            if (_unloadOnClean)
            {
                AudioSystem.Instance.Unload(ClipName);
            }

            _unloadOnClean = false;

            Tags = 0;
            // The name is captured first so the callback still receives it after the fields are
            // reset.
            var oldName = ClipName;
            ClipName = null;

            if (_onClean != null)
            {
                _onClean(oldName);
            }

            _onClean = null;
        }

        public void TryToClean()
        {
            // Skips free speakers and ones still playing, so a finished non-looping clip is
            // released here.
            if (!IsFree() && !IsPlaying())
            {
                Clean();
            }
        }

        #region Properties

        public AudioClip Clip
        {
            get
            {
                return Source.clip;
            }
            set
            {
                Source.clip = value;
            }
        }

        public bool IsMuted
        {
            get
            {
                return Source.mute;
            }
            set
            {
                Source.mute = value;
            }
        }

        public float Volume
        {
            get
            {
                return Source.volume;
            }
            set
            {
                Source.volume = value;
            }
        }

        public bool IsLooped
        {
            get
            {
                return Source.loop;
            }
            set
            {
                Source.loop = value;
            }
        }

        #endregion
        #region Queries

        public bool IsPlaying()
        {
            return Source.isPlaying;
        }

        public bool IsFree()
        {
            return Clip == null;
        }

        public bool HasTags(AudioTags tags)
        {
            // True only when every requested bit is set. With Tags holding bits 1 and 2, asking
            // for bit 1 is true and asking for bits 1 and 4 is false; an empty mask always
            // matches.
            return (Tags & tags) == tags;
        }

        #endregion
    }
}
