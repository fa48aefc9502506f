/*
 * Base MonoBehaviour for battle visual effects, giving no-op hooks and the sound and camera-shake
 * handling shared by subclasses. Subclasses read the data passed to SetMapItems, SetUnits and
 * SetLocation inside Init, so those calls come first. StartEffect and StopEffect play the sounds
 * configured for the Start and Stop types from the inspector array. IsComplete defaults to true so
 * effects without their own completion state finish at once.
 */
using System;
using System.Collections.Generic;
using haxe.root;
using evtedor.battle;
using evtedor.battle.actions;
using Evtedor.Battle.View;
using Evtedor.Common;
using Evtedor.Fx;
using UnityEngine;

namespace Evtedor.Battle.Fx
{
	public class BattleEffect : MonoBehaviour
	{
		[SerializeField] 
		protected SoundItem[] _sounds;
		public bool _useDir;
		/// <summary>
		/// When set, StartEffect begins a shake on the CameraShake component of the active camera.
		/// </summary>
		public bool _cameraShake;
		
		protected enum SoundType
		{
			Start,
			/// <summary>
			/// Not played by this base; BattleFlareEffect plays it from OnEffectStarted.
			/// </summary>
			StartAfferDelay,
			Stop
		}

		[Serializable]
		protected class SoundItem
		{
			public SoundType Name;
			public string Value;
		}

		public int Id { get; set; }

		public virtual void Init(State state, haxe.root.Array args, evtedor.battle.actions.Action def)
		{
		}

		public virtual void SetMapItems(Dictionary<int, MapItem> mapItems)
		{
		}

		public virtual void SetUnits(Dictionary<int, UnitView> units)
		{
		}

		public virtual void SetLocation(string locationId)
		{
		}

		public virtual void StartEffect()
		{
			if (_cameraShake)
			{
				CameraManager.Instance.ActiveCamera.GetComponent<CameraShake>().BeginShake();   
			}
			PlaySound(SoundType.Start);
		}

		public virtual void StopEffect()
		{
			PlaySound(SoundType.Stop);
		}

		public virtual void ResetEffect() { }

		public virtual bool IsComplete
		{
			get { return true; }
		}

		/// <summary>
		/// Returns the first entry of the given type, or null if none matches. Unlike
		/// GetSoundsList, it does not guard against a null _sounds.
		/// </summary>
		protected string GetSound(SoundType name)
		{
			for (var i = 0; i < _sounds.Length; i++)
			{
				var soundItem = _sounds[i];
				if (soundItem.Name == name)
				{
					return soundItem.Value;
				}
			}

			return null;
		}

		protected void PlaySound(SoundType name)
		{
			var sound = GetSound(name);
			if(sound != null)
			{
				Elravan.Audio.AudioSystem.Instance.PlaySound(sound, Elravan.Audio.AudioTags.Sound);
			}
		}

		/// <summary>
		/// Returns the distinct non-empty sound names. A null _sounds yields an empty set.
		/// </summary>
		public HashSet<string> GetSoundsList()
		{
			HashSet<string> hs = new HashSet<string>(); ;
			if (_sounds != null)
			{
				foreach (SoundItem soundItem in _sounds)
				{
					if (!string.IsNullOrEmpty(soundItem.Value))
					{
						hs.Add(soundItem.Value);
					}
				}
			}
			return hs;
		}
	}
}
