/*
 * Plays and stops sounds for a game object by audio type, resolving each type to a sound name
 * through its AudioMap. Only looping sounds are tracked, so a loop already running is not started
 * twice and only loops can be stopped here.
 */
using System.Collections.Generic;
using System.Diagnostics;
using Elravan.Audio;
using Elravan.Log;
using UnityEngine;
using Debug = Elravan.Log.Tracer;

namespace Evtedor.Common.Tasks
{
    public class AudioData : MonoBehaviour
    {
        [SerializeField]
        private AudioMap _audioMap;
        private readonly List<AudioLibrary> _playingSounds = new List<AudioLibrary>();

        public void Play(AudioLibrary type, AudioPriority priority = AudioPriority.Default, bool loop = false)
        {
            var sound = _audioMap.GetSound(type);
            // GetSound has already warned about the missing type; the else branch adds which
            // object asked.
            if (sound != null)
            {
                if (loop)
                {
                    if (_playingSounds.Contains(type))
                        return;
                    _playingSounds.Add(type);
                }
                AudioSystem.Instance.PlaySound(sound, AudioTags.Sound, loop, false, priority);
            }
            else
            {
                Debug.LogWarning("in gameobject: " + gameObject.name);
            }
        }

        /// <summary>
        /// A type never started as a loop is ignored; removing it lets that loop be played again.
        /// </summary>
        public void Stop(AudioLibrary type)
        {
            if (_playingSounds.Contains(type))
            {
                AudioSystem.Instance.StopSoundLoop(_audioMap.GetSound(type));
                _playingSounds.Remove(type);
            }
        }

        public HashSet<string> GetSoundsList()
        {
            return _audioMap.GetSoundsList();
        }
    }
}
