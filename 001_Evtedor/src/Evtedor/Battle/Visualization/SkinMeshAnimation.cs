/*
 * Plays Unity legacy Animation clips on a skinned mesh, chosen by AnimationType from a list set up
 * in the inspector, and starts each entry's sound with it. Awake groups the entries by type into
 * queues, inserting each later entry at a random position. Each PlayAnimation call takes the front
 * entry of a queue and moves it to the back, so the variants play in turn. SetPreviewMode can drop
 * entries from these queues, and speeds set per type apply to later plays.
 */
using UnityEngine;
using Elravan.Log;
using System;
using System.Collections.Generic;

namespace Evtedor.Battle.Visualization
{
    /// <summary>
    /// One inspector entry. Several entries may share an AnimationType; each one becomes a variant
    /// in that type's queue.
    /// </summary>
    [Serializable]
    public class SkinMeshAnimation
    {
        public AnimationType AnimationType;
        public string ClipName = string.Empty;

        public bool LoopSound;
        public string Sound = string.Empty;
        public bool BlockInPreview;

        [SerializeField, HideInInspector]
        private bool _foldout;
    }

    public class SkinMeshAnimator : AnimatorBase
    {
        [SerializeField]
        private Animation _animation;
        [SerializeField]
        private float _crossFadeLength = 0.3f;

        /// <summary>
        /// Entries as authored. Awake reads this list to build the queues, and GetSoundsList still
        /// reads it after SetPreviewMode has trimmed the queues.
        /// </summary>
        [SerializeField]
        private List<SkinMeshAnimation> _animationSetup = new List<SkinMeshAnimation>();
        /// <summary>
        /// Front of each list is the next variant to play; GetSkinMeshAnimation rotates it.
        /// </summary>
        Dictionary<AnimationType, List<SkinMeshAnimation>> _animations = new Dictionary<AnimationType, List<SkinMeshAnimation>>();
        /// <summary>
        /// Types with no entry here play at speed 1 (see GetAnimationSpeed).
        /// </summary>
        private Dictionary<AnimationType, float> _animSpeed = new Dictionary<AnimationType, float>();

        private void Awake()
        {
            foreach(var animation in _animationSetup)
            {
                // A missing clip is only logged and the entry is still queued. When it is picked,
                // no crossfade happens but its sound still plays.
                if (!string.IsNullOrEmpty(animation.ClipName) && _animation.GetClip(animation.ClipName) == null)
                {
                    Tracer.LogError($"Animation {_animation} does not contain clip: {animation.ClipName}", TagType.Animations);
                }
                if (!_animations.ContainsKey(animation.AnimationType))
                {
                    _animations.Add(animation.AnimationType, new List<SkinMeshAnimation> { animation });
                }
                else
                {
                    // The integer Range excludes its maximum, so with 2 queued entries the index
                    // is 0, 1 or 2, and the new entry can also land at the end.
                    var index = UnityEngine.Random.Range(0, _animations[animation.AnimationType].Count + 1);
                    _animations[animation.AnimationType].Insert(index, animation);
                }
                
            }
        }

        void OnDestroy()
        {
            if (_animation != null)
            {
                _animation.Stop();
            }

            StopLoopedSound();
        }

        public override GameObject RendererGameObject
        {
            get { return _animation.gameObject; }
        }

        public override bool IsPlaying
        {
            get { return _animation.isPlaying; }
        }


        public override void SwitchToLow(bool low)
        {
        }

        public override void SetPreviewMode()
        {
            // Removes the entries from the queues in place, and nothing restores them. A type
            // whose entries are all removed keeps an empty list, so HasAnimation still returns
            // true while PlayAnimation returns null without calling onPlayed.
            foreach (var templist in _animations.Values)
            {
                for (int i = 0; i < templist.Count; i++)
                {
                    if(templist[i].BlockInPreview)
                    {
                        templist.RemoveAt(i);
                        // Steps back so the entry that shifted into slot i is checked too.
                        i--;
                    }
                }
            }
        }

        /// <summary>
        /// Round robin: with [A, B, C] this returns A and leaves [B, C, A]. An empty list yields
        /// null. Callers check ContainsKey first because the indexer throws on an unknown type.
        /// </summary>
        SkinMeshAnimation GetSkinMeshAnimation(AnimationType animationType)
        {
            List<SkinMeshAnimation> skinMeshAnimations = _animations[animationType];
            if (skinMeshAnimations.Count > 0)
            {
                var animation = skinMeshAnimations[0];
                skinMeshAnimations.RemoveAt(0);
                skinMeshAnimations.Add(animation);
                _animations[animationType] = skinMeshAnimations;
                return animation;
            }
            return null;
        }

        public override bool HasAnimation(AnimationType animationType)
        {
            return _animations.ContainsKey(animationType);
        }

        public override void SetAnimationSpeed(AnimationType animationType, float speed)
        {

            _animSpeed[animationType] = speed;
        }

        float GetAnimationSpeed(AnimationType animationType)
        {
            float speed;
            if (!_animSpeed.TryGetValue(animationType, out speed))
            {
                speed = 1.0f;
            }
            return speed;
        }

        public override string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed = null, bool muteSound = false)
        {
            return PlayAnimation(animationType, onPlayed, false, muteSound);
        }

        public string PlayAnimation(AnimationType animationType, Action<AnimationType> onPlayed, bool useRandom, bool muteSound)
        {
            string clipName = null;
            if (_animations.ContainsKey(animationType))
            {
                var anim = GetSkinMeshAnimation(animationType);
                if (anim != null)
                {
                    clipName = anim.ClipName;
                    if (_animation == null)
                    {
                        Tracer.LogError("Animation is null for object : " + name + "\n" + Environment.StackTrace, TagType.Animations);
                        return string.Empty;
                    }
                    AnimationClip clip = _animation.GetClip(clipName);
                    if (clip != null)
                    {
                        _animation.CrossFade(clipName, _crossFadeLength);

                        // When useRandom is true, a 2 s clip starts somewhere between 0 and 2 s.
                        // Otherwise it starts from the beginning.
                        _animation[clipName].time = useRandom ? _animation[clipName].length * UnityEngine.Random.Range(0.0f, 1.0f) : 0.0f;
                        _animation[clipName].speed = GetAnimationSpeed(animationType);
                        // The clip's own wrap mode applies unless a callback is given. In that
                        // case the mode becomes Once, so the clip ends when the callback fires.
                        _animation.wrapMode = clip.wrapMode;
                        if (onPlayed != null)
                        {
                            _animation.wrapMode = WrapMode.Once;
                            // Delay is length divided by speed, so a 2 s clip at speed 0.5 reports
                            // after 4 s.
                            StartCoroutine(CallAfterDelay(() => { onPlayed(animationType); }, _animation[clipName].length / _animation[clipName].speed));
                        }
                    }
                    // Runs whether or not the clip was found.
                    PlaySound(anim.Sound, anim.LoopSound, muteSound);
                }
            }
            else
            {
                // A FirePrepare with no entries of its own shows the first frame of the next Fire
                // variant. That Fire variant is sampled at time 0 and then disabled, so the mesh
                // holds that pose. This also moves the Fire queue on by one.
                if (animationType.Equals(AnimationType.FirePrepare) && _animations.ContainsKey(AnimationType.Fire) && _animations[AnimationType.Fire].Count > 0)
                {
                    var anim = GetSkinMeshAnimation(AnimationType.Fire);
                    clipName = anim.ClipName;
                    _animation.Play(clipName);
                    _animation[clipName].speed = GetAnimationSpeed(animationType);
                    _animation[clipName].time = 0.0f;
                    _animation[clipName].enabled = true;
                    _animation.Sample();
                    _animation[clipName].enabled = false;

                    PlaySound(anim.Sound, anim.LoopSound, muteSound);
                }

                // Any other type with no entries invokes onPlayed at once, so callers waiting on
                // it are not left hanging.
                if (onPlayed != null)
                {
                    onPlayed(animationType);
                }
            }
            return clipName;
        }

        public override void StopAnimation()
        {
            _animation.Stop();

            StopLoopedSound();
        }
        
        IEnumerator<YieldInstruction> CallAfterDelay(Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action();
        }

        /// <summary>
        /// Duplicate and empty sound names are dropped.
        /// </summary>
        public override HashSet<string> GetSoundsList()
        {
            HashSet<string> sounds = new HashSet<string>();
            foreach (var animaton in _animationSetup)
            {
                if(!string.IsNullOrEmpty(animaton.Sound))
                    sounds.Add(animaton.Sound);
            }
            return sounds;
        }
    }
}
