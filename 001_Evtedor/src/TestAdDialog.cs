/*
 * Dialog loaded from Gui/TestAdDialog; each handler closes it, then raises either the close event
 * or the ad-watched event with true.
 */
using System;
using Evtedor;
using Evtedor.Gui;
using UnityEngine;

[Resource("Gui/TestAdDialog")]
public class TestAdDialog : GuiController
{
	public event Action OnCloseEvent = () => {};
	public event Action<bool> OnAdWatchedEvent = a => {};

	public void onAdClose()
	{
		Close();
		OnCloseEvent();
	}

	public void onAdWached()
	{
		Close();
		OnAdWatchedEvent(true);
	}
}
