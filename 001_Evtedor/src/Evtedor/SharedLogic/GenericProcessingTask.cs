/*
 * Wraps a plain action as a processing task that runs synchronously on Start and then raises
 * Complete. It never raises Error and has no response or result. Stop and Clear do nothing.
 */
using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server;
using Elravan.Server.Result;


namespace Evtedor.SharedLogic
{
	public class GenericProcessingTask : IProcessingTask
	{
		private readonly System.Action _action;
		
		public GenericProcessingTask(System.Action action)
		{
			_action = action;
		}

		public System.Action<IProcessingTask> Complete { get; set; }

		public System.Action<IProcessingTask> Error { get; set; }

		public Dictionary<string, object> Response
		{
			get { return null; }
		}

		public RequestResult Result
		{
			get { return null; }
		}

		public void Start()
		{
			// If the action throws, Complete is not raised.
			_action();

			if (Complete != null)
			{
				Complete(this);
			}
		}

		public void Stop()
		{
			// do nothing
		}

		public void Clear()
		{
			// do nothing
		}
	}
}
