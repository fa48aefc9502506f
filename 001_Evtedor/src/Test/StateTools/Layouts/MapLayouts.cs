/*
 * Declares the MapLayouts component in Test.StateTools.Layouts; the class defines no fields or
 * methods of its own.
 */
using UnityEngine;

using Elravan.Common;
using Elravan;

using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.Views;
using Evtedor.Views.Common;

using Test;
using Test.StateTools;

using JsonFx.Json;

namespace Test.StateTools.Layouts
{
    public class MapLayouts : MonoBehaviour
    {

    }
}
