using UnityEngine;

namespace Evtedor
{
	/// <summary>
	/// Unity component holding a serialized shader array set in the inspector.
	/// </summary>
	public class ShadersList : MonoBehaviour {

		[SerializeField]
		private Shader[] _list;
	}
}
