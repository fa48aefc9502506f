using System;
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server.Result;

namespace Elravan.Server
{
	/// <summary>
	/// A processing task that posts its fields, with the queue's user, key and session, to one
	/// server address.
	/// </summary>
	public abstract class ServerTask : IProcessingTask, ProcessingQueue.IQueuedTask
	{
		private readonly ProcessingQueue _queue;
		private readonly string _name;
		private FieldsRequest _request;

		protected ServerTask(ProcessingQueue queue, UrlType urlType, string name)
		{
			_queue = queue;
			UrlType = urlType;
			_name = name;
		}

		public Action<IProcessingTask> Complete { get; set; }
		public Action<IProcessingTask> Error { get; set; }
		Action<IProcessingTask, bool> ProcessingQueue.IQueuedTask.Ended { get; set; }
		public UrlType UrlType { get; private set; }
		public Dictionary<string, object> Response { get; private set; }
		public RequestResult Result { get; private set; }

		protected abstract void AddFields(List<IHttpField> fields);

		/// <summary>
		/// Tells the queue first; Clear leaves this link in place, so the queue goes on.
		/// </summary>
		protected void End(bool success)
		{
			var ended = ((ProcessingQueue.IQueuedTask) this).Ended;
			if (ended != null)
				ended(this, success);
		}

		public virtual void Start()
		{
			var fields = new List<IHttpField>
			{
				new HttpVariable("userId", _queue.UserId),
				new HttpVariable("authKey", _queue.AuthKey)
			};
			if (_queue.SessionId != null)
				fields.Add(new HttpVariable("sessionId", _queue.SessionId));
			AddFields(fields);
			_request = new FieldsRequest(UrlType, _name, fields);
			_request.Complete += OnComplete;
			_request.Error += OnError;
			_request.Start();
		}

		public void Stop()
		{
			if (_request != null)
				_request.Stop();
		}

		public virtual void Clear()
		{
			Complete = null;
			Error = null;
		}

		private void OnComplete(HttpRequest request)
		{
			Response = request.JsonBody;
			End(true);
			if (Complete != null)
				Complete(this);
		}

		protected virtual void OnError(HttpRequest request)
		{
			Response = request.JsonBody;
			Result = RequestResult.FromResponse(Response);
			End(false);
			if (Error != null)
				Error(this);
		}
	}

	/// <summary>
	/// A request whose fields are given when it is made.
	/// </summary>
	internal class FieldsRequest : HttpRequest
	{
		private readonly List<IHttpField> _fields;

		public FieldsRequest(UrlType urlType, string name, List<IHttpField> fields) : base(urlType, name)
		{
			_fields = fields;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField>(_fields);
		}
	}
}
