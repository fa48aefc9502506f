using UnityEngine;

namespace Elravan.Resources.Common
{
	/// <summary>
	/// Data on the prefab of a previewable object: its size in map cells.
	/// </summary>
	public class PreviewData : MonoBehaviour
	{
		[SerializeField] protected int _size = 1;
	}
}
