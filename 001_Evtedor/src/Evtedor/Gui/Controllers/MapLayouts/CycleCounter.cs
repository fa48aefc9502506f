/*
 * Wrapping index over 0..len-1 used to page through map layout slots. Next past the last value
 * returns 0, and Prev below 0 returns len-1; with len 3, Next from 2 gives 0 and Prev from 0 gives
 * 2.
 */
using System;

namespace Evtedor.Gui.Controllers.MapLayouts
{
    public class CycleCounter
    {
        private int currentVal;
        private int len;

        public CycleCounter(int len, int startFrom = 0)
        {
            this.len = len;
            currentVal = startFrom;
        }

        /// <summary>
        /// Values at or above len throw ArgumentOutOfRangeException and leave the stored value
        /// unchanged.
        /// </summary>
        public void Set(int val)
        {
            if (val >= len)
            {
                throw new ArgumentOutOfRangeException(string.Format("Val should be less than len of CycleCounter, len: {0}, val: {1}", len, val));
            }
            this.currentVal = val;
        }

        public int Current()
        {
            return this.currentVal;
        }

        public int Next()
        {
            this.currentVal++;
            if(this.currentVal >= this.len)
            {
                this.currentVal = 0;
            }
            return this.currentVal;
        }

        public int Prev()
        {
            this.currentVal--;
            if(this.currentVal < 0)
            {
                this.currentVal = this.len - 1;
            }
            return this.currentVal;
        }
    }
}
