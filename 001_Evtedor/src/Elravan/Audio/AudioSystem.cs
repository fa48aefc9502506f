using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Audio;
using Elravan.Log;
using Evtedor.Audio;
using Evtedor.Utils;
using UnityEngine;

namespace Elravan.Audio
{
    /// <summary>
    /// Plays sounds by name on a pool of speakers. Clips come from Resources/Audio: a bundle is a
    /// folder there, loaded and unloaded whole, and a sound named "folder/clip" belongs to the
    /// bundle "folder". The mute status of each tag set is kept in the preferences.
    /// </summary>
    public class AudioSystem : MonoBehaviour
    {
        private const string _audioFolder = "Audio/";
        private const float _fadeoutTime = 1f;

        private static AudioSystem _instance;

        private readonly List<AudioSpeaker> _speakers = new List<AudioSpeaker>();
        private readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
        private readonly Dictionary<string, List<string>> _bundles = new Dictionary<string, List<string>>();
        private Dictionary<AudioTags, MuteStatus> _muteStatuses;

        public static AudioSystem Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new GameObject("AudioSystem").AddComponent<AudioSystem>();
                    DontDestroyOnLoad(_instance.gameObject);
                    _instance._muteStatuses = Preferences.MuteStatuses;
                }
                return _instance;
            }
        }

        public string GetAssetNameFromLibrary(AudioLibrary sound)
        {
            return sound.ToString();
        }

        /// <summary>
        /// Null for a sound that is in no loaded bundle and names none.
        /// </summary>
        public string GetAudioBundleName(string sound)
        {
            var slash = sound.LastIndexOf('/');
            if (slash > 0)
            {
                return sound.Substring(0, slash);
            }
            return _bundles.Where(b => b.Value.Contains(sound)).Select(b => b.Key).FirstOrDefault();
        }

        /// <summary>
        /// Calls back with the names of the bundle's sounds; each is known both by its own name and
        /// as "bundle/name".
        /// </summary>
        public void LoadBundle(string bundle, Action<List<string>> onLoaded)
        {
            var names = new List<string>();
            foreach (var clip in UnityEngine.Resources.LoadAll<AudioClip>(_audioFolder + bundle))
            {
                _clips[clip.name] = clip;
                _clips[bundle + "/" + clip.name] = clip;
                names.Add(clip.name);
            }
            _bundles[bundle] = names;
            onLoaded(names);
        }

        public void UnloadBundle(string bundle)
        {
            List<string> names;
            if (!_bundles.TryGetValue(bundle, out names))
            {
                return;
            }
            _bundles.Remove(bundle);
            foreach (var name in names)
            {
                Unload(bundle + "/" + name);
                Unload(name);
            }
        }

        public void Unload(string name)
        {
            AudioClip clip;
            if (name != null && _clips.TryGetValue(name, out clip))
            {
                _clips.Remove(name);
                if (!_clips.ContainsValue(clip))
                {
                    UnityEngine.Resources.UnloadAsset(clip);
                }
            }
        }

        public void PlaySound(AudioLibrary sound)
        {
            PlaySound(GetAssetNameFromLibrary(sound));
        }

        public void PlaySound(string name, AudioTags tags = AudioTags.Sound, bool loop = false, bool mute = false,
            AudioPriority priority = AudioPriority.Default, bool unloadOnClean = false, Action<string> onFinish = null)
        {
            AudioClip clip;
            if (!_clips.TryGetValue(name, out clip))
            {
                Tracer.LogWarning("Sound " + name + " is not loaded", TagType.Sound);
                return;
            }
            Play(clip, name, tags, loop, mute, priority, unloadOnClean, onFinish);
        }

        /// <summary>
        /// Loads the sound on its own when no bundle has it; onFinish gets its name once it ends or
        /// is stopped.
        /// </summary>
        public void LoadAndPlaySound(string name, AudioTags tags, bool loop, bool mute, AudioPriority priority,
            bool unloadOnClean, Action<string> onFinish = null)
        {
            if (!_clips.ContainsKey(name))
            {
                var clip = UnityEngine.Resources.Load<AudioClip>(_audioFolder + name);
                if (clip == null)
                {
                    Tracer.LogWarning("No sound " + name, TagType.Sound);
                    return;
                }
                _clips[name] = clip;
            }
            PlaySound(name, tags, loop, mute, priority, unloadOnClean, onFinish);
        }

        public bool IsSoundPlaying(string name)
        {
            return _speakers.Any(s => s.ClipName == name && s.IsPlaying());
        }

        public void MuteSound(string name, bool mute)
        {
            foreach (var speaker in _speakers.Where(s => s.ClipName == name))
            {
                speaker.IsMuted = mute;
            }
        }

        /// <summary>
        /// Mute silences the speakers with these tags, DisablePlaying keeps new sounds with them
        /// from starting.
        /// </summary>
        public void MuteSoundByTags(AudioTags tags, MuteStatus status)
        {
            _muteStatuses[tags] = status;
            Preferences.MuteStatuses = _muteStatuses;
            foreach (var speaker in _speakers.Where(s => s.HasTags(tags)))
            {
                speaker.IsMuted = (status & MuteStatus.Mute) != 0;
            }
        }

        public bool IsMuteByTags(AudioTags tags)
        {
            MuteStatus status;
            return _muteStatuses.TryGetValue(tags, out status) && (status & MuteStatus.Mute) != 0;
        }

        public void StopSoundsByTags(AudioTags tags)
        {
            Stop(s => s.HasTags(tags));
        }

        public void StopSoundsWithName(string name)
        {
            Stop(s => s.ClipName == name);
        }

        public void StopSoundLoop(string name)
        {
            Stop(s => s.ClipName == name && s.IsLooped);
        }

        /// <summary>
        /// Fades out the first playing sound with the tags, then calls back; with none playing it
        /// calls back at once.
        /// </summary>
        public void StopFirstSoundByTagsWithFadeout(AudioTags tags, Action onStopped)
        {
            var speaker = _speakers.FirstOrDefault(s => !s.IsFree() && s.HasTags(tags) && s.IsPlaying());
            if (speaker == null)
            {
                onStopped();
                return;
            }
            StartCoroutine(FadeOut(speaker, onStopped));
        }

        private IEnumerator FadeOut(AudioSpeaker speaker, Action onStopped)
        {
            var name = speaker.ClipName;
            var startVolume = speaker.Volume;
            for (var time = 0f; time < _fadeoutTime && speaker.ClipName == name; time += Time.unscaledDeltaTime)
            {
                speaker.Volume = startVolume * (1 - time / _fadeoutTime);
                yield return null;
            }
            if (speaker.ClipName == name)
            {
                speaker.Clean();
            }
            onStopped();
        }

        private void Play(AudioClip clip, string name, AudioTags tags, bool loop, bool mute, AudioPriority priority,
            bool unloadOnClean, Action<string> onFinish)
        {
            var statuses = _muteStatuses.Where(s => (tags & s.Key) == s.Key).Select(s => s.Value).ToList();
            if (statuses.Any(s => (s & MuteStatus.DisablePlaying) != 0))
            {
                return;
            }

            var speaker = _speakers.FirstOrDefault(s => s.IsFree());
            if (speaker == null)
            {
                speaker = new AudioSpeaker(gameObject);
                _speakers.Add(speaker);
            }
            speaker.Play(clip, name, tags, loop, priority, unloadOnClean, onFinish);
            speaker.IsMuted = mute || statuses.Any(s => (s & MuteStatus.Mute) != 0);
        }

        private void Stop(Func<AudioSpeaker, bool> match)
        {
            foreach (var speaker in _speakers.Where(s => !s.IsFree() && match(s)).ToList())
            {
                speaker.Clean();
            }
        }

        /// <summary>
        /// Frees the speakers whose one-shot sounds have ended.
        /// </summary>
        private void Update()
        {
            foreach (var speaker in _speakers.ToList())
            {
                speaker.TryToClean();
            }
        }
    }
}
