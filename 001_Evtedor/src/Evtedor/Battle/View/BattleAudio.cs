/*
 * Plays a configured sound and plays it again through a Timer set to the length of a configured
 * animation clip, tracking whether it is playing and whether it is muted. Start, Stop and Dispose
 * all go through the same stop path, and GetSoundsList reports the configured sound name.
 */
using System;
using System.Collections.Generic;
using Elravan.Audio;
using Elravan.Common;
using Elravan.Resources;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Evtedor.Battle.View
{
	[Serializable]
	public class BattleAudio : IDisposable
	{
		[SerializeField]
		private string _loopedSelectedSound;
		[SerializeField]
		private Animation _animationLoopedSelectedSound;

        private bool _isSoundLoopedPlaying;
        private bool _isSoundLoopedSelectedPlaying;

		private bool _isSoundLoopedSelectedMuted;
		
		private Timer _selectedSoundLoopTimer;

	    public void StartLoopedSelectedSound(bool mute)
	    {
		    // Any running loop is stopped first, so a second call restarts it with the new mute
		    // value instead of adding another timer.
		    StopLoopedSelectedSound();
			if (!string.IsNullOrEmpty(_loopedSelectedSound) && _animationLoopedSelectedSound != null && !_isSoundLoopedSelectedPlaying)
		    {

				_isSoundLoopedSelectedPlaying = true;
			    _isSoundLoopedSelectedMuted = mute;
			    AudioSystem.Instance.PlaySound(_loopedSelectedSound, AudioTags.Sound, 
				    false, _isSoundLoopedSelectedMuted, AudioPriority.Default, false);
				// The timer callback reads the mute field each time it runs, so
				// SetMuteLoopedSelectedSound also affects later replays.
				_selectedSoundLoopTimer = Timer.Create(_animationLoopedSelectedSound.clip.length, () =>
				{
					AudioSystem.Instance.PlaySound(_loopedSelectedSound, AudioTags.Sound, 
						false, _isSoundLoopedSelectedMuted, AudioPriority.Default, false);
				}, true);
		    }
	    }

	    public void StopLoopedSelectedSound()
	    {
			if (!string.IsNullOrEmpty(_loopedSelectedSound) && _isSoundLoopedSelectedPlaying && AudioSystem.Instance != null)
		    {
			    Timer.DestroyTimer(ref _selectedSoundLoopTimer);
			    // Stops every sound playing under this name, not only the one this object started.
			    AudioSystem.Instance.StopSoundsWithName(_loopedSelectedSound);
			    _isSoundLoopedSelectedPlaying = false;
		    }
	    }

		public void SetMuteLoopedSelectedSound(bool mute)
		{
			if (!string.IsNullOrEmpty(_loopedSelectedSound) && _isSoundLoopedSelectedPlaying)
			{
				AudioSystem.Instance.MuteSound(_loopedSelectedSound, mute);
				_isSoundLoopedSelectedMuted = mute;
			}
		}

		public void Dispose()
		{
			if (AudioSystem.Instance == null) return;
			StopLoopedSelectedSound();
		}

		public HashSet<string> GetSoundsList()
		{
			var soundsList = new HashSet<string>();
			if (!string.IsNullOrEmpty(_loopedSelectedSound)) soundsList.Add(_loopedSelectedSound);
			return soundsList;
		}
	}
}
