using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server.Result;

namespace Elravan.Server
{
	/// <summary>
	/// A task run in order by the processing queue; Response is the server's JSON answer, Result
	/// its error when there is one.
	/// </summary>
	public interface IProcessingTask : ITask<IProcessingTask>
	{
		Dictionary<string, object> Response { get; }
		RequestResult Result { get; }
		/// <summary>
		/// Drops every handler, so a late answer reaches no one.
		/// </summary>
		void Clear();
	}
}
