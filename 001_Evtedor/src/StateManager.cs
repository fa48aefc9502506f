/*
 * A component exposing one inspector flag, cleanupProdState, which defaults to true.
 */
using Elravan.Common;
using System.Runtime.CompilerServices;
using JsonFx.Json;
using UnityEngine;
using Elravan;
using Test.StateTools;

public class StateManager : MonoBehaviour
{

    public bool cleanupProdState = true;
}
