/*
 * Start builds the query from the subclass's fields plus platform, version, an optional lang and
 * v, picks the url from the static helper, and hands a web request to the loader from
 * CreateLoader. A load error raises Error at once. A loaded answer waits for the handler's verdict
 * before Finish reads its JSON. SetHelper must run before any Start, since Start reads the helper
 * without a check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Elravan.Common;
using Elravan.Log;
using Elravan.Network;
using Elravan.Network.WebRequestBridge;
using JsonFx.Json;
using Server;

namespace Elravan.Server
{
	/// <summary>
	/// A request to one of the addresses of the config. Fields go in the query of a GET or the
	/// url-encoded body of a POST, with the client's platform and version. The answer passes the
	/// request's own or the common response handler first; a JSON answer with an "error" key raises
	/// Error, any other answer Complete.
	/// </summary>
	public class HttpRequest : ITask<HttpRequest>
	{
		private static IHttpRequestHelper _helper;
		/// <summary>
		/// Used for every request that has no handler of its own.
		/// </summary>
		private static ResponseHandler _commonHandler;

		private readonly UrlType _urlType;
		private readonly string _name;
		private readonly string _method;
		private readonly int _version;
		private ResponseHandler _handler;
		private Dictionary<string, object> _jsonBody;
		private bool _jsonParsed;

		protected RequestLoader _request;

		public HttpRequest(UrlType urlType, string name, string method = "POST", int version = 0)
		{
			_urlType = urlType;
			_name = name;
			_method = method;
			_version = version;
			PrintLoadedData = true;
		}

		public static void SetHelper(IHttpRequestHelper helper)
		{
			_helper = helper;
		}

		public static void SetCommonHandler(ResponseHandler handler)
		{
			_commonHandler = handler;
		}

		public Action<HttpRequest> Complete { get; set; }
		public Action<HttpRequest> Error { get; set; }
		public bool PrintLoadedData { get; set; }
		public UrlType UrlType { get { return _urlType; } }
		public LoaderErrorCode ErrorCode { get; private set; }
		public string ResponseBody { get { return _request != null ? _request.RawData : null; } }
		public Dictionary<string, string> ResponseHeaders { get { return _request != null ? _request.ResponseHeaders : null; } }

		/// <summary>
		/// The answer as a JSON object; null when it is not one.
		/// </summary>
		public Dictionary<string, object> JsonBody
		{
			get
			{
				// Parsed at most once per answer; an answer that is not a JSON object, such as an
				// array or unparsable text, gives null.
				if (!_jsonParsed && ResponseBody != null)
				{
					_jsonParsed = true;
					try
					{
						_jsonBody = JsonReader.Deserialize<object>(ResponseBody) as Dictionary<string, object>;
					}
					catch (Exception)
					{
						_jsonBody = null;
					}
				}
				return _jsonBody;
			}
		}

		public void SetHandler(ResponseHandler handler)
		{
			_handler = handler;
		}

		public virtual void Start()
		{
			// Clears the last answer's parse and error code, so the same request can be started
			// again.
			_jsonParsed = false;
			_jsonBody = null;
			ErrorCode = LoaderErrorCode.None;

			// A subclass that returns null still gets the common fields.
			var fields = GenerateRequestFields() ?? new List<IHttpField>();
			fields.Add(new HttpVariable("platform", _helper.Platform));
			fields.Add(new HttpVariable("version", _helper.Version));
			if (!string.IsNullOrEmpty(_helper.Lang))
				fields.Add(new HttpVariable("lang", _helper.Lang));
			if (_version != 0)
				fields.Add(new HttpVariable("v", _version));
			// Names and values are percent-escaped and joined with &, with null values sent empty,
			// for example platform=a&version=1&v=2.
			var query = string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Name) + "=" + Uri.EscapeDataString(f.Value ?? string.Empty)).ToArray());

			var url = _helper.GetUrl(_urlType);
			Tracer.Log("Request " + _name + " " + _method + " " + url, TagType.Network);
			// GET appends the query with ?, or with & when the url already has a query; any other
			// method sends it as the UTF-8 body.
			WebRequestBase webRequest = _method == "GET"
				? WebRequestFactory.Instance.CreateWebRequest(url + (url.Contains("?") ? "&" : "?") + query)
				: WebRequestFactory.Instance.CreateWebRequest(url, Encoding.UTF8.GetBytes(query));

			_request = CreateLoader();
			_request.Complete += OnLoaded;
			_request.Error += OnLoadError;
			_request.Load(webRequest);
		}

		public virtual void Stop()
		{
			if (_request != null)
				_request.Close();
		}

		protected virtual List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField>();
		}

		protected virtual RequestLoader CreateLoader()
		{
			return new RawLoader(_name, PrintLoadedData);
		}

		private void OnLoadError(RequestLoader loader)
		{
			ErrorCode = loader.ErrorCode;
			if (Error != null)
				Error(this);
		}

		private void OnLoaded(RequestLoader loader)
		{
			// The request's own handler takes the place of the common one; when the handler
			// answers false, neither Complete nor Error is raised.
			var handler = _handler ?? _commonHandler;
			if (handler == null)
				Finish();
			else
				handler.Process(this, proceed =>
				{
					if (proceed)
						Finish();
				});
		}

		private void Finish()
		{
			// An "error" key makes the request fail with ServerError even though the HTTP load
			// succeeded.
			if (JsonBody != null && JsonBody.ContainsKey("error"))
			{
				ErrorCode = LoaderErrorCode.ServerError;
				Tracer.LogWarning(_name + " answered an error: " + ResponseBody, TagType.Network);
				if (Error != null)
					Error(this);
				return;
			}
			if (Complete != null)
				Complete(this);
		}
	}
}
