// Stand-in for the game server's support routes and for the Zendesk requests API it hands the
// client (zdeskUrl): the options of the ticket field the client shows (data/zdesk.json), and the
// tickets the client sends, kept in memory.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace GameServer
{
	public partial class GameServer
	{
		/// <summary>The tickets sent, each with its form fields.</summary>
		private readonly List<Dictionary<string, string>> _tickets = new List<Dictionary<string, string>>();

		/// <summary>Keeps the ticket and answers as Zendesk does, with its id.</summary>
		private string SupportTicket(NameValueCollection f)
		{
			var ticket = f.AllKeys.Where(k => k != null).ToDictionary(k => k, k => f[k]);
			_tickets.Add(ticket);
			return Json(new Dictionary<string, object> { { "request", new Dictionary<string, object> { { "id", _tickets.Count }, { "status", "new" } } } });
		}

		/// <summary>The tickets kept, as JSON.</summary>
		public string TicketsJson()
		{
			lock (_lock)
				return Json(_tickets);
		}
	}
}
