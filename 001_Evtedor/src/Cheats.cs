/*
 * A component whose OnValidate runs in the editor when inspector values change, and then calls
 * AdsManager.Instance.Trig111 whenever an instance exists.
 */
using UnityEngine;

using Evtedor.Ads;

using Test.StateTools;
using Test;

public class Cheats : MonoBehaviour {


    public bool isAvailable = false;
    private void OnValidate () {
        if (AdsManager.Instance != null)
            AdsManager.Instance.Trig111 ();		
	}

	
}
