/*
 * Defines a closed set of seven victory kinds in Haxe enum style. The base class holds one shared
 * static instance per kind. Each instance comes from a sealed subclass that passes a fixed index
 * to the base constructor and returns its own name from getTag.
 */
using haxe.lang;
using Type = System.Type;

namespace evtedor {
	public class BattleVictoryType : global::haxe.lang.Enum {
		
		protected BattleVictoryType(int index) 
			: base(index) {
		}
		
		public static readonly BattleVictoryType Zone = new global::evtedor.BattleVictoryType_Zone();
		public static readonly BattleVictoryType Story = new global::evtedor.BattleVictoryType_Story();
		public static readonly BattleVictoryType Mine = new global::evtedor.BattleVictoryType_Mine();
		public static readonly BattleVictoryType Revenge = new global::evtedor.BattleVictoryType_Revenge();
		public static readonly BattleVictoryType ClanBase = new global::evtedor.BattleVictoryType_ClanBase();
		public static readonly BattleVictoryType ClanWarFirstPeriod = new global::evtedor.BattleVictoryType_ClanWarFirstPeriod();
		public static readonly BattleVictoryType Informant = new global::evtedor.BattleVictoryType_Informant();
		
		/// <summary>
		/// The names are listed in index order, so each position matches the index its subclass
		/// passes, from Zone at 0 to Informant at 6.
		/// </summary>
		protected static readonly string[] __hx_constructs = new string[]{"Zone", "Story", "Mine", "Revenge", "ClanBase", "ClanWarFirstPeriod", "Informant"};
	}
}
