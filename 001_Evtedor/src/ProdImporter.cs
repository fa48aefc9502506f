using JsonFx.Json;
using Elravan.Model;
using Elravan.Evtedor.Maps;
using UnityEngine;
using Test.StateTools;
using haxe.root;
using haxe.lang;

/// <summary>
/// Empty MonoBehaviour for importing state.
/// </summary>
public class ProdImporter : MonoBehaviour {

}
