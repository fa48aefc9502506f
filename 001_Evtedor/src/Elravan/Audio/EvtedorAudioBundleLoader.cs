/*
 * Tracks which of three audio bundle groups are loaded and loads or unloads them through
 * AudioSystem. A base group and a battle group are never kept loaded together, while the common
 * group stays independent of both. Callers first pass battle sound names to CollectBattleSounds.
 * Loading the battle group then resolves each name to its bundle, loads all of those bundles and
 * calls back once every load has reported. Loaded flags live in a dictionary keyed by the enum, so
 * Reset must fill every value before any lookup.
 */
using System;
using System.Collections.Generic;
using Elravan.Log;
using UnityEngine;

namespace Elravan.Audio
{
    public class EvtedorAudioBundleLoader
    {
        public enum Bundle
        {
            AudioCommon,
            AudioBase,
            AudioBattle,
        }

        /// <summary>
        /// Created once in the static constructor and returned by Instance.
        /// </summary>
        private static volatile EvtedorAudioBundleLoader _instance;
        /// <summary>
        /// Sound names gathered for the next battle load; they are kept until the battle group is
        /// unloaded.
        /// </summary>
        private readonly HashSet<string> _battleSounds = new HashSet<string>();
        /// <summary>
        /// Bundle names actually loaded for battle, remembered so UnloadBattleSounds releases
        /// exactly those.
        /// </summary>
        private readonly HashSet<string> _battleBundles = new HashSet<string>();
        private Dictionary<Bundle, bool> _bundles;

        static EvtedorAudioBundleLoader()
        {
            _instance = new EvtedorAudioBundleLoader();
        }

        public EvtedorAudioBundleLoader()
        {
            Reset();
        }

        public static EvtedorAudioBundleLoader Instance
        {
            get { return _instance; }
        }

        public void Reset()
        {
            // Only resets the flags; nothing already loaded in AudioSystem is unloaded here.
            _bundles = new Dictionary<Bundle, bool>();
            foreach (Bundle bundle in Enum.GetValues(typeof(Bundle)))
            {
                _bundles[bundle] = false;
            }
        }

        public void Load(Bundle bundle, Action onLoaded)
        {
            // The flag is set right after loading starts, not when it finishes, so a second call
            // made during loading runs its callback at once.
            if (!_bundles[bundle])
            {
                // Unloads the conflicting group first: loading AudioBattle while AudioBase is
                // loaded releases AudioBase before any battle bundle is requested.
                UnloadOldsForNew(bundle);

                if (bundle == Bundle.AudioBattle)
                {
                    LoadBattleSounds(onLoaded);
                }
                else
                {
                    // The enum member's name is used directly as the bundle name.
                    AudioSystem.Instance.LoadBundle(bundle.ToString(), _ => onLoaded());
                }
                _bundles[bundle] = true;
            }
            else
            {
                onLoaded();
            }
        }

        private void UnloadOldsForNew(Bundle newBundle)
        {
            switch (newBundle)
            {
                case Bundle.AudioCommon:
                    break;

                case Bundle.AudioBase:
                    Unload(Bundle.AudioBattle);
                    break;

                case Bundle.AudioBattle:
                    Unload(Bundle.AudioBase);
                    break;

                default:
                    // Only reachable for a value cast from outside the three enum members.
                    throw new ArgumentOutOfRangeException("newBundle");
            }
        }

        private void Unload(Bundle bundle)
        {
            if (IsBundleLoaded(bundle))
            {
                if (bundle == Bundle.AudioBattle)
                {
                    UnloadBattleSounds();
                }
                else
                {
                    AudioSystem.Instance.UnloadBundle(bundle.ToString());
                }
                _bundles[bundle] = false;
            }
        }

        public bool IsBundleLoaded(Bundle bundle)
        {
            // Reset gives every enum member a key, so this lookup succeeds for all three.
            return _bundles[bundle];
        }

        public bool HasLoadedBundles()
        {
            foreach (Bundle bundle in Enum.GetValues(typeof(Bundle)))
            {
                if (IsBundleLoaded(bundle))
                {
                    return true;
                }
            }
            return false;
        }

        public void CollectBattleSounds(IEnumerable<string> sounds)
        {
            // The set ignores repeats, so collecting the same name twice still loads its bundle
            // once.
            foreach (var sound in sounds)
            {
                _battleSounds.Add(sound);
            }
        }

        private void LoadBattleSounds(Action onLoaded)
        {
            foreach (var sound in _battleSounds)
            {
                var bundle = AudioSystem.Instance.GetAudioBundleName(sound);
                if (string.IsNullOrEmpty(bundle))
                {
                    // A sound with no bundle is logged and skipped rather than stopping the load.
                    Tracer.LogError("NO BUNDLE WITH SOUND " + sound, TagType.Battle);
                    continue;
                }

                _battleBundles.Add(bundle);
            }

            // This name is always added, so the set is never empty here and the completion
            // callback below can fire even with no collected sounds.
            _battleBundles.Add("AudioBattle/AudioInterface");

            foreach (var bundle in Enum.GetValues(typeof(Bundle)))
            {
                if (((Bundle)bundle) == Bundle.AudioBattle)
                {
                    continue;
                }

                // Drops any entry equal to the AudioCommon or AudioBase name, so the battle load
                // and unload never touch those groups' bundles.
                _battleBundles.RemoveWhere(b => b == bundle.ToString());
            }

            int countLoaded = 0;
            int needToLoad = _battleBundles.Count;
            foreach (var bundle in _battleBundles)
            {
                // Each completion bumps the shared counter; with 3 bundles, onLoaded runs when the
                // third callback arrives.
                AudioSystem.Instance.LoadBundle(bundle, list => {
                    countLoaded++;
                    if (countLoaded >= needToLoad)
                    {
                        onLoaded();
                    }
                });
            }
        }

        private void UnloadBattleSounds()
        {
            foreach (var bundle in _battleBundles)
            {
                AudioSystem.Instance.UnloadBundle(bundle);
            }
            // Both sets are emptied, so sounds must be collected again before the next battle
            // load.
            _battleBundles.Clear();
            _battleSounds.Clear();
        }
    }
}
