/*
 * Create builds a WwwRequest that runs on one shared Runner object, made on first use and kept
 * across scene loads. Send starts a coroutine that creates the WWW, waits a frame, then polls it
 * each frame against the timeout. On completion it sorts errors into network or HTTP failures,
 * copies the body and headers, and calls back once. Abort stops that coroutine, so the callback
 * never comes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Elravan.Network.WebRequestBridge.Unity
{
	/// <summary>
	/// Backend over Unity's WWW: each request is polled by a coroutine on a hidden object until it
	/// is done or its timeout has passed.
	/// </summary>
	public class WebRequestFactory : WebRequestBridge.WebRequestFactory
	{
		private static Runner _runner;

		protected override WebRequestBase Create(string url, byte[] postData, float timeout)
		{
			if (_runner == null)
			{
				var go = new GameObject("WebRequestRunner");
				UnityEngine.Object.DontDestroyOnLoad(go);
				_runner = go.AddComponent<Runner>();
			}
			return new WwwRequest(url, postData, timeout, _runner);
		}

		/// <summary>
		/// An empty behaviour that only hosts the request coroutines.
		/// </summary>
		private class Runner : MonoBehaviour
		{
		}

		private class WwwRequest : WebRequestBase
		{
			private readonly MonoBehaviour _runner;
			private WWW _www;
			private Coroutine _coroutine;

			public WwwRequest(string url, byte[] postData, float timeout, MonoBehaviour runner) : base(url, postData, timeout)
			{
				_runner = runner;
			}

			/// <summary>
			/// Only ever 0 or 1; partial progress is not reported.
			/// </summary>
			public override float Progress { get { return _www != null && _www.isDone ? 1f : 0f; } }

			public override void Send(Action<WebRequestBase> done)
			{
				_coroutine = _runner.StartCoroutine(Run(done));
			}

			private IEnumerator Run(Action<WebRequestBase> done)
			{
				if (PostData == null)
				{
					_www = new WWW(Url);
				}
				else
				{
					// A POST body is sent as url-encoded form data.
					var headers = new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } };
					_www = new WWW(Url, PostData, headers);
				}
				// The timeout counts unscaled seconds from the request's creation; a timeout of 0
				// or less waits without limit.
				var start = Time.unscaledTime;
				// The answer comes on a later frame, as the engine's requests do, however soon it is there.
				yield return null;
				while (!_www.isDone)
				{
					if (Timeout > 0 && Time.unscaledTime - start > Timeout)
					{
						Finish(done, "Timeout", LoaderErrorCode.Timeout);
						yield break;
					}
					yield return null;
				}
				if (!string.IsNullOrEmpty(_www.error))
				{
					// An error with no body counts as a network failure, and one with a body as an
					// HTTP error answer.
					Finish(done, _www.error, _www.bytes == null || _www.bytes.Length == 0 ? LoaderErrorCode.NetworkError : LoaderErrorCode.HttpError);
					yield break;
				}
				Bytes = _www.bytes;
				ResponseHeaders = _www.responseHeaders;
				Finish(done, null, LoaderErrorCode.None);
			}

			private void Finish(Action<WebRequestBase> done, string error, LoaderErrorCode code)
			{
				Error = error;
				ErrorCode = code;
				if (error != null)
					WebRequestBridge.WebRequestFactory.ReportError(this);
				// The WWW is disposed and the coroutine cleared before done runs, so an Abort from
				// the callback has nothing left to stop.
				_www.Dispose();
				_coroutine = null;
				done(this);
			}

			public override void Abort()
			{
				if (_coroutine != null)
					_runner.StopCoroutine(_coroutine);
				_coroutine = null;
				if (_www != null)
					_www.Dispose();
			}
		}
	}
}
