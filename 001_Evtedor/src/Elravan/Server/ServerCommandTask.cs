using System;
using System.Collections.Generic;
using Elravan.Network;

namespace Elravan.Server
{
	public delegate void ServerCommandParams(out int commandId, out long commandTime);

	/// <summary>
	/// Runs one command on the server (clan and other shared state). Its id and time are taken
	/// when it is sent. ErrorUnique is the single replaceable error handler, called after Error.
	/// </summary>
	public class ServerCommandTask : ServerTask
	{
		private readonly ServerCommandParams _params;
		private readonly string _name;
		private readonly string _argsJson;

		public ServerCommandTask(ProcessingQueue queue, ServerCommandParams commandParams, string name, string argsJson)
			: base(queue, UrlType.ServerCommand, "Server command " + name)
		{
			_params = commandParams;
			_name = name;
			_argsJson = argsJson;
		}

		public Action<IProcessingTask> ErrorUnique { get; set; }

		protected override void AddFields(List<IHttpField> fields)
		{
			int commandId;
			long commandTime;
			_params(out commandId, out commandTime);
			fields.Add(new HttpVariable("commandId", commandId));
			fields.Add(new HttpVariable("commandTime", commandTime));
			fields.Add(new HttpVariable("name", _name));
			fields.Add(new HttpVariable("args", _argsJson));
		}

		protected override void OnError(HttpRequest request)
		{
			base.OnError(request);
			if (ErrorUnique != null)
				ErrorUnique(this);
		}

		public override void Clear()
		{
			base.Clear();
			ErrorUnique = null;
		}
	}
}
