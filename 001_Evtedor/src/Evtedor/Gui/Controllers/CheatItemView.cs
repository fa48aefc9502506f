/*
 * Declares the CheatItemView component, which has no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

using Evtedor;

using Evtedor.Gui.Controllers;

namespace Evtedor.Gui.Controllers
{
    public class CheatItemView : MonoBehaviour
    {
    }
}
