using System.Collections.Generic;
using Elravan.Network;

namespace Elravan.Server
{
	/// <summary>
	/// Moves the session to another map (own, another player's or an NPC one); the answer holds its
	/// state.
	/// </summary>
	public class SwitchTask : ServerTask
	{
		private readonly string _mapId;
		private readonly bool _isNpc;

		public SwitchTask(ProcessingQueue queue, string mapId, bool isNpc) : base(queue, UrlType.SwitchLocation, "Switch")
		{
			_mapId = mapId;
			_isNpc = isNpc;
		}

		protected override void AddFields(List<IHttpField> fields)
		{
			fields.Add(new HttpVariable("mapId", _mapId));
			fields.Add(new HttpVariable("isNpc", _isNpc));
		}
	}
}
