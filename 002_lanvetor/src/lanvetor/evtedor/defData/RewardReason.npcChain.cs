/*
 * Holds the three string entries of a reward reason's npcChain. They are read once from the nested
 * source object and then exposed through get-only properties that forward to protected _get_
 * methods.
 */
namespace lanvetor.evtedor.defData {
    public class RewardReason_npcChain {
        protected string _eventId = default(string);
        
        protected string _rewardType = default(string);
        
        protected string _rewardValue = default(string);
        
        public RewardReason_npcChain(object value) {
            // All three keys are read without a Reflect.hasField check, in the order eventId,
            // rewardType, rewardValue. Each raw value goes through haxe.lang.Runtime.toString
            // before it is stored.
            this._eventId = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "eventId", 110805653, true));
            this._rewardType = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rewardType", 320871881, true));
            this._rewardValue = haxe.lang.Runtime.toString(haxe.lang.Runtime.getField(value, "rewardValue", 1072103810, true));
        }
        
        public string eventId {
            get {
                return this._get_eventId();
            }
        }
        
        public string rewardType {
            get {
                return this._get_rewardType();
            }
        }
        
        public string rewardValue {
            get {
                return this._get_rewardValue();
            }
        }
        
        protected string _get_eventId() {
            return this._eventId;
        }
        
        protected string _get_rewardType() {
            return this._rewardType;
        }
        
        protected string _get_rewardValue() {
            return this._rewardValue;
        }
    }
}
