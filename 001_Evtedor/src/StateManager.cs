using Elravan.Common;
using System.Runtime.CompilerServices;
using JsonFx.Json;
using Elravan.Model;
using UnityEngine;
using Elravan;
using Elravan.Evtedor.Maps;
using Test.StateTools;

/// <summary>
/// cleanupProdState defaults to true.
/// </summary>
public class StateManager : MonoBehaviour
{

    public bool cleanupProdState = true;
}
