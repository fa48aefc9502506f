/*
 * Adds nothing to MapItem; construction passes the source straight to the base constructor.
 */
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class StatueMapItem : MapItem, IDispatcher
    {
        public StatueMapItem(object value) : base (value)
        {
        }
        
        
    }
}
