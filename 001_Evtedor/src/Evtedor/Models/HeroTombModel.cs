/*
 * Models a hero tomb map item that stores the fusion level of its hero, so that its reward can be
 * read from that level's def.
 */
using System.Linq;

using lanvetor.evtedor.gameData;
using lanvetor.evtedor.defData;
using Evtedor.SharedLogic;
using Evtedor.Services.ModelServices;

namespace Evtedor.Models
{
    using Elravan.Common;

    public class HeroTombModel : MapItemModel<HeroTombDef, MapItemLevelDef>
    {
        private readonly int _fuse;
        public HeroTombModel(
            HeroTomb item,
            HeroTombDef def,
            ISharedLogic sharedLogic,
            ITickScheduler tickScheduler,
            ObstaclesController obstaclesController,
            IDataCenter dataCenter) :
            base(item, def, sharedLogic, tickScheduler, obstaclesController, dataCenter)
        {
            _fuse = item.fuse;
        }

        /// <summary>
        /// Takes the value of the first tombReward entry for the stored fuse level, which must be a
        /// valid heroFuses index.
        /// </summary>
        public int RealReward { get { return _sharedLogic.Defs.heroFuses[_fuse].tombReward.First().Value; } }

        public void Collect()
        {
            // Passes no tomb id, so the command is not tied to this tomb's item.
            _sharedLogic.Commands.CollectHeroTombs(null);
        }
    }
}
