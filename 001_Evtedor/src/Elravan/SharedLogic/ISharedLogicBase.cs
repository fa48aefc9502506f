using System;
using Elravan.Common;

namespace Elravan.SharedLogic
{
	/// <summary>
	/// The client's side of the logic it shares with the server: definitions, the player's data,
	/// queries and commands, on the server's clock.
	/// </summary>
	public interface ISharedLogicBase<TCommands, TQueries, TDefs, TData> : IModelService, IContainerDependent
	{
		/// <summary>
		/// Raised once the state loaded by InitState has been confirmed by the server session.
		/// </summary>
		event Action<TData> DataInited;

		TCommands Commands { get; }
		TQueries Queries { get; }
		TDefs Defs { get; }
		TData Data { get; }
		Elravan.Common.TimeProvider TimeProvider { get; }

		string GetBuildId();
		/// <summary>
		/// defs is the definitions JSON, groups the player's A/B groups.
		/// </summary>
		void SetDefs(string defs, string[] groups);
		/// <summary>
		/// callback runs when the session has started on the state.
		/// </summary>
		void InitState(string stateJson, string servicesJson, string platform, Action callback);
	}
}
