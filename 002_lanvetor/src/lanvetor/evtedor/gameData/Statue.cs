/*
 * Carries no data: the constructor ignores its source, and Dispatch rejects every path without
 * popping a key.
 */
using System.Collections.Generic;
using lanvetor.evtedor.gameData;


namespace lanvetor.evtedor.gameData
{
    public class Statue : IDispatcher
    {
        public Statue(object value)
        {
        }
        
        public virtual bool Dispatch(Stack<string> path, object value)
        {
            return false;
        }
        
        
    }
}
