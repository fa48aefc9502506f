using System;
using System.Text;
using Elravan.Common;
using Elravan.Log;
using Elravan.Network.Requests.Extensions;
using UnityEngine;

namespace Elravan.Network.WebRequestBridge
{
	/// <summary>
	/// Creates web requests through the backend named in Config.NetworkLoaderType (a type name);
	/// GET answers go through the cache provider, and every URL through the proxy when one is set.
	/// </summary>
	public abstract class WebRequestFactory
	{
		public const string DefaultFactory = "Elravan.Network.WebRequestBridge.Unity.WebRequestFactory";

		public static WebRequestFactory Instance { get; private set; }
		public static string ProxiUrl { get; set; }
		public static bool UseProxy { get; set; }
		/// <summary>
		/// Seconds.
		/// </summary>
		public static int RequestTimeout { get; set; }
		public static int BundleRequestTimeout { get; set; }

		private static CacheProvider _cache;
		private static Action<string, string, LogType> _logCallback;

		static WebRequestFactory()
		{
			RequestTimeout = 30;
			BundleRequestTimeout = 120;
		}

		/// <summary>
		/// No name, or a backend this build does not hold (e.g. UniWeb), gives the Unity one.
		/// </summary>
		public static void Init(string factoryType, CacheProvider cache = null, Action<string, string, LogType> logCallback = null)
		{
			var type = Type.GetType(string.IsNullOrEmpty(factoryType) ? DefaultFactory : factoryType);
			if (type == null)
			{
				Tracer.LogWarning("Web request factory " + factoryType + " is not in this build, using " + DefaultFactory, TagType.Network);
				type = Type.GetType(DefaultFactory, true);
			}
			Instance = (WebRequestFactory) Activator.CreateInstance(type);
			_cache = cache;
			_logCallback = logCallback;
		}

		public WebRequestBase CreateWebRequest(string url)
		{
			return CreateWebRequest(url, ReqType.GET);
		}

		public WebRequestBase CreateWebRequest(string url, ReqType type)
		{
			return CreateWebRequest(url, type == ReqType.POST ? new byte[0] : null);
		}

		/// <summary>
		/// postData null makes a GET, anything else a POST of a url-encoded form.
		/// </summary>
		public WebRequestBase CreateWebRequest(string url, byte[] postData)
		{
			var fullUrl = UseProxy && !string.IsNullOrEmpty(ProxiUrl) ? ProxiUrl + url : url;
			var request = Create(fullUrl, postData, RequestTimeout);
			return postData == null && _cache != null ? new CachedWebRequest(url, request, _cache) : request;
		}

		public void ClearCachedItem(string url)
		{
			if (_cache != null)
				_cache.Remove(url);
		}

		protected abstract WebRequestBase Create(string url, byte[] postData, float timeout);

		internal static void ReportError(WebRequestBase request)
		{
			var message = "Web request failed: " + request.Url + " : " + request.Error;
			Tracer.LogWarning(message, TagType.Network);
			if (_logCallback != null)
				_logCallback(message, string.Empty, LogType.Warning);
		}

		/// <summary>
		/// Answers from the cache when it holds the url (on the next frame, as a request sent
		/// answers), else sends the request and keeps its answer.
		/// </summary>
		private class CachedWebRequest : WebRequestBase
		{
			private readonly WebRequestBase _inner;
			private readonly CacheProvider _cache;
			private readonly string _key;
			private Action _cachedAnswer;

			public CachedWebRequest(string key, WebRequestBase inner, CacheProvider cache) : base(inner.Url, null, inner.Timeout)
			{
				_key = key;
				_inner = inner;
				_cache = cache;
			}

			public override float Progress { get { return Bytes != null ? 1f : _inner.Progress; } }

			public override void Send(Action<WebRequestBase> done)
			{
				var bytes = _cache.Get(_key);
				if (bytes != null)
				{
					_cachedAnswer = () =>
					{
						UpdateProvider.Instance.UnSubscribeUpdate(_cachedAnswer);
						Bytes = bytes;
						done(this);
					};
					UpdateProvider.Instance.SubscribeUpdate(_cachedAnswer);
					return;
				}
				_inner.Send(r =>
				{
					Bytes = r.Bytes;
					Error = r.Error;
					ErrorCode = r.ErrorCode;
					ResponseHeaders = r.ResponseHeaders;
					if (Error == null && Bytes != null)
						_cache.Put(_key, Bytes);
					done(this);
				});
			}

			public override void Abort()
			{
				UpdateProvider.Instance.UnSubscribeUpdate(_cachedAnswer);
				_inner.Abort();
			}
		}
	}
}
