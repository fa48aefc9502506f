/*
 * Activates an effect object and keeps an optional callback, which OnEffectEnd runs, if set,
 * before deactivating the object.
 */
using System;
using UnityEngine;

public class LotteryWheelResetEffect : MonoBehaviour
{
	private Action _effectStopCalback;

	public void Show(Action effectStopCalback = null)
	{
		_effectStopCalback = effectStopCalback;
		gameObject.SetActive(true);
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
