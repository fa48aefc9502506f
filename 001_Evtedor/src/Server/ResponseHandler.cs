using System;
using Elravan.Server;

namespace Server
{
	/// <summary>
	/// Looks at an answer before its request reports it. ProcessDoneEvent(false) stops the
	/// request there, so neither Complete nor Error is raised.
	/// </summary>
	public abstract class ResponseHandler
	{
		private Action<bool> _done;

		public void Process(HttpRequest request, Action<bool> done)
		{
			_done = done;
			ProcessAction(request);
		}

		protected abstract void ProcessAction(HttpRequest request);

		protected void ProcessDoneEvent(bool proceed = true)
		{
			var done = _done;
			_done = null;
			if (done != null)
				done(proceed);
		}
	}
}
