/*
 * Plays one looping music track at a time and lets a short jingle interrupt it. Music goes through
 * AudioSystem under the Music tag. A jingle fades out the current music and plays as a
 * Sound-tagged clip. When it finishes, it clears the jingle flag and restarts the last requested
 * music, including any request made while the jingle played.
 */
namespace Elravan.Audio
{
    public class MusicSystem
    {
        private static volatile MusicSystem _instance;
        private string _currentMusicName;
        private bool _jinglePlaying;

        static MusicSystem()
        {
            _instance = new MusicSystem();
        }

        public MusicSystem()
        {
        }

        public static MusicSystem Instance
        {
            get { return _instance; }
        }

        public void PlayMusic(AudioLibrary name)
        {
            if (name != AudioLibrary.None)
            {
                PlayMusic(AudioSystem.Instance.GetAssetNameFromLibrary(name));
            }
        }

        public void PlayMusic(string name)
        {
            // Stored before the checks, so a request made during a jingle is remembered for
            // Resume, and a null name clears it.
            _currentMusicName = name;

            if (_jinglePlaying || name == null)
            {
                return;
            }

            // Asking for the track that is already playing leaves it running instead of restarting
            // it.
            if (!AudioSystem.Instance.IsSoundPlaying(name))
            {
                // Other Music-tagged sounds are stopped first so only one track plays.
                AudioSystem.Instance.StopSoundsByTags(AudioTags.Music);
                AudioSystem.Instance.LoadAndPlaySound(name, AudioTags.Music, true, false, AudioPriority.Music, true);
            }
        }

        public void Resume()
        {
            if (_currentMusicName != null)
            {
                PlayMusic(_currentMusicName);
            }
        }

        public void PlayJingle(AudioLibrary name)
        {
            if (name != AudioLibrary.None)
            {
                PlayJingle(AudioSystem.Instance.GetAssetNameFromLibrary(name));
            }
        }

        private void PlayJingle(string name)
        {
            _jinglePlaying = true;
            // The jingle starts only in the fade-out callback, so music and jingle do not overlap.
            AudioSystem.Instance.StopFirstSoundByTagsWithFadeout(AudioTags.Music, () =>
            {
                OnMusicStoppedWithFadeout(name);
            });
        }

        private void OnMusicStoppedWithFadeout(string assetName)
        {
            AudioSystem.Instance.LoadAndPlaySound(
                assetName,
                AudioTags.Sound,
                false,
                false,
                AudioPriority.Default,
                true,
                finishName =>
                {
                    // Cleared before Resume, since PlayMusic returns early while the flag is set.
                    _jinglePlaying = false;
                    Resume();
                });
        }
    }
}
