/*
 * Selection-screen entry for hero parts, with a def id and count fixed at construction.
 */
namespace Evtedor.Gui.Data.Heroes
{
    public class HeroPartData : ScreenHeroSelectData
    {
        public HeroPartData(string defId, int count)
        {
            DefId = defId;
            Count = count;
        }

        public string DefId { get; private set; }
        public int Count { get; private set; }
    }
}
