/*
 * Wraps one WebRequestBase: Load remembers the request and sends it with OnDone as the callback.
 * OnDone copies the answer's bytes and headers, then either fails with the transport's error or
 * runs Parse. It raises Complete, or raises Error with BadData when Parse throws. Subclasses
 * differ only in Parse: RawLoader keeps the bytes, JsonLoader fills Data.
 */
using System;
using System.Text;
using Elravan.Log;
using Elravan.Network.WebRequestBridge;
using JsonFx.Json;

namespace Elravan.Network
{
	/// <summary>
	/// Loads one web request and keeps its answer; Complete or Error is raised once.
	/// </summary>
	public abstract class RequestLoader
	{
		private readonly string _name;
		private readonly bool _printLoadedData;
		private WebRequestBase _webRequest;
		private string _rawData;

		protected RequestLoader(string name, bool printLoadedData)
		{
			_name = name;
			_printLoadedData = printLoadedData;
		}

		public event Action<RequestLoader> Complete;
		public event Action<RequestLoader> Error;

		public byte[] Bytes { get; private set; }
		/// <summary>
		/// The UTF-8 text is decoded on first read and kept; it stays null while Bytes is null.
		/// </summary>
		public string RawData { get { return _rawData ?? (Bytes == null ? null : _rawData = Encoding.UTF8.GetString(Bytes)); } }
		public LoaderErrorCode ErrorCode { get; private set; }
		public string ErrorMessage { get; private set; }
		public System.Collections.Generic.Dictionary<string, string> ResponseHeaders { get; private set; }

		public void Load(WebRequestBase request)
		{
			_webRequest = request;
			request.Send(OnDone);
		}

		public void Close()
		{
			if (_webRequest != null)
				_webRequest.Abort();
			_webRequest = null;
			// Clearing the handlers means nothing registered before Close hears from this loader
			// again.
			Complete = null;
			Error = null;
		}

		private void OnDone(WebRequestBase request)
		{
			// An answer from a request replaced by a later Load, or dropped by Close, is ignored.
			if (request != _webRequest)
				return;
			// This is cleared before any handler runs, so a Close called from a handler does not
			// abort the finished request.
			_webRequest = null;
			// Bytes and headers are kept even on failure, so an Error handler can still read the
			// body.
			Bytes = request.Bytes;
			ResponseHeaders = request.ResponseHeaders;
			if (request.Error != null)
			{
				Fail(request.ErrorCode, request.Error);
				return;
			}
			if (_printLoadedData)
				Tracer.Log(_name + " loaded: " + RawData, TagType.Network);
			try
			{
				Parse();
			}
			catch (Exception ex)
			{
				// Complete is not raised when Parse throws.
				Fail(LoaderErrorCode.BadData, ex.Message);
				return;
			}
			if (Complete != null)
				Complete(this);
		}

		private void Fail(LoaderErrorCode code, string message)
		{
			ErrorCode = code;
			ErrorMessage = message;
			Tracer.LogWarning(_name + " failed: " + code + " " + message, TagType.Network);
			if (Error != null)
				Error(this);
		}

		/// <summary>
		/// Turns the loaded bytes into the loader's data; an exception fails the load.
		/// </summary>
		protected virtual void Parse()
		{
		}
	}

	/// <summary>
	/// Keeps the answer as bytes and text only.
	/// </summary>
	public class RawLoader : RequestLoader
	{
		public RawLoader(string name, bool printLoadedData = true) : base(name, printLoadedData)
		{
		}
	}

	/// <summary>
	/// Reads the answer as JSON into Data.
	/// </summary>
	public class JsonLoader<T> : RequestLoader
	{
		public JsonLoader(string name, bool printLoadedData = true) : base(name, printLoadedData)
		{
		}

		public T Data { get; private set; }

		protected override void Parse()
		{
			// Anything thrown here becomes a BadData failure in OnDone.
			Data = JsonReader.Deserialize<T>(RawData);
		}
	}
}
