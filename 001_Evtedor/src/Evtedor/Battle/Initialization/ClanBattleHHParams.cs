/*
 * Plain value type that bundles a map index, level, map id and points. Because it is a struct, it
 * is copied on assignment.
 */
using Elravan.Log;
using Evtedor.Battle;
using Evtedor.Models;
using Evtedor.Services.ModelServices;
using Evtedor.Services.ViewServices;
using Evtedor.SharedLogic;
using Evtedor.Statistic;

namespace Evtedor.Battle.Initialization
{
	public struct ClanBattleHHParams
	{
		public int MapIndex { get; set; }
		public int Level { get; set; }
		public string MapId { get; set; }
		public int Points { get; set; }
	}
}
