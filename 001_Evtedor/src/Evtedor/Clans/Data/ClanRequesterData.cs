/*
 * Pairs a player's data with the message attached to their clan request; ToString prints a
 * tab-indented, multi-line summary.
 */
using Evtedor.Social;
using lanvetor.evtedor.clanData;
using haxe.root;

namespace Evtedor.Clans.Data
{
    public class ClanRequesterData
    {
        public ClanRequesterData(PlayerGameData playerData, string message)
        {
            PlayerData = playerData;
            Message = message;
        }

        public PlayerGameData PlayerData { get; private set; }
        public string Message { get; private set; }

        public override string ToString()
        {
            return string.Format("\t{0}\n\t{1}\n\tExp:{2}\n\tRating: {3}\n\tMessage: {4}", PlayerData.Name, PlayerData.PictureUrl, PlayerData.Experience, PlayerData.Rating, Message);
        }
    }
}
