using System;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using UnityEngine;
using UnityEngine.UI;

namespace Evtedor.Gui.Controllers
{
	/// <summary>
	/// The options dialog's popup with the player's id; its get-user-id button toggles it.
	/// </summary>
	public class UserDataPopup : MonoBehaviour
	{
		[SerializeField]
		private Text _userIdText;

		public void Init(IDataCenter dataCenter, ISharedLogic logic, IGuiManager guiManager, Action closeDialog)
		{
			_userIdText.text = logic.Data.self.userId;
			Hide();
		}

		public void Toggle()
		{
			gameObject.SetActive(!gameObject.activeSelf);
		}

		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public void Dispose()
		{
			Hide();
		}
	}
}
