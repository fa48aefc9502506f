using System;
using System.Collections.Generic;

namespace Elravan.Network.WebRequestBridge
{
	public enum ReqType
	{
		GET,
		POST
	}

	/// <summary>
	/// One HTTP exchange made by a WebRequestFactory backend. A loader sends it and is told once
	/// when it ends; Error is null on success.
	/// </summary>
	public abstract class WebRequestBase
	{
		protected WebRequestBase(string url, byte[] postData, float timeout)
		{
			Url = url;
			PostData = postData;
			Timeout = timeout;
		}

		public string Url { get; private set; }
		public byte[] PostData { get; private set; }
		public float Timeout { get; private set; }

		public abstract float Progress { get; }
		public byte[] Bytes { get; protected set; }
		public string Error { get; protected set; }
		public LoaderErrorCode ErrorCode { get; protected set; }
		public Dictionary<string, string> ResponseHeaders { get; protected set; }

		public abstract void Send(Action<WebRequestBase> done);
		public abstract void Abort();
	}
}
