/*
 * A SpecialButton whose SetActive turns the ExtendedEventTrigger on the same object on or off, and
 * throws when that component is absent.
 */
using System;
using Evtedor.Input;

namespace Evtedor.Tutorial
{
	public class FakeSpecialButtonBubbleWrapper : SpecialButton
	{
		public void SetActive(bool val)
		{
			var trigger = GetComponent<ExtendedEventTrigger>();
			if(trigger == null)
			{
				throw new NullReferenceException("FakeSpecialButtonBubbleWrapper ::  have no EventTrigge to set active to " + val);
			}
			trigger.enabled = val;
		}
	}
}
