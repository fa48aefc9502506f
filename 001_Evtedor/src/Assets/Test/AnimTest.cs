/*
 * Plays every clip on the object's Animation component in an endless cycle, with a pause between
 * clips. Start collects the clip names and plays the first one. Update notices that playback has
 * stopped on the clip last started, advances the index with wrap-around to 0, and starts a
 * coroutine that waits _animChangePause seconds before cross-fading into the next clip.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Test
{

	public class AnimTest : MonoBehaviour
	{
		int _curAnimNum = 0;
		int _animCount = 0;
		List<string> _animNames;

		[SerializeField] float _crossFadeLength = 0.3f;
		[SerializeField] float _animChangePause = 1;
		int _lastAnimPlayed = -1;

		void Start()
		{
			_animNames = new List<string>();
			foreach(AnimationState state in GetComponent<Animation>())
			{
				_animNames.Add(state.name);
			}
			_animCount = _animNames.Count;

			Debug.Log("Clip count : " + _animCount);

			PlayCurAnim();
		}

		// Update is called once per frame
		void Update()
		{

			// PlayCurAnim sets _lastAnimPlayed only after the pause, so during the wait the
			// indices differ and Update does not advance the index again or start a second
			// coroutine.
			if (!GetComponent<Animation>().isPlaying && _lastAnimPlayed == _curAnimNum)
			{
				_curAnimNum++;
				if (_curAnimNum >= _animCount)
					_curAnimNum = 0;



				StartCoroutine(PlayCurAnimAfterPause(_animChangePause));
			}
		}

		IEnumerator PlayCurAnimAfterPause(float pause)
		{
			yield return new WaitForSeconds(pause);
			PlayCurAnim();
		}

		private void PlayCurAnim()
		{
			Debug.Log("PlayCurAnim : " + _curAnimNum);
			// Clips play once, so isPlaying turns false when the current one ends.
			GetComponent<Animation>()[_animNames[_curAnimNum]].wrapMode = WrapMode.Once;

			GetComponent<Animation>().CrossFade(_animNames[_curAnimNum], _crossFadeLength);

			_lastAnimPlayed = _curAnimNum;
		}

	}

}
