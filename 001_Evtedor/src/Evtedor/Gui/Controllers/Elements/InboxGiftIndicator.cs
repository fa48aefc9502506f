/*
 * Shows an optional countdown on an inbox gift. Init gives the countdown its time source,
 * HideTimer hides it, and SetEndTime shows it again with a new end time.
 */
using Elravan.Common;
using Evtedor.Gui;
using UnityEngine;

namespace Evtedor.Gui.Controllers.Elements
{
    public class InboxGiftIndicator : MonoBehaviour
    {
        [SerializeField] private CountdownLabel _progressBar;
        
        public void Init(TimeProvider timeProvider)
        {
           _progressBar.Init(timeProvider);
        }

    	public void HideTimer()
    	{
    		_progressBar.gameObject.SetActive(false);
    	}

        public void SetEndTime(long endTime)
        {
	        _progressBar.gameObject.SetActive(true);
            _progressBar.SetEndTime(endTime);
        }
    }
}
