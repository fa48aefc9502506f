using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;

namespace Elravan.SharedLogic.Utils
{
	/// <summary>
	/// Asks whether the given user's client version matches ours; the answer holds a status ("ok"
	/// or a text key) and an update link.
	/// </summary>
	public class CheckVersionRequest : HttpRequest
	{
		private readonly string _userId;

		public CheckVersionRequest(string userId) : base(UrlType.CheckAppVersion, "Check version request")
		{
			_userId = userId;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField> { new HttpVariable("userId", _userId) };
		}
	}
}
