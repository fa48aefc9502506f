/*
 * A component holding a public, inspector-serialized list of strings named currentChainEvents.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChainEventManager : MonoBehaviour {

	public List<string> currentChainEvents;
}
