using JsonFx.Json;
using UnityEngine;
using Test.StateTools;
using haxe.root;
using haxe.lang;

/// <summary>
/// Empty MonoBehaviour for importing state.
/// </summary>
public class ProdImporter : MonoBehaviour {

}
