/*
 * Declares CheatItem in the Evtedor namespace as a class with no members.
 */
using UnityEngine;

using Test;
using Test.StateTools;

using Elravan.ScriptableObjectUtility;

namespace Evtedor
{
    public class CheatItem
    {
    }
}
