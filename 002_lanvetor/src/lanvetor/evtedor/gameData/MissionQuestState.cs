/*
 * Holds one quest's state, built from a dynamic object and then kept current by path-based change
 * messages. The constructor reads each field by name through the haxe runtime. The fields
 * endBlock, reputationReward, rewardReceived and skipCost are read only when Reflect.hasField
 * finds them, so they stay null when absent. After construction, Dispatch is the route in this
 * class that writes the protected fields: it pops one field name from the path, replaces that
 * field with the converted value and raises the matching event. The public properties have no
 * setters and read the fields through the protected _get_ methods.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using lanvetor.evtedor.defData;

namespace lanvetor.evtedor.gameData {
	public class MissionQuestState : IDispatcher {
		public MissionQuestState(object value) {
			unchecked {
				// condition and reward are not kept as raw objects; each is wrapped in a new
				// ConditionDef or MissionQuestRewardState built from the nested value.
				this._condition = new lanvetor.evtedor.defData.ConditionDef(global::haxe.lang.Runtime.getField(value, "condition", 2083776923, true));
				// getField_f yields a double and the cast to int truncates toward zero, so a
				// stored 3.9 becomes 3.
				this._count = ((int) (global::haxe.lang.Runtime.getField_f(value, "count", 1248019663, true)) );
				this._defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "defId", 1461859584, true));
				this._difficulty = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "difficulty", 1200508475, true));
				// Optional field: when the key is missing, _endBlock keeps its default of null
				// rather than false.
				if (global::haxe.root.Reflect.hasField(value, "endBlock")) {
					this._endBlock = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "endBlock", 855246706, true))) );
				}
				
				if (global::haxe.root.Reflect.hasField(value, "reputationReward")) {
					this._reputationReward = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "reputationReward", 940830856, true))) );
				}
				
				this._requiredCount = ((int) (global::haxe.lang.Runtime.getField_f(value, "requiredCount", 52939504, true)) );
				this._reward = new global::lanvetor.evtedor.gameData.MissionQuestRewardState(global::haxe.lang.Runtime.getField(value, "reward", 186260335, true));
				if (global::haxe.root.Reflect.hasField(value, "rewardReceived")) {
					this._rewardReceived = ((bool?) (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "rewardReceived", 1586013104, true))) );
				}
				
				// seen is required and non-nullable, unlike the optional flags above.
				this._seen = global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "seen", 1280345467, true));
				if (global::haxe.root.Reflect.hasField(value, "skipCost")) {
					this._skipCost = ((int?) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "skipCost", 941206636, true))) );
				}
				
				// time stays a double with no conversion.
				this._time = global::haxe.lang.Runtime.getField_f(value, "time", 1291635725, true);
			}
		}
		
		
		/// <summary>
		/// Each event is raised by Dispatch only after its field has been replaced, so a handler
		/// that reads the property sees the new value. Nothing is raised during construction.
		/// </summary>
		public event Action<ConditionDef> conditionChanged;
		
		public event Action<int> countChanged;
		
		public event Action<string> defIdChanged;
		
		public event Action<string> difficultyChanged;
		
		public event Action<bool?> endBlockChanged;
		
		public event Action<int?> reputationRewardChanged;
		
		public event Action<int> requiredCountChanged;
		
		public event Action<MissionQuestRewardState> rewardChanged;
		
		public event Action<bool?> rewardReceivedChanged;
		
		public event Action<bool> seenChanged;
		
		public event Action<int?> skipCostChanged;
		
		public event Action<double> timeChanged;
		
		/// <summary>
		/// Applies one change addressed by a stack of field names and returns true if this object
		/// handled it. Example: a path holding only "count" with value 5 pops "count", leaves an
		/// empty stack, sets _count to 5, calls countChanged(5) and returns true. isLeaf is true
		/// when more names remain under the popped one. Every field here is replaced whole, so each
		/// known name throws in that case.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			unchecked {
				string fieldName = path.Pop();
				bool isLeaf = path.Count > 0;
				switch (fieldName) {
					case "condition": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: condition");
						} else {
							// The whole ConditionDef is rebuilt from value. Any code still holding
							// the previous instance keeps the old data, which is why the event
							// passes the new object.
							this._condition = new lanvetor.evtedor.defData.ConditionDef(value);
							if ((this.conditionChanged != null)) {
								this.conditionChanged(this._condition);
							}
							
							return true;
						}
					}
					
					
					case "count": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: count");
						} else {
							this._count = global::haxe.lang.Runtime.toInt(value);
							if ((this.countChanged != null)) {
								this.countChanged(this._count);
							}
							
							return true;
						}
					}
					
					
					case "defId": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: defId");
						} else {
							this._defId = global::haxe.lang.Runtime.toString(value);
							if ((this.defIdChanged != null)) {
								this.defIdChanged(this._defId);
							}
							
							return true;
						}
					}
					
					
					case "difficulty": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: difficulty");
						} else {
							this._difficulty = global::haxe.lang.Runtime.toString(value);
							if ((this.difficultyChanged != null)) {
								this.difficultyChanged(this._difficulty);
							}
							
							return true;
						}
					}
					
					
					case "endBlock": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: endBlock");
						} else {
							// A null value clears the optional field to null instead of being
							// converted; any other value goes through Runtime.toBool.
							this._endBlock = (value == null ? ((bool?) (null) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value)) ));
							if ((this.endBlockChanged != null)) {
								this.endBlockChanged(this._endBlock);
							}
							
							return true;
						}
					}
					
					
					case "reputationReward": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: reputationReward");
						} else {
							this._reputationReward = (value == null ? ((int?) (null) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) ));
							if ((this.reputationRewardChanged != null)) {
								this.reputationRewardChanged(this._reputationReward);
							}
							
							return true;
						}
					}
					
					
					case "requiredCount": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: requiredCount");
						} else {
							this._requiredCount = global::haxe.lang.Runtime.toInt(value);
							if ((this.requiredCountChanged != null)) {
								this.requiredCountChanged(this._requiredCount);
							}
							
							return true;
						}
					}
					
					
					case "reward": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: reward");
						} else {
							// Like condition, the reward is rebuilt as a new
							// MissionQuestRewardState rather than updated in place.
							this._reward = new lanvetor.evtedor.gameData.MissionQuestRewardState(value);
							if ((this.rewardChanged != null)) {
								this.rewardChanged(this._reward);
							}
							
							return true;
						}
					}
					
					
					case "rewardReceived": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: rewardReceived");
						} else {
							this._rewardReceived = (value == null ? ((bool?) (null) ) : ((bool?) (global::haxe.lang.Runtime.toBool(value)) ));
							if ((this.rewardReceivedChanged != null)) {
								this.rewardReceivedChanged(this._rewardReceived);
							}
							
							return true;
						}
					}
					
					
					case "seen": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: seen");
						} else {
							this._seen = global::haxe.lang.Runtime.toBool(value);
							if ((this.seenChanged != null)) {
								this.seenChanged(this._seen);
							}
							
							return true;
						}
					}
					
					
					case "skipCost": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: skipCost");
						} else {
							this._skipCost = (value == null ? ((int?) (null) ) : ((int?) (global::haxe.lang.Runtime.toInt(value)) ));
							if ((this.skipCostChanged != null)) {
								this.skipCostChanged(this._skipCost);
							}
							
							return true;
						}
					}
					
					
					case "time": {
						if (isLeaf) {
							throw new global::System.Exception("Invalid change dispatch: time");
						} else {
							this._time = global::haxe.lang.Runtime.toDouble(value);
							if ((this.timeChanged != null)) {
								this.timeChanged(this._time);
							}
							
							return true;
						}
					}
					
					
					// An unknown name is pushed back so the stack is as the caller passed it, and
					// false tells the caller that this object did not take the change.
					default: {
						path.Push(fieldName);
						return false;
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Read-only view; changes arrive only through Dispatch.
		/// </summary>
		public double time {
			get {
				return this._get_time();
			}
		}
		
		
		public int? skipCost {
			get {
				return this._get_skipCost();
			}
		}
		
		
		public bool seen {
			get {
				return this._get_seen();
			}
		}
		
		
		public bool? rewardReceived {
			get {
				return this._get_rewardReceived();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.MissionQuestRewardState reward {
			get {
				return this._get_reward();
			}
		}
		
		
		public int requiredCount {
			get {
				return this._get_requiredCount();
			}
		}
		
		
		public int? reputationReward {
			get {
				return this._get_reputationReward();
			}
		}
		
		
		public bool? endBlock {
			get {
				return this._get_endBlock();
			}
		}
		
		
		public string difficulty {
			get {
				return this._get_difficulty();
			}
		}
		
		
		public string defId {
			get {
				return this._get_defId();
			}
		}
		
		
		public int count {
			get {
				return this._get_count();
			}
		}
		
		
		public lanvetor.evtedor.defData.ConditionDef condition {
			get {
				return this._get_condition();
			}
		}
		
		
		/// <summary>
		/// Backing fields, set by the constructor and by Dispatch. The nullable ones use null to
		/// mean the source object had no such key, or that a later change cleared it.
		/// </summary>
		protected bool _seen;
		
		protected int? _skipCost;
		
		
		protected lanvetor.evtedor.gameData.MissionQuestRewardState _reward;
		
		
		protected string _defId;
		
		
		protected lanvetor.evtedor.defData.ConditionDef _condition;
		
		
		protected double _time;
		
		
		protected string _difficulty;
		
		
		protected int _requiredCount;
		
		
		protected bool? _rewardReceived;
		
		
		protected int _count;
		
		
		protected int? _reputationReward;
		
		
		protected bool? _endBlock;
		
		
		/// <summary>
		/// Each _get_ method returns its field unchanged; the public properties call these rather
		/// than reading the fields directly.
		/// </summary>
		protected double _get_time() {
			return this._time;
		}
		
		
		protected int? _get_skipCost() {
			return this._skipCost;
		}
		
		
		protected bool _get_seen() {
			return this._seen;
		}
		
		
		protected bool? _get_rewardReceived() {
			return this._rewardReceived;
		}
		
		
		protected lanvetor.evtedor.gameData.MissionQuestRewardState _get_reward() {
			return this._reward;
		}
		
		
		protected int _get_requiredCount() {
			return this._requiredCount;
		}
		
		
		protected int? _get_reputationReward() {
			return this._reputationReward;
		}
		
		
		protected bool? _get_endBlock() {
			return this._endBlock;
		}
		
		
		protected string _get_difficulty() {
			return this._difficulty;
		}
		
		
		protected string _get_defId() {
			return this._defId;
		}
		
		
		protected int _get_count() {
			return this._count;
		}
		
		
		protected lanvetor.evtedor.defData.ConditionDef _get_condition() {
			return this._condition;
		}
		
	}
}
