/*
 * Serializable pair of a GoType and a Transform, stored together by Unity.
 */
using UnityEngine;

namespace Evtedor
{
	[System.Serializable]
	public class GoParentType
	{
		public GoType Type;
		public Transform Parent;
	}
}
