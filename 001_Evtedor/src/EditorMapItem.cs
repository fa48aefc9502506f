using UnityEngine;
using Evtedor.SharedLogic.NativeSharedLogic;

	/// <summary>
	/// Clicking a child in the Scene view selects this object.
	/// </summary>
	[SelectionBaseAttribute]
	public class EditorMapItem : MonoBehaviour
	{
	}
