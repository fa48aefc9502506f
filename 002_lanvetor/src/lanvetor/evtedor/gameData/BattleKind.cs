/*
 * Holds a battle's optional identifying data, read from a dynamic object and then kept current by
 * path-based change messages. The constructor copies only the fields present on the source object,
 * so any missing field stays null. Dispatch pops one path segment and then does one of two things.
 * If no segments remain, it replaces the matching field and raises that field's event. If more
 * remain, it forwards the rest to the nested object, or throws for scalar fields. Unknown segments
 * are pushed back and reported as unhandled, so the caller can try another receiver.
 */
using System;
using System.Collections.Generic;
using haxe.root;

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Every field is nullable: null means the source object lacked the field or a later change
	/// cleared it. Readers must check for null before using a value.
	/// </summary>
	public class BattleKind : IDispatcher {
		protected int? _battleReportId;

		protected ClanCarrierBattleData _carrier;

		protected string _cellId;

		protected ClanHeadhuntingBattleData _clanHeadhuntingBD;

		protected ClanMemberBattleData _clanMember;

		protected int? _clanWarFirstPeriod;

		protected NpcChainBattleData _npcChain;

		/// <summary>
		/// Each field is read only when Reflect.hasField finds it. An empty source object therefore
		/// yields an instance whose properties are all null.
		/// </summary>
		public BattleKind (object value) : base() {
			if (Reflect.hasField(value, "battleReportId")) {
				// The runtime conversion result is boxed into int? so that "present" can be told
				// apart from the null used for "absent".
				this._battleReportId = (int?) ((int) global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "battleReportId", 868125447, true)));
			}
			if (Reflect.hasField(value, "carrier")) {
				// Nested objects are built from the raw sub-object. Their constructors handle
				// their own optional fields, so a nested instance may itself be partly empty.
				this._carrier = new global::lanvetor.evtedor.gameData.ClanCarrierBattleData(global::haxe.lang.Runtime.getField(value, "carrier", 1287874040, true));
			}
			if (Reflect.hasField(value, "cellId")) {
				this._cellId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "cellId", 75664925, true));
			}
			if (Reflect.hasField(value, "clanHeadhuntingBD")) {
				this._clanHeadhuntingBD = new global::lanvetor.evtedor.gameData.ClanHeadhuntingBattleData(global::haxe.lang.Runtime.getField(value, "clanHeadhuntingBD", 441082587, true));
			}
			if (Reflect.hasField(value, "clanMember")) {
				this._clanMember = new global::lanvetor.evtedor.gameData.ClanMemberBattleData(global::haxe.lang.Runtime.getField(value, "clanMember", 507855568, true));
			}
			if (Reflect.hasField(value, "clanWarFirstPeriod")) {
				this._clanWarFirstPeriod = (int?) ((int) global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "clanWarFirstPeriod", 988155775, true)));
			}
			if (Reflect.hasField(value, "npcChain")) {
				this._npcChain = new global::lanvetor.evtedor.gameData.NpcChainBattleData(global::haxe.lang.Runtime.getField(value, "npcChain", 860273504, true));
			}
		}
		
		/// <summary>
		/// Each event fires only from Dispatch, after the field has been replaced at this level.
		/// The constructor raises none of them, and changes forwarded into a nested object do not
		/// raise them.
		/// </summary>
		public event Action<NpcChainBattleData> npcChainChanged;
		public event Action<int?> clanWarFirstPeriodChanged;
		public event Action<ClanMemberBattleData> clanMemberChanged;
		public event Action<ClanHeadhuntingBattleData> clanHeadhuntingBDChanged;
		public event Action<string> cellIdChanged;
		public event Action<ClanCarrierBattleData> carrierChanged;
		public event Action<int?> battleReportIdChanged;
		
		/// <summary>
		/// The properties are read-only views over the protected getters. Outside code can change
		/// state only through Dispatch.
		/// </summary>
		public NpcChainBattleData npcChain { get {
			return this._get_npcChain();
		}}
		
		public int? clanWarFirstPeriod { get {
			return this._get_clanWarFirstPeriod();
		}}
		
		public ClanMemberBattleData clanMember { get {
			return this._get_clanMember();
		}}
		
		public ClanHeadhuntingBattleData clanHeadhuntingBD { get {
			return this._get_clanHeadhuntingBD();
		}}
		
		public string cellId { get {
			return this._get_cellId();
		}}
		
		public ClanCarrierBattleData carrier { get {
			return this._get_carrier();
		}}
		
		public int? battleReportId { get {
			return this._get_battleReportId();
		}}

		protected int? _get_battleReportId () {
			return this._battleReportId;
		}


		protected ClanCarrierBattleData _get_carrier () {
			return this._carrier;
		}


		protected string _get_cellId () {
			return this._cellId;
		}


		protected ClanHeadhuntingBattleData _get_clanHeadhuntingBD () {
			return this._clanHeadhuntingBD;
		}


		protected ClanMemberBattleData _get_clanMember () {
			return this._clanMember;
		}


		protected int? _get_clanWarFirstPeriod () {
			return this._clanWarFirstPeriod;
		}


		protected NpcChainBattleData _get_npcChain () {
			return this._npcChain;
		}

		/// <summary>
		/// The path is a stack whose top is the next segment to apply. For example, with path
		/// ["carrier", X] and "carrier" on top, popping "carrier" leaves X, so the remainder goes
		/// to the carrier object's Dispatch.
		/// </summary>
		public virtual bool Dispatch (Stack<string> path, object value) {
			string key = ((string) path.Pop() );
			// Despite its name, isFinal is true when segments remain after the pop. So the "not
			// isFinal" branches handle the leaf case, where this level's field itself is replaced.
			bool isFinal = path.Count > 0;
			switch (key) {
				case "battleReportId":{
					if ( ! ( isFinal ) ) {
						// A null value clears the field, and the event then reports null. Any
						// other value goes through the runtime int conversion.
						this._battleReportId = (value == null) ? ((int?) null ) : ((int) global::haxe.lang.Runtime.toInt(value));
						if (this.battleReportIdChanged != null) {
							this.battleReportIdChanged(this._battleReportId);
						}
					}
					 else {
						// Scalar fields have no children, so a path that continues below one of
						// them is refused with an exception rather than ignored.
						throw new global::System.Exception("Invalid change dispatch: battleReportId");
					}
					break;
				}
				
				case "carrier":{
					if ( ! ( isFinal ) ) {
						// A non-null value replaces the whole carrier object with a new instance.
						// Handlers holding the old instance keep a detached copy that gets no
						// further updates.
						this._carrier = (value == null) ? ((ClanCarrierBattleData) null ) : new global::lanvetor.evtedor.gameData.ClanCarrierBattleData(value);
						if (this.carrierChanged != null) {
							this.carrierChanged(this._carrier);
						}
					}
					 else {
						// The nested object must already exist. If carrier is null, the forwarded
						// call fails before anything is applied.
						this.carrier.Dispatch(path, value);
					}
					break;
				}
				
				case "cellId":{
					if ( ! ( isFinal ) ) {
						this._cellId = (value == null) ? ((string) null ) : global::haxe.lang.Runtime.toString(value);
						if (this.cellIdChanged != null) {
							this.cellIdChanged(this._cellId);
						}
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: cellId");
					}
					break;
				}
				
				case "clanHeadhuntingBD":{
					if ( ! ( isFinal ) ) {
						this._clanHeadhuntingBD = (value == null) ? ((ClanHeadhuntingBattleData) null ) : new global::lanvetor.evtedor.gameData.ClanHeadhuntingBattleData(value);
						if (this.clanHeadhuntingBDChanged != null) {
							this.clanHeadhuntingBDChanged(this._clanHeadhuntingBD);
						}
					}
					 else {
						this.clanHeadhuntingBD.Dispatch(path, value);
					}
					break;
				}
				
				case "clanMember":{
					if ( ! ( isFinal ) ) {
						this._clanMember = (value == null) ? ((ClanMemberBattleData) null ) : new global::lanvetor.evtedor.gameData.ClanMemberBattleData(value);
						if (this.clanMemberChanged != null) {
							this.clanMemberChanged(this._clanMember);
						}
					}
					 else {
						this.clanMember.Dispatch(path, value);
					}
					break;
				}
				
				case "clanWarFirstPeriod":{
					if ( ! ( isFinal ) ) {
						this._clanWarFirstPeriod = (value == null) ? ((int?) null ) : ((int) global::haxe.lang.Runtime.toInt(value));
						if (this.clanWarFirstPeriodChanged != null) {
							this.clanWarFirstPeriodChanged(this._clanWarFirstPeriod);
						}
					}
					 else {
						throw new global::System.Exception("Invalid change dispatch: clanWarFirstPeriod");
					}
					break;
				}
				
				case "npcChain":{
					if ( ! ( isFinal ) ) {
						this._npcChain = (value == null) ? ((NpcChainBattleData) null ) : new global::lanvetor.evtedor.gameData.NpcChainBattleData(value);
						if (this.npcChainChanged != null) {
							this.npcChainChanged(this._npcChain);
						}
					}
					 else {
						// Deeper npcChain changes rely on the child's own Dispatch, which pops the
						// next segment in turn.
						this.npcChain.Dispatch(path, value);
					}
					break;
				}
				
				default:{
					// Pushing the key back restores the stack to the state it had on entry. A
					// caller that gets false can then pass the same path elsewhere.
					path.Push(key);
					return false;
				}
				
			}
			// True means the segment was consumed here or by a nested object, which may itself
			// have returned false. That inner result is not propagated.
			return true;
		}
	}
}
