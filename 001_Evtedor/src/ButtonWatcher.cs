/*
 * Unity component exposing a public list of strings; Start is empty.
 */
using UnityEngine;
using Elravan.Evtedor;
using System.Collections.Generic;
using Elravan.Auth;
using Elravan.Social;

public class ButtonWatcher : MonoBehaviour {
	public List<string> watchFor;

	void Start () {
	}

}
