/*
 * A backdrop behind a dialog view, fitted to the device safe area in Init. A click closes a
 * GuiController dialog unless it is modal, and passes any other view to the GUI manager to close.
 */
using Evtedor.Services.ViewServices;
using UnityEngine;
using Evtedor.Common;

namespace Evtedor.Gui
{
	[Resource("Gui/Modal")]
	public class Modal : View<ViewModelBase>
	{
		IGuiManager _guiManager;
		IGuiView _dialogView;

		public void Init(IGuiManager guiManager, IGuiView dialogView)
		{
			_guiManager = guiManager;
			_dialogView = dialogView;

			DeviceSafeAreaProvider.ResizeRectBySafeArea(GetComponent<RectTransform>());
		}

		public void OnClicked()
		{
			var popup = _dialogView as GuiController;

			if (popup != null)
			{
				if (!popup.IsModal)
				{
					popup.Close();
				}
			}
			else
			{
				_guiManager.Close(_dialogView);
			}
		}
	}
}
