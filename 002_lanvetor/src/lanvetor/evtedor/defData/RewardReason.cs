/*
 * Turns a loosely typed source object into a read-only record of optional reward-reason entries.
 * The constructor tests each known key with Reflect.hasField and reads the key through
 * haxe.lang.Runtime only if it is present. Most entries become nullable booleans and several
 * become strings; clanChestReward becomes a nullable int, and npcChain is wrapped in its own
 * RewardReason_npcChain. Each public property forwards to a protected _get_ method that returns
 * the stored field unchanged.
 */
namespace lanvetor.evtedor.defData {
    public class RewardReason {
        /// <summary>
        /// Like every other Nullable&lt;bool&gt; field here, this starts as null and changes only
        /// if the constructor finds the matching key. Null therefore means the source object lacked
        /// the key, while true or false is the converted value it carried.
        /// </summary>
        protected System.Nullable<bool> _blackMarket = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _buy = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _cheat = default(System.Nullable<bool>);
        
        /// <summary>
        /// This field and _contract, _inbox, _mission, _offer and _returnReward are the string
        /// entries. They stay null when their key is missing; when it is present they hold whatever
        /// haxe.lang.Runtime.toString makes of the raw value.
        /// </summary>
        protected string _chest = default(string);
        
        protected System.Nullable<bool> _clanChest = default(System.Nullable<bool>);
        
        /// <summary>
        /// The only integer entry. It is filled through haxe.lang.Runtime.toInt, so it holds a
        /// whole number when set and null when the key is absent.
        /// </summary>
        protected System.Nullable<int> _clanChestReward = default(System.Nullable<int>);
        
        protected System.Nullable<bool> _clanDonate = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _clanHeadhuntingChest = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _clanHeadhuntingFinal = default(System.Nullable<bool>);
        
        protected string _contract = default(string);
        
        protected System.Nullable<bool> _dailyReward = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _free = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _heroPartsCellBattle = default(System.Nullable<bool>);
        
        protected string _inbox = default(string);
        
        protected string _mission = default(string);
        
        /// <summary>
        /// Null unless the source has an npcChain key; when set, it is a separate object built from
        /// the nested value.
        /// </summary>
        protected lanvetor.evtedor.defData.RewardReason_npcChain _npcChain = default(lanvetor.evtedor.defData.RewardReason_npcChain);
        
        protected string _offer = default(string);
        
        protected System.Nullable<bool> _rare = default(System.Nullable<bool>);
        
        protected string _returnReward = default(string);
        
        protected System.Nullable<bool> _subscription = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _tournament = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _tutorial = default(System.Nullable<bool>);
        
        protected System.Nullable<bool> _videoOffer = default(System.Nullable<bool>);
        
        /// <summary>
        /// value is untyped: it is never cast to a concrete class, and every read goes through
        /// reflection helpers. The keys are handled one by one and none depends on another, so
        /// their order has no effect, and adding a key means adding one more guarded block. Worked
        /// example: a source holding only buy = true and clanChestReward = 3 leaves buy == true and
        /// clanChestReward == 3, with every other property null, npcChain included.
        /// </summary>
        public RewardReason(object value) {
            if (haxe.root.Reflect.hasField(value, "blackMarket")) {
                // toBool yields a plain bool, and the cast lifts it into Nullable<bool>, so a
                // present false is stored as false rather than left as null.
                this._blackMarket = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "blackMarket", 1359485147, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "buy")) {
                this._buy = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "buy", 4899654, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "cheat")) {
                this._cheat = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "cheat", 1169594131, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "chest")) {
                this._chest = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "chest", 1169598145, true));
            }
            if (haxe.root.Reflect.hasField(value, "clanChest")) {
                this._clanChest = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "clanChest", 1248560907, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "clanChestReward")) {
                // toInt converts the raw value to an int before it is wrapped into Nullable<int>.
                // No getField_f double read or truncating cast is used here, unlike the scalar
                // fields of the level definitions.
                this._clanChestReward = ((System.Nullable<int>) (haxe.lang.Runtime.toInt(haxe.lang.Runtime.getField(value, "clanChestReward", 1197830362, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "clanDonate")) {
                this._clanDonate = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "clanDonate", 1203327461, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "clanHeadhuntingChest")) {
                this._clanHeadhuntingChest = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "clanHeadhuntingChest", 1931469608, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "clanHeadhuntingFinal")) {
                this._clanHeadhuntingFinal = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "clanHeadhuntingFinal", 771988445, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "contract")) {
                this._contract = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "contract", 934403858, true));
            }
            if (haxe.root.Reflect.hasField(value, "dailyReward")) {
                this._dailyReward = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "dailyReward", 1085880360, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "free")) {
                this._free = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "free", 1136827564, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "heroPartsCellBattle")) {
                this._heroPartsCellBattle = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "heroPartsCellBattle", 1365530336, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "inbox")) {
                this._inbox = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "inbox", 1041440582, true));
            }
            if (haxe.root.Reflect.hasField(value, "mission")) {
                this._mission = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "mission", 864337996, true));
            }
            if (haxe.root.Reflect.hasField(value, "npcChain")) {
                // Unlike the other keys, this raw value is not converted here. It is handed whole
                // to RewardReason_npcChain, whose constructor reads eventId, rewardType and
                // rewardValue from it without its own presence checks.
                this._npcChain = new lanvetor.evtedor.defData.RewardReason_npcChain(haxe.lang.Runtime.getField(value, "npcChain", 860273504, true));
            }
            if (haxe.root.Reflect.hasField(value, "offer")) {
                this._offer = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "offer", 758375836, true));
            }
            if (haxe.root.Reflect.hasField(value, "rare")) {
                this._rare = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "rare", 1269059874, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "returnReward")) {
                this._returnReward = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "returnReward", 1064359999, true));
            }
            if (haxe.root.Reflect.hasField(value, "subscription")) {
                this._subscription = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "subscription", 906034973, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "tournament")) {
                this._tournament = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "tournament", 1585520105, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "tutorial")) {
                this._tutorial = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "tutorial", 45453214, true))) );
            }
            if (haxe.root.Reflect.hasField(value, "videoOffer")) {
                // This is the last guarded read, and the constructor then ends without checking
                // combinations. A source may set several reason entries at once, for example both
                // free and tutorial, and all of them are kept.
                this._videoOffer = ((System.Nullable<bool>) (haxe.lang.Runtime.toBool(haxe.lang.Runtime.getField(value, "videoOffer", 151135009, true))) );
            }
        }
        
        /// <summary>
        /// The properties are get-only, so outside code cannot change a RewardReason after
        /// construction. Only the constructor, or a subclass working through the protected fields,
        /// writes the values.
        /// </summary>
        public System.Nullable<bool> blackMarket {
            get {
                return this._get_blackMarket();
            }
        }
        
        public System.Nullable<bool> buy {
            get {
                return this._get_buy();
            }
        }
        
        public System.Nullable<bool> cheat {
            get {
                return this._get_cheat();
            }
        }
        
        public string chest {
            get {
                return this._get_chest();
            }
        }
        
        public System.Nullable<bool> clanChest {
            get {
                return this._get_clanChest();
            }
        }
        
        public System.Nullable<int> clanChestReward {
            get {
                return this._get_clanChestReward();
            }
        }
        
        public System.Nullable<bool> clanDonate {
            get {
                return this._get_clanDonate();
            }
        }
        
        public System.Nullable<bool> clanHeadhuntingChest {
            get {
                return this._get_clanHeadhuntingChest();
            }
        }
        
        public System.Nullable<bool> clanHeadhuntingFinal {
            get {
                return this._get_clanHeadhuntingFinal();
            }
        }
        
        public string contract {
            get {
                return this._get_contract();
            }
        }
        
        public System.Nullable<bool> dailyReward {
            get {
                return this._get_dailyReward();
            }
        }
        
        public System.Nullable<bool> free {
            get {
                return this._get_free();
            }
        }
        
        public System.Nullable<bool> heroPartsCellBattle {
            get {
                return this._get_heroPartsCellBattle();
            }
        }
        
        public string inbox {
            get {
                return this._get_inbox();
            }
        }
        
        public string mission {
            get {
                return this._get_mission();
            }
        }
        
        /// <summary>
        /// Returns the same RewardReason_npcChain instance on every call, so callers share one
        /// object rather than getting copies.
        /// </summary>
        public lanvetor.evtedor.defData.RewardReason_npcChain npcChain {
            get {
                return this._get_npcChain();
            }
        }
        
        public string offer {
            get {
                return this._get_offer();
            }
        }
        
        public System.Nullable<bool> rare {
            get {
                return this._get_rare();
            }
        }
        
        public string returnReward {
            get {
                return this._get_returnReward();
            }
        }
        
        public System.Nullable<bool> subscription {
            get {
                return this._get_subscription();
            }
        }
        
        public System.Nullable<bool> tournament {
            get {
                return this._get_tournament();
            }
        }
        
        public System.Nullable<bool> tutorial {
            get {
                return this._get_tutorial();
            }
        }
        
        public System.Nullable<bool> videoOffer {
            get {
                return this._get_videoOffer();
            }
        }
        
        /// <summary>
        /// The _get_ methods are protected and not virtual. They do no conversion or defaulting, so
        /// a property read returns exactly what the constructor stored, null included. A subclass
        /// can call them but cannot override them to change what the public properties return.
        /// </summary>
        protected System.Nullable<bool> _get_blackMarket() {
            return this._blackMarket;
        }
        
        protected System.Nullable<bool> _get_buy() {
            return this._buy;
        }
        
        protected System.Nullable<bool> _get_cheat() {
            return this._cheat;
        }
        
        protected string _get_chest() {
            return this._chest;
        }
        
        protected System.Nullable<bool> _get_clanChest() {
            return this._clanChest;
        }
        
        /// <summary>
        /// Returns null when clanChestReward was absent. Callers that need a number should test
        /// HasValue first; GetValueOrDefault would give 0.
        /// </summary>
        protected System.Nullable<int> _get_clanChestReward() {
            return this._clanChestReward;
        }
        
        protected System.Nullable<bool> _get_clanDonate() {
            return this._clanDonate;
        }
        
        protected System.Nullable<bool> _get_clanHeadhuntingChest() {
            return this._clanHeadhuntingChest;
        }
        
        protected System.Nullable<bool> _get_clanHeadhuntingFinal() {
            return this._clanHeadhuntingFinal;
        }
        
        protected string _get_contract() {
            return this._contract;
        }
        
        protected System.Nullable<bool> _get_dailyReward() {
            return this._dailyReward;
        }
        
        protected System.Nullable<bool> _get_free() {
            return this._free;
        }
        
        protected System.Nullable<bool> _get_heroPartsCellBattle() {
            return this._heroPartsCellBattle;
        }
        
        protected string _get_inbox() {
            return this._inbox;
        }
        
        protected string _get_mission() {
            return this._mission;
        }
        
        /// <summary>
        /// May return null, so code reading npcChain.eventId must check npcChain first whenever the
        /// source may lack the key.
        /// </summary>
        protected lanvetor.evtedor.defData.RewardReason_npcChain _get_npcChain() {
            return this._npcChain;
        }
        
        protected string _get_offer() {
            return this._offer;
        }
        
        protected System.Nullable<bool> _get_rare() {
            return this._rare;
        }
        
        protected string _get_returnReward() {
            return this._returnReward;
        }
        
        protected System.Nullable<bool> _get_subscription() {
            return this._subscription;
        }
        
        protected System.Nullable<bool> _get_tournament() {
            return this._tournament;
        }
        
        protected System.Nullable<bool> _get_tutorial() {
            return this._tutorial;
        }
        
        protected System.Nullable<bool> _get_videoOffer() {
            return this._videoOffer;
        }
    }
}
