/*
 * Dialog loaded from Gui/TestAdOfferWallDialog whose buttons raise offer events with fixed amounts
 * of 5 or 10, or close it.
 */
using System;
using Evtedor;
using Evtedor.Gui;
using UnityEngine;

[Resource("Gui/TestAdOfferWallDialog")]
public class TestAdOfferWallDialog: GuiController
{
	/// <summary>
	/// Every event starts with an empty handler, so raising it with no subscribers does not throw.
	/// </summary>
	public event Action OnAdCloseEvent = () =>{};
	public event Action<int> OnOfferCompleteNowEvent =  a => {};
	public event Action<int, int> OnOfferCompleteWaitEvent = (a, b) => {};
	public event Action OnOfferCompleteOther1Event = () =>{};
	public event Action OnOfferCompleteOther2Event = () =>{};
	
	public void OnOfferCompleteNow5()
	{
		OnOfferCompleteNowEvent(5);
	}
	public void OnOfferCompleteNow10()
	{
		OnOfferCompleteNowEvent(10);
	}
	public void OnOfferCompleteWait5()
	{
		OnOfferCompleteWaitEvent(5, 5);
	}
	public void OnOfferCompleteWait10()
	{
		OnOfferCompleteWaitEvent(10, 10);
	}
	public void OnOfferCompleteOther1()
	{
		OnOfferCompleteOther1Event();
	}
	public void OnOfferCompleteOther2()
	{
		OnOfferCompleteOther2Event();
	}
	
	/// <summary>
	/// Unlike TestAdDialog, this raises the close event before Close is called.
	/// </summary>
	public void OnAdClose()
	{
		OnAdCloseEvent();
		this.Close();
	}
}
