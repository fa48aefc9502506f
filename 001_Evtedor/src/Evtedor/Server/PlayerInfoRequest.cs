using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;
using JsonFx.Json;

namespace Evtedor.Server
{
	/// <summary>
	/// Fetches the public info of the given users; the answer maps each user id to its info.
	/// </summary>
	public class PlayerInfoRequest<T> : HttpRequest
	{
		private readonly string[] _users;
		private Dictionary<string, T> _playerInfos;

		public PlayerInfoRequest(string[] users) : base(UrlType.PlayerInfo, "Player info request")
		{
			_users = users;
		}

		public Dictionary<string, T> PlayerInfos
		{
			get { return _playerInfos ?? (_playerInfos = JsonReader.Deserialize<Dictionary<string, T>>(ResponseBody) ?? new Dictionary<string, T>()); }
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField> { new HttpJson("users", _users ?? new string[0]) };
		}
	}
}
