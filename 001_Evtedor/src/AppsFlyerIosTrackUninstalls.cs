/*
 * Unity MonoBehaviour component; its Start and Update callbacks have empty bodies.
 */
using UnityEngine;

public class AppsFlyerIosTrackUninstalls : MonoBehaviour
{
    private bool _tokenSent;

	void Start () 
    {
	}
	
	void Update () 
    {
	}
}
