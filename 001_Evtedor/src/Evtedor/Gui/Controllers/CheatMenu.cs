/*
 * Declares the CheatMenu component, which has no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

using Test;
using Test.StateTools;

using Evtedor;

namespace Evtedor.Gui.Controllers
{
    public class CheatMenu : MonoBehaviour
    {
    }
}
