/*
 * Builds a fresh NPC base spawn battle report as a dynamic object. Hashes that BattleReportsModule
 * also reads show that type is "npc", targetMapId is npcMapId, viewed is false and time is the
 * argument. No id is set, and addReport assigns one when the report is stored.
 */
using System;
using System.Runtime.CompilerServices;
using IDynamicInterface = haxe.lang.IHxObject;

namespace evtedor.modules
{
    public  class BattleReportFactory : global::haxe.lang.HxObject
    {
        
        public BattleReportFactory(global::haxe.lang.EmptyObject empty)
        {
        }
        
        public BattleReportFactory()
        {
            global::evtedor.modules.BattleReportFactory.__hx_ctor_evtedor_modules_BattleReportFactory(this);
        }
        
        protected static void __hx_ctor_evtedor_modules_BattleReportFactory(global::evtedor.modules.BattleReportFactory __hx_this)
        {
        }
        
        public static   object createNpcBaseSpawnBattleReport(double time, string cellId, string cellType, string npcMapId, int lostRating)
        {
            // Hashes in the first int array pair by position with the values in the object array,
            // and hashes in the second int array pair by position with the values in the double
            // array.
            return new global::haxe.lang.DynamicObject(new int[]{261674273, 326631558, 658083499, 785057890, 796387232, 944645571, 1090963534, 1178368890, 1292432058, 1492251769, 1716301316, 1839296050}, new object[]{((int) (lostRating) ), ((string) (npcMapId) ), ((string) (cellType) ), ((string) (string.Empty) ), ((string) (string.Empty) ), ((bool) (true) ), ((string) (cellId) ), ((bool) (false) ), ((string) ("npc") ), new global::haxe.root.Array(new object[]{}), ((bool) (false) ), ((string) (string.Empty) )}, new int[]{45804659, 515560333, 1291635725, 1543028212}, new double[]{((double) (0) ), ((double) (0) ), ((double) (time) ), ((double) (0) )})
            ;
        }
    }
}
