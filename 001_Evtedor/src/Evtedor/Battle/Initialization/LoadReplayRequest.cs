/*
 * HTTP request for a battle replay, sent to "getReplay" with the battle id as its only field.
 */
using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;

namespace Evtedor.Battle.Initialization
{
	public class LoadReplayRequest : HttpRequest
	{
		private readonly string _battleId;

		public LoadReplayRequest(string battleId)
			: base(UrlType.Evtedor, "getReplay")
		{
			_battleId = battleId;
		}

		protected override List<IHttpField> GenerateRequestFields()
		{
			return new List<IHttpField>
					   {
						   new HttpVariable("battleId", _battleId)
					   };
		}
	}
}
