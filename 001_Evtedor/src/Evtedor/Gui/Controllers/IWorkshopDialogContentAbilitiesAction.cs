/*
 * Workshop abilities action that Init wires to shared logic, the GUI manager and the data center;
 * Hide hides it and Dispose releases it.
 */
using Evtedor.SharedLogic;
using Evtedor.Gui;
using Evtedor.Models;
using System;
using Evtedor.Services.ViewServices;
using Evtedor.Services.ModelServices;

namespace Evtedor.Gui.Controllers
{
    public interface IWorkshopDialogContentAbilitiesAction : IDisposable
    {
        void Init(ISharedLogic logic, IGuiManager guiManager, IDataCenter dataCenter);
        void Hide();
    }
}
