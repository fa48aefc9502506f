using UnityEngine;

namespace Elravan.Native.Dialogs
{
	public static class NativeDialogManagerFactory
	{
		public static INativeDialogManager Create()
		{

#if UNITY_EDITOR
			GameObject go = new GameObject("DummyDialogManager");
			return go.AddComponent<UnityDialogManager>();
#elif UNITY_ANDROID
			GameObject go = new GameObject("AndroidDialogManager");
			return go.AddComponent<AndroidDialogManager>();
#endif

			return null;
		}

		class AndroidDialogManager : MonoBehaviour, INativeDialogManager
		{
			AndroidJavaObject _dialogs;
			System.Action _okCallback;
			System.Action<bool> _yesNoCallback;
			System.Action<RateUsResult> _rateUsCallback;

			void Awake()
			{
				_dialogs = new AndroidJavaObject("com.elravan.dialogs.DialogManager", gameObject.name);
			}


			public void ShowOk(string title, string message, string buttonCaption, System.Action callback)
			{
				_okCallback = callback;
				_dialogs.Call("ShowOk", title, message, buttonCaption);
			}

			public void ShowYesNo(string title, string message, string yesCaption, string noCaption, System.Action<bool> callback)
			{
				_yesNoCallback = callback;
				_dialogs.Call("ShowYesNo", title, message, yesCaption, noCaption);
			}

			public void ShowRateUs(string title, string message, string nowCaption, string laterCaption, string neverCaption, System.Action<RateUsResult> callback)
			{
				_rateUsCallback = callback;
				_dialogs.Call("ShowRateUs", title, message, nowCaption, laterCaption, neverCaption);
			}

			public void Dispose()
			{
				_okCallback = null;
				_yesNoCallback = null;
				_rateUsCallback = null;

				_dialogs.Dispose();
				_dialogs = null;
			}

			void OnOkClicked()
			{
				System.Action callback = _okCallback;
				_okCallback = null;
				if (callback != null)
					callback();
			}

			void OnYesNoClicked(string result)
			{
				bool boolResult;
				bool.TryParse(result, out boolResult);

				if (_yesNoCallback != null)
					_yesNoCallback(boolResult);
				_yesNoCallback = null;
			}

			void OnRateUsClicked(string result)
			{
				int intResult;
				int.TryParse(result, out intResult);

				if (_rateUsCallback != null)
					_rateUsCallback((RateUsResult)intResult);
				_rateUsCallback = null;
			}
		}

		class UnityDialogManager : MonoBehaviour, INativeDialogManager
		{
			public void ShowOk(string title, string message, string buttonCaption, System.Action callback)
			{
			}

			public void ShowYesNo(string title, string message, string yesCaption, string noCaption, System.Action<bool> callback)
			{
			}

			public void ShowRateUs(string title, string message, string nowCaption, string laterCaption, string neverCaption, System.Action<RateUsResult> callback)
			{
			}

			public void Dispose()
			{
			}
		}
	}
}
