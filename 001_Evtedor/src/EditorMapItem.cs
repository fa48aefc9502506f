/*
 * Empty marker component; SelectionBase makes the Unity scene view select this object when one of
 * its children is clicked.
 */
using UnityEngine;
using Evtedor.SharedLogic;

	[SelectionBaseAttribute]
	public class EditorMapItem : MonoBehaviour
	{
	}
