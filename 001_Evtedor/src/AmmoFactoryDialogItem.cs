/*
 * A single row in the ammo factory speed-up list. Init shows the value of the first price entry,
 * shows a formatted value and stores an index. The click handler passes that index to
 * ButtonClicked subscribers, and OnDestroy drops every subscriber.
 */
using System;
using System.Linq;
using Evtedor.Models;
using Evtedor.Utils;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// ReSharper disable once CheckNamespace
public class AmmoFactoryDialogItem : MonoBehaviour
{
	#region Unity Editor Fields

	[SerializeField] private Text _valueText;
	[SerializeField] private Text _priceText;

	#endregion

	private int _index;

	#region Event Handlers

	public event Action<int> ButtonClicked;

	#endregion

	#region Component methods

	public void Init(PlayerResources price, float value, int index)
	{
		_priceText.text = price.FirstOrDefault().Value.ToString();
		// The float is cast to long, which truncates toward zero, so 12.9 shows as 12.
		_valueText.text = Formatter.SplitNumber((long) value);
		_index = index;
	}

	public void OnSpeedUpButtonClick()
	{
		if (ButtonClicked != null)
		{
			ButtonClicked(_index);
		}
	}

	public void OnDestroy()
	{
		ButtonClicked = null;
	}
	#endregion
}
