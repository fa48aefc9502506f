/*
 * Drives a jackpot effect object through two stored callbacks. Show stores them and activates the
 * object, ShowStar runs the star callback, and OnEffectEnd runs the stop callback and then
 * deactivates the object.
 */
using System;
using UnityEngine;

public class LotteryWheelJackpotEffect : MonoBehaviour
{
	private Action _effectStopCalback;
	private Action _showStarCalback;

	public void Show(Action effectStopCalback, Action showStarCalback)
	{
		_effectStopCalback = effectStopCalback;
		_showStarCalback = showStarCalback;
		gameObject.SetActive(true);
	}

	public void ShowStar()
	{
		if (_showStarCalback != null)
		{
			_showStarCalback();
		}
	}

	public void OnEffectEnd()
	{
		if (_effectStopCalback != null)
		{
			_effectStopCalback();
		}
		gameObject.SetActive(false);
	}
}
