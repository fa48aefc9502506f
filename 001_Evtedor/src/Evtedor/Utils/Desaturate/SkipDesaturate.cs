/*
 * Empty MonoBehaviour with no members; attaching it to a GameObject only marks that object.
 */
using UnityEngine;

namespace Evtedor.Utils.Desaturate
{
	class SkipDesaturate : MonoBehaviour
	{
	}
}
