/*
 * Draws a row of star animations for a fusion value. Init spawns that value's star prefab the
 * listed number of times. SetStarsFill sets the look before filling, and AnimateStarFill then
 * fills the stars from last to first. The coroutine handle is kept, so a new animation stops the
 * running one, or waits for OnEnable while the object is inactive.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers.Elements
{
	public class AnimatedHeroStar : MonoBehaviour
	{
		[SerializeField]
		private Animator _animator;
		
		/// <summary>
		/// The last state chosen by SetFilled; Update plays it again every frame.
		/// </summary>
		private string _stateName = "EmptyStar";

		public void SetFilled(bool filled, bool animate, bool usePrevStarAsEmpty = false)
		{
			if (filled)
			{
				_stateName = animate ? "AnimatedFilledStar" : "FilledStar";
			}
			else
			{
				// usePrevStarAsEmpty only matters for an unfilled star; a filled star ignores it.
				_stateName = usePrevStarAsEmpty ? "PrevStar" : "EmptyStar";
			}
			_animator.Play(_stateName);
		}
		
		void Update()
		{
			_animator.Play(_stateName);
		}
	}

	public class AnimatedHeroStars : HeroStarsBase
	{
		[SerializeField]
		private AnimatedHeroStar[] _stars;
		[SerializeField]
		private StarsData[] _starPrefabs;
		
		private IEnumerator _currentStarCoroutine;
		private bool _startCoroutineOnEnable;
		private int _fusionValue;

		[Serializable]
		public class StarsData
		{
			public GameObject StarPrefab;
			public int StarCount;
			public bool UsePrevStarAsEmpty;
		}

		public override void Init(int value, TextAnchor alignment = TextAnchor.MiddleCenter, Vector2? starImageSize = null)
		{
			_fusionValue = value;
			int len = 0;
			// value indexes _starPrefabs directly, so it must lie within that array.
			int starCount = _starPrefabs[_fusionValue].StarCount;
			if (_stars != null)
			{
				len = _stars.Length;
				for (int i = 0; i < len; ++i)
				{
					Destroy(_stars[i].gameObject);
				}
				// The loop below overwrites every slot of the resized array, so no destroyed star
				// is kept.
				Array.Resize(ref _stars, starCount);
			}
			else
			{
				_stars = new AnimatedHeroStar[starCount];
			}
			for (int i = 0; i < starCount; ++i)
			{
				AnimatedHeroStar star = _stars[i] = _starPrefabs[_fusionValue].StarPrefab.InstantiateInParent<AnimatedHeroStar>(transform);
				if (starImageSize.HasValue)
				{
					LayoutElement le = star.gameObject.GetComponent<LayoutElement>();
					if (le != null)
					{
						le.minWidth = le.preferredWidth = starImageSize.Value.x;
						le.minHeight = le.preferredHeight = starImageSize.Value.y;
					}
				}
				star.SetFilled(true, false);
			}
		}

		public override void Clear()
		{
			if (_stars != null)
			{
				foreach (var star in _stars)
				{
					Destroy(star.gameObject);
				}
			}
			_stars = null;
		}

		public void SetStarsFill()
		{
			bool usePrevStarAsEmpty = _starPrefabs[_fusionValue].UsePrevStarAsEmpty;
			for (int i = _stars.Length - 1; i >= 0; --i)
			{
				// Example with three stars and no prev-star flag: stars 2 and 1 are filled and
				// star 0 is empty. With the flag, all three show the prev-star state.
				bool status = usePrevStarAsEmpty ? false : i > 0;
				_stars[i].SetFilled(status, false, usePrevStarAsEmpty);
			}
		}

		public void AnimateStarFill()
		{
			if (_currentStarCoroutine != null)
			{
				StopCoroutine(_currentStarCoroutine);
			}
			// While inactive, the new enumerator is stored and OnEnable starts it, because a
			// coroutine cannot start on an inactive object.
			_currentStarCoroutine = StarFillAnimationCoroutine();
			if (gameObject.activeInHierarchy)
			{
				StartCoroutine(_currentStarCoroutine);
			}
			else
			{
				_startCoroutineOnEnable = true;
			}
		}

		private void OnEnable()
		{
			if (_startCoroutineOnEnable)
			{
				StartCoroutine(_currentStarCoroutine);
				_startCoroutineOnEnable = false;
			}
		}

		private IEnumerator StarFillAnimationCoroutine()
		{
			yield return new WaitForSeconds(1);

			bool usePrevStarAsEmpty = _starPrefabs[_fusionValue].UsePrevStarAsEmpty;
			for (int i = _stars.Length - 1; i >= 0; --i)
			{
				// With three stars the fills happen at 1.0, 1.2 and 1.4 seconds. Only star 0
				// animates, unless the prev-star flag makes every star animate.
				bool animate = usePrevStarAsEmpty ? true : i == 0;
				_stars[i].SetFilled(true, animate, usePrevStarAsEmpty);
				yield return new WaitForSeconds(0.2f);
			}
		}
	}
}
