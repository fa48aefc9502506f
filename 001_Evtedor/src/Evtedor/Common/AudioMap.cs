/*
 * Maps each audio library type to a sound name through a serialized list edited in the Unity
 * inspector. Lookups scan the list in order, so with duplicate types the first entry wins; an
 * unknown type logs a warning listing every configured type and returns null.
 */
using System;
using Elravan.Audio;
using Elravan.Log;
using UnityEngine;
using Debug = Elravan.Log.Tracer;
using System.Collections.Generic;
using System.Linq;

namespace Evtedor.Common
{
    [Serializable]
    public class AudioDataEntry
    {
        public AudioLibrary Type;
        public string Sound;
    }
    
    [Serializable]
    public class AudioMap
    {
        [SerializeField]
        private AudioDataEntry[] _audios;

        [SerializeField]
        [HideInInspector]
        private bool _foldout;

        public string GetSound(AudioLibrary type)
        {
            foreach (var audioData in _audios)
            {
                if (audioData.Type == type)
                {
                    return audioData.Sound;
                }
            }

            Debug.LogWarning("No audios with type: " + type + "\n" + string.Join(", ", _audios.Select(a => a.Type.ToString()).ToArray()));
            return null;
        }

        /// <summary>
        /// Duplicate names collapse, and entries with an empty name are left out.
        /// </summary>
        public HashSet<string> GetSoundsList()
        {
            var list = new HashSet<string>();
            foreach (var data in _audios)
            {
                if (!string.IsNullOrEmpty(data.Sound))
                    list.Add(data.Sound);
            }
            return list;
        }
    }
}
