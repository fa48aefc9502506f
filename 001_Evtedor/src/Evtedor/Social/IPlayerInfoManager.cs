/*
 * Loads player rankings: friends, global, regional, NPC-chain, tournament and clan tops. Friends
 * come back as a list and have a FriendsLoaded event. Global and regional requests return an
 * ICancelable and have matching Loaded events. NPC-chain, tournament and clan requests take a
 * callback, and the tournament and clan ones return a TaskQueue of rating tasks.
 */
using System;

using Elravan.Common;

using Evtedor.Gui.Controllers;

using System.Collections.Generic;

namespace Evtedor.Social
{
    public interface IPlayerInfoManager : IModelService
    {
        event Action FriendsLoaded;
        event Action<List<PlayerGameData>> GlobalTopLoaded;
        event Action<List<PlayerGameData>> RegionalTopLoaded;

        void Init();

        List<PlayerGameData> GetFriendsTop();

        Common.ICancelable GetGlobalTop();
        Common.ICancelable GetRegionalTop();

        void ResetNpcChainTopTimeout(string slotId);
        Common.ICancelable GetNpcChainTop(string slotId, string scoreId, Action<List<Server.NpcChainTopEntry>> onLoaded);

        TaskQueue<IRatingTask> GetTournamentTop(string[] opponents, Action<List<PlayerGameData>> callback);

        TaskQueue<IRatingTask> GetClanTop(string clanId, string[] members, bool forceUpdate, Action<List<PlayerGameData>> callback);
        TaskQueue<IRatingTask> GetClanDonateTop(bool forceUpdate, Action<List<Clans.Data.ClanBankTopMemberData>> callback);
        TaskQueue<IRatingTask> GetClanSpeedupTop(bool forceUpdate, Action<List<Clans.Data.ClanBankTopMemberData>> callback);
        /// <summary>
        /// creator maps a PlayerGameData plus a T1 value to a T2, and callback receives a
        /// List&lt;T2&gt;. clanMembers is keyed by string with T1 values.
        /// </summary>
        TaskQueue<IRatingTask> GetClanMemberTop<T1,T2>(string clanId, Dictionary<string, T1> clanMembers, bool forceUpdate, Func<PlayerGameData, T1, T2> creator, Action<List<T2>> callback);
    }
}
