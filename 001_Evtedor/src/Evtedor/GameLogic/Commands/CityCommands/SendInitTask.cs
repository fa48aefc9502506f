using System.Collections.Generic;
using Elravan.Network;
using Elravan.Server;

namespace Evtedor.GameLogic.Commands.CityCommands
{
	/// <summary>
	/// Opens the session: the answer holds the player's state, session id, server time, A/B groups,
	/// clan, services and personal messages.
	/// </summary>
	public class SendInitTask : ServerTask
	{
		private readonly bool _withState;
		private readonly string _buildId;

		public SendInitTask(ProcessingQueue queue, bool withState, string buildId) : base(queue, UrlType.Init, "Init")
		{
			_withState = withState;
			_buildId = buildId;
		}

		protected override void AddFields(List<IHttpField> fields)
		{
			fields.Add(new HttpVariable("withState", _withState));
			fields.Add(new HttpVariable("buildId", _buildId));
		}
	}
}
