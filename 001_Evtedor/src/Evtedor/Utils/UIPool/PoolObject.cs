using System;
using UnityEngine;

namespace Evtedor.Utils.UIPool {

/// <summary>
/// Returns its own GameObject to the Pool stored in its field.
/// </summary>
public class PoolObject :MonoBehaviour {

	[NonSerialized]
	public Pool Pool;

	public void Unspawn() {
		Pool.Unspawn(gameObject);
	}
}
}
