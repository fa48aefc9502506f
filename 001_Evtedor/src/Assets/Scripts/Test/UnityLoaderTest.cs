/*
 * Test screen that downloads one URL through a chosen web-request backend and shows its progress.
 * Each button passes a factory type name to Test, which initializes WebRequestFactory with it,
 * creates a request and hands it to a RawLoader that logs completion or an error; OnGUI reads
 * Progress from the latest request on every frame.
 */
using System;
using Elravan.Network;
using UnityEngine;
using Elravan.Network.WebRequestBridge;

namespace Assets.Scripts.Test
{
	public class UnityLoaderTest : MonoBehaviour
	{
		public string Url = "http://www.datacosmos.com/wp-content/uploads/2013/10/cosmos2.jpg";
		private WebRequestBase _request;

		public void OnGUI()
		{
			if (GUI.Button( new Rect(10, 10, 100, 30), "UniWeb"))
			{
				Test(Url, "Elravan.Network.WebRequestBridge.UniWeb.WebRequestFactory");
			}

			if (GUI.Button(new Rect(10, 40, 100, 30), "Unity"))
			{
				Test(Url, "Elravan.Network.WebRequestBridge.Unity.WebRequestFactory");
			}

			// Before any button is pressed _request is null, so the label shows 0.
			float progress = (_request != null) ? _request.Progress : 0;

			GUI.Label(new Rect(10, 70, 300, 30), progress.ToString());
		}

		public void Test(string url,string factory)
		{
			WebRequestFactory.Init(factory);
			_request = WebRequestFactory.Instance.CreateWebRequest(url);
			var loader = new RawLoader("test", false);
			loader.Complete += requestLoader => Debug.Log("Complete");
			loader.Error += requestLoader => Debug.Log("Error");
			loader.Load(_request);
		}
	}
}
