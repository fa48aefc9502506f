using System.Collections.Generic;
using Elravan.Common;
using Elravan.Server;
using JsonFx.Json;

namespace Elravan.Network.WebRequestBridge
{
	/// <summary>
	/// A task of the Facebook SDK calls.
	/// </summary>
	public interface IFacebookTask : ITask<IFacebookTask>
	{
	}

	/// <summary>
	/// Asks which game users the given social ids belong to: "links" is {platform code: [ids]},
	/// the answer {platform code: {social id: user id}}.
	/// </summary>
	public class LinkUsersRequest : HttpRequest
	{
		private readonly Dictionary<string, List<string>> _users;
		private Dictionary<string, Dictionary<string, string>> _playerInfos;

		public LinkUsersRequest(Dictionary<string, List<string>> users) : base(UrlType.LinkUsers, "Link users request")
		{
			_users = users;
		}

		public Dictionary<string, Dictionary<string, string>> PlayerInfos
		{
			get
			{
				return _playerInfos ?? (_playerInfos = JsonReader.Deserialize<Dictionary<string, Dictionary<string, string>>>(ResponseBody)
					?? new Dictionary<string, Dictionary<string, string>>());
			}
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField> { new HttpJson("links", _users) };
		}
	}
}
