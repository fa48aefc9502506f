/*
 * Root of the matchmaking definitions: an array of entries and an array of money ranges, each
 * built element by element from a dynamic object. The keys are read as "Entries" and "Money" with
 * capitals, unlike the keys of the other definitions. Both are read as arrays with no presence
 * check. There is no Dispatch, so the object stays fixed after construction.
 */
using System;
using haxe.lang;

namespace lanvetor.evtedor.matchmaking.matchmakingDef {
	public class MatchmakingDef {
		public MatchmakingDef(object value) {
			haxe.root.Array tmp = ((haxe.root.Array) (Runtime.getField(value, "Entries", 1185961264, true)) );
			int tmp1 = tmp.length;
			matchmaking.matchmakingDef.MatchmakingEntryDef[] tmp2 = new matchmaking.matchmakingDef.MatchmakingEntryDef[tmp1];
			// For an array of length 3 the loop runs with 2, 1 and 0, building each entry at the
			// same index it had in the source; an empty array gives an empty result.
			while (((tmp1 )-- > 0)) {
				tmp2[tmp1] = new matchmaking.matchmakingDef.MatchmakingEntryDef(tmp.__get(tmp1));
			}

			matchmaking.matchmakingDef.MatchmakingEntryDef[] field = tmp2;
			this._Entries = field;
			haxe.root.Array tmp3 = ((haxe.root.Array) (Runtime.getField(value, "Money", 529345056, true)) );
			int tmp4 = tmp3.length;
			matchmaking.matchmakingDef.MatchmakingMoneyRangeDef[] tmp5 = new matchmaking.matchmakingDef.MatchmakingMoneyRangeDef[tmp4];
			while (((tmp4 )-- > 0)) {
				tmp5[tmp4] = new matchmaking.matchmakingDef.MatchmakingMoneyRangeDef(tmp3.__get(tmp4));
			}

			matchmaking.matchmakingDef.MatchmakingMoneyRangeDef[] field1 = tmp5;
			this._Money = field1;
		}
		
		
		public lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingMoneyRangeDef[] Money{
			get {
				return this._get_Money();
			}
		}
		
		
		public lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingEntryDef[] Entries{
			get {
				return this._get_Entries();
			}
		}
		

		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingEntryDef[] _Entries;
		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingEntryDef[] _get_Entries() {
			return this._Entries;
		}
		

		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingMoneyRangeDef[] _Money;
		protected lanvetor.evtedor.matchmaking.matchmakingDef.MatchmakingMoneyRangeDef[] _get_Money() {
			return this._Money;
		}
		
	}
}
