using System;
using System.Collections.Generic;

namespace Elravan.Server.Result
{
	/// <summary>
	/// The error of a failed server request: its code and the server's message.
	/// </summary>
	public class RequestResult
	{
		public RequestResult(ServerError error, string message)
		{
			Error = error;
			Message = message;
		}

		public ServerError Error { get; private set; }
		public string Message { get; private set; }

		/// <summary>
		/// Reads {"error": name, "message": text}; no answer at all is a network error.
		/// </summary>
		public static RequestResult FromResponse(Dictionary<string, object> response)
		{
			object error, message;
			if (response == null || !response.TryGetValue("error", out error))
				return new RequestResult(ServerError.NetworkError, null);
			response.TryGetValue("message", out message);
			ServerError code;
			if (!Enum.TryParse(Convert.ToString(error), true, out code))
				code = ServerError.Unknown;
			return new RequestResult(code, message == null ? null : Convert.ToString(message));
		}
	}
}
