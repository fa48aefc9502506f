using System.Collections.Generic;
using Elravan.Server;

namespace Elravan.Network
{
	/// <summary>
	/// Asks the server for its status, settings and routes on behalf of the last signed-in user.
	/// </summary>
	public class StatusRequest : HttpRequest
	{
		private readonly string _userId;

		public StatusRequest(string userId) : base(UrlType.Status, "Status request")
		{
			_userId = userId;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField> { new HttpVariable("userId", _userId) };
		}
	}
}
