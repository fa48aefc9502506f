/*
 * Sends the user id and auth key as variables to the private-info URL. On the first read of
 * PrivateInfo it deserializes the response body as T and caches the result, so later reads return
 * that same object.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;
using JsonFx.Json;

namespace Server
{
	/// <summary>
	/// Fetches an account's own info; it proves the account with its auth key.
	/// </summary>
	public class PrivateInfoRequest<T> : HttpRequest
	{
		private readonly string _userId;
		private readonly string _authKey;
		private T _privateInfo;
		/// <summary>
		/// A separate flag is needed because the parsed T may be null or default, so the value
		/// itself cannot show that parsing has already happened.
		/// </summary>
		private bool _parsed;

		public PrivateInfoRequest(string userId, string authKey) : base(UrlType.PrivateInfo, "Private info request")
		{
			_userId = userId;
			_authKey = authKey;
		}

		public T PrivateInfo
		{
			get
			{
				if (!_parsed)
				{
					_privateInfo = JsonReader.Deserialize<T>(ResponseBody);
					_parsed = true;
				}
				return _privateInfo;
			}
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField>
			{
				new HttpVariable("userId", _userId),
				new HttpVariable("authKey", _authKey)
			};
		}
	}
}
