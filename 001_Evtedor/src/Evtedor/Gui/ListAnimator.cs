/*
 * Plays show animations on a list of items one after another, starting at the index the accessor
 * returns; items before that index are reset instead. Init supplies the items and the accessor,
 * and TryAnimate then prepares the items and, when allowed, runs the chain. The Fastest quality
 * level skips all of this.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Evtedor.Gui
{
	public class ListAnimator
	{
		const float _showElementAnimationPercent = 0.15f;

		public void Init(IEnumerable<IListAnimatedItem> elements, Func<int> currentIndexAccessor)
		{
			Clear();

			_elements.AddRange(elements);
			_currentIndexAccessor = currentIndexAccessor;
		}

		public void Clear()
		{
			_elements.Clear();
			_currentIndexAccessor = null;
		}

		public void TryAnimate(bool isDialogOpened)
		{
			PrepareToAnimation();

			if (isDialogOpened && _showElementsAnimation)
			{
				RunAnimation();
			}
			else
			{
				// The first TryAnimate call only sets this flag, so animation runs from the second
				// call on, and only while the dialog is open.
				_showElementsAnimation = true;
			}
		}

		void PrepareToAnimation()
		{
			if (QualitySettings.GetQualityLevel() == (int)QualityLevel.Fastest)
			{
				return;
			}

			if (_currentIndexAccessor == null)
			{
				return;
			}

			int currentIndex = _currentIndexAccessor();

			for (int i = 0; i < _elements.Count; i++)
			{
				_elements[i].StopAnimation();

				if (i < currentIndex)
				{
					_elements[i].ResetAnimationState();
				}
				else
				{
					_elements[i].PrepareToShowAnimation();
				}
			}

			_currentElementIndex = currentIndex;
		}

		void RunAnimation()
		{
			if (QualitySettings.GetQualityLevel() == (int)QualityLevel.Fastest)
			{
				return;
			}

			// The prepared start index is used once and then reset to -1, so a later run without
			// preparation starts from 0.
			if (_currentElementIndex != -1)
			{
				_currentElementAnimated = _currentElementIndex;
				_currentElementIndex = -1;
			}
			else
			{
				_currentElementAnimated = 0;
			}

			RunAnimationElement();
		}

		void RunAnimationElement()
		{
			if (_currentElementAnimated < _elements.Count)
			{
				// This method is passed to the item as its callback, so the next item starts when
				// the current one calls back.
				_elements[_currentElementAnimated].PlayShowAnimation(RunAnimationElement, _showElementAnimationPercent);
				_currentElementAnimated++;
			}
		}

		readonly List<IListAnimatedItem> _elements = new List<IListAnimatedItem>();
		Func<int> _currentIndexAccessor;
		int _currentElementIndex = -1;
		int _currentElementAnimated;
		bool _showElementsAnimation;
	}
}
