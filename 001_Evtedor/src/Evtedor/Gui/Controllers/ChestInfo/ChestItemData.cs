/*
 * Plain data for one carousel entry: reward def id, hero fuse count and level, and lock state with
 * its restriction message; ToString prints all five.
 */
namespace Evtedor.Gui.Controllers.ChestInfo
{
    public class ChestItemData
    {

        public string DefId;
        public int FuseCount;
        public int HeroLevel;
        public string ItemRestrictionMessage;
        public bool IsLocked;

        public override string ToString()
        {
            return string.Format("DefId={0}, FuseCount={1}, HeroLevel={2}, IsLocked={3}, RestrictionMessage={4}",
                DefId, FuseCount, HeroLevel, IsLocked, ItemRestrictionMessage);
        }
    }
}
