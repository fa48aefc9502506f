/*
 * A plain data record holding a name, a 2D position, an integer argument and a time.
 */
using System;

namespace Evtedor.Battle.Initialization {
    public class ActionEntry {
        public String name;
        public float posX;
        public float posY;
        public int arg;
        public int time;
    }
}
