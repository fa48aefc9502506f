/*
 * Pairs one player's game data with that player's place in a ranking; both values are set only at
 * construction.
 */
using Evtedor.Social;

namespace Assets.Scripts.Evtedor.Social
{
    public class TopPlayerGameData
    {
        public TopPlayerGameData(PlayerGameData data, int place)
        {
            PlayerData = data;
            Place = place;
        }

        public PlayerGameData PlayerData { get; private set; }
        public int Place { get; private set; }
    }
}
