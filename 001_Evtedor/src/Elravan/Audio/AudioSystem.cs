/*
 * Plays named sounds on a growing pool of speakers owned by one persistent game object. Clip
 * resources are taken from the resource storage when a bundle loads or when a single sound is
 * asked for. They are kept by name in _clips and disposed on unload, and _bundles remembers each
 * bundle's sound names so UnloadBundle can release them. Every play is checked against the mute
 * statuses by tag, which come from the preferences and are written back whenever one changes.
 * Update frees speakers whose sounds have ended, and the stop and fade methods free them early.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Evtedor.Audio;
using Elravan.Common.Resources;
using Elravan.Log;
using Elravan.Resources;
using Evtedor.Audio;
using Evtedor.Utils;
using UnityEngine;

namespace Elravan.Audio
{
    /// <summary>
    /// Plays sounds by name on a pool of speakers. Clips are assets of the resource storage's
    /// bundles, loaded and unloaded a bundle at a time. The mute status of each tag set is kept in
    /// the preferences.
    /// </summary>
    public class AudioSystem : MonoBehaviour
    {
        /// <summary>
        /// Length of the fade in StopFirstSoundByTagsWithFadeout, in seconds of unscaled time.
        /// </summary>
        private const float _fadeoutTime = 1f;

        private static AudioSystem _instance;

        /// <summary>
        /// Speakers are reused once free and are never removed, so the pool is as large as the most
        /// sounds ever playing at once.
        /// </summary>
        private readonly List<AudioSpeaker> _speakers = new List<AudioSpeaker>();
        /// <summary>
        /// One resource per sound name; a name already here is never fetched again until Unload
        /// disposes it.
        /// </summary>
        private readonly Dictionary<string, IResource<AudioClip>> _clips = new Dictionary<string, IResource<AudioClip>>();
        private readonly Dictionary<string, string[]> _bundles = new Dictionary<string, string[]>();
        /// <summary>
        /// Loaded from the preferences when Instance first creates the system; its keys are tag
        /// sets, matched against a sound's tags in Play.
        /// </summary>
        private Dictionary<AudioTags, MuteStatus> _muteStatuses;

        public static AudioSystem Instance
        {
            get
            {
                // Created on first use on its own game object; DontDestroyOnLoad keeps it, its
                // speakers and its coroutines alive across scene loads.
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
            // The enum member's name is used as the asset name, so each library sound needs an
            // asset of exactly that name.
            return sound.ToString();
        }

        public string GetAudioBundleName(string sound)
        {
            return ResourceStorage.Instance.GetBundleByResourceName(sound);
        }

        /// <summary>
        /// Calls back with the names of the bundle's sounds once it is loaded.
        /// </summary>
        public void LoadBundle(string bundle, Action<List<string>> onLoaded)
        {
            ResourceStorage.Instance.LoadBundle(bundle, name =>
            {
                var sounds = ResourceStorage.Instance.GetBundleResourcesList(name);
                _bundles[name] = sounds;
                // Sounds that already have a resource, for instance from LoadAndPlaySound or
                // another bundle, keep it and are not fetched twice.
                foreach (var sound in sounds.Where(s => !_clips.ContainsKey(s)))
                {
                    _clips[sound] = ResourceStorage.Instance.Get<AudioClip>(sound);
                }
                onLoaded(sounds.ToList());
            }, null);
        }

        public void UnloadBundle(string bundle)
        {
            string[] sounds;
            // The bundle's sounds are disposed first; the storage is asked to unload the bundle
            // even when this system never loaded it.
            if (_bundles.TryGetValue(bundle, out sounds))
            {
                _bundles.Remove(bundle);
                foreach (var sound in sounds)
                {
                    Unload(sound);
                }
            }
            ResourceStorage.Instance.UnLoadBundle(bundle);
        }

        public void Unload(string name)
        {
            IResource<AudioClip> clip;
            // A null name returns at once, since a Dictionary lookup throws on a null key.
            if (name != null && _clips.TryGetValue(name, out clip))
            {
                _clips.Remove(name);
                clip.Dispose();
            }
        }

        public void PlaySound(AudioLibrary sound)
        {
            PlaySound(GetAssetNameFromLibrary(sound));
        }

        public void PlaySound(string name, AudioTags tags = AudioTags.Sound, bool loop = false, bool mute = false,
            AudioPriority priority = AudioPriority.Default, bool unloadOnClean = false, Action<string> onFinish = null)
        {
            IResource<AudioClip> clip;
            // A name with no resource, or whose resource has lost its asset, only logs a warning;
            // onFinish is then never called.
            if (!_clips.TryGetValue(name, out clip) || clip.Asset == null)
            {
                Tracer.LogWarning("Sound " + name + " is not loaded", TagType.Sound);
                return;
            }
            Play(clip.Asset, name, tags, loop, mute, priority, unloadOnClean, onFinish);
        }

        /// <summary>
        /// Takes the sound from the resource storage when no loaded bundle has it; onFinish gets
        /// its name once it ends or is stopped.
        /// </summary>
        public void LoadAndPlaySound(string name, AudioTags tags, bool loop, bool mute, AudioPriority priority,
            bool unloadOnClean, Action<string> onFinish = null)
        {
            // An existing entry is kept, so a clip of a loaded bundle is not fetched again.
            if (!_clips.ContainsKey(name))
            {
                _clips[name] = ResourceStorage.Instance.Get<AudioClip>(name);
            }
            PlaySound(name, tags, loop, mute, priority, unloadOnClean, onFinish);
        }

        public bool IsSoundPlaying(string name)
        {
            return _speakers.Any(s => s.ClipName == name && s.IsPlaying());
        }

        public void MuteSound(string name, bool mute)
        {
            // Only speakers playing the sound right now change; a later play of it takes its mute
            // state from Play instead.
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
            // The status replaces any earlier one for exactly this tag set and is saved at once;
            // speakers already playing follow only its Mute flag.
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
            // Looks up exactly this tag set; statuses of other sets that Play would also match are
            // not consulted.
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
            // Free speakers are skipped, so a speaker still holding an ended clip's name is not
            // picked.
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
            // The loop also ends early when the speaker's clip name changes, meaning it was
            // stopped and reused. Unscaled time keeps the fade running while the game is paused.
            // Example: a start volume of 0.8 at 0.25 s gives 0.8 * 0.75 = 0.6.
            for (var time = 0f; time < _fadeoutTime && speaker.ClipName == name; time += Time.unscaledDeltaTime)
            {
                speaker.Volume = startVolume * (1 - time / _fadeoutTime);
                yield return null;
            }
            // A speaker that has moved on to another sound is left alone; onStopped is called
            // either way.
            if (speaker.ClipName == name)
            {
                speaker.Clean();
            }
            onStopped();
        }

        private void Play(AudioClip clip, string name, AudioTags tags, bool loop, bool mute, AudioPriority priority,
            bool unloadOnClean, Action<string> onFinish)
        {
            // A status applies when all of its key's tags are among the requested tags, so a
            // status for A covers a sound tagged A and B. Any matching DisablePlaying drops the
            // play, with no speaker used and no onFinish.
            var statuses = _muteStatuses.Where(s => (tags & s.Key) == s.Key).Select(s => s.Value).ToList();
            if (statuses.Any(s => (s & MuteStatus.DisablePlaying) != 0))
            {
                return;
            }

            // Takes the first free speaker and adds a new one on this game object only when all
            // are busy.
            var speaker = _speakers.FirstOrDefault(s => s.IsFree());
            if (speaker == null)
            {
                speaker = new AudioSpeaker(gameObject);
                _speakers.Add(speaker);
            }
            speaker.Play(clip, name, tags, loop, priority, unloadOnClean, onFinish);
            // Set after Play, so the new sound starts muted when the caller asked for it or when
            // any matching status has Mute.
            speaker.IsMuted = mute || statuses.Any(s => (s & MuteStatus.Mute) != 0);
        }

        private void Stop(Func<AudioSpeaker, bool> match)
        {
            // The matches are collected before any Clean, so cleaning one speaker cannot change
            // which others the lazy filter picks.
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
            // Walks a copy, so the speaker list may grow during the pass without breaking the
            // enumeration.
            foreach (var speaker in _speakers.ToList())
            {
                speaker.TryToClean();
            }
        }
    }
}
