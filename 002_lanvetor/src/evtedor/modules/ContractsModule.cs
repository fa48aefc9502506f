/*
 * Runs the contract slots of the player's airport, all kept in context.storage under self.airport:
 * contractSlots keyed by slot id strings, completedContractsCount, nextContractsAddTime and
 * overheadResources. updateContracts is the periodic driver: it creates missing slots, resets the
 * count when its period boundary has passed, fills slots that need a contract and moves slots
 * between Ready and Blocked. Player actions take a slot through startContract (Processing),
 * finishContract (Finished) and collectContractReward, which pays rewards, keeps what did not fit
 * as overhead and then either empties the slot until the next boundary or refills it. New contract
 * data is drawn from context.defs by headquarters level, and a takenCategories list is shared
 * across the reward choices so a category is not picked twice. Every state change goes through
 * setContractState, which replaces the slot's whole state object.
 */
namespace evtedor.modules {
	/// <summary>
	/// Extends HxObject so that the reflection overrides at the end can read, write and invoke its
	/// members by name hash.
	/// </summary>
	public class ContractsModule : global::haxe.lang.HxObject {
		
		/// <summary>
		/// Builds an instance with context and conditions left null. They must be assigned, for
		/// example through __hx_setField, before any contract method runs, because every method
		/// reads context.
		/// </summary>
		public ContractsModule(global::haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Delegates to the static helper, which only stores both arguments; construction reads and
		/// writes no storage.
		/// </summary>
		public ContractsModule(Context context, ConditionProcessor conditions) {
			ContractsModule.__hx_ctor_evtedor_modules_ContractsModule(this, context, conditions);
		}
		
		protected static void __hx_ctor_evtedor_modules_ContractsModule(ContractsModule __hx_this, Context context, ConditionProcessor conditions) {
			__hx_this.context = context;
			__hx_this.conditions = conditions;
		}
		
		/// <summary>
		/// Periodic pass over all slots at the given time, and does nothing when storage has no
		/// self.airport. The order is needed: slots are created first, then the count is reset if
		/// its boundary has passed, and the processing slot id is read once before the loop. Every
		/// block check inside the loop therefore compares against the slot that was Processing when
		/// the pass began.
		/// </summary>
		public virtual void updateContracts(double time) {
			ContractsModule _gthis = this;
			// self.airport is read fresh from storage on each call, so this pass sees changes made
			// by startContract or collectContractReward just before it.
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			if (airport != null) {
				object airport1 = airport;
				// Runs before contractSlots is read, so slots added here are included in the loop
				// below.
				_gthis.contractSlotsCountCheck();
				// Resetting the count before the loop lets the slots in this same pass see the new
				// availability.
				_gthis.completedContractsCountCheck(time, airport1);
				object contractSlots = global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true);
				// Read once; newContractCheck never sets a Processing state, so this id cannot
				// change during the loop.
				string processingContractSlotId = _gthis.getProcessingContractSlotId(contractSlots);
				{
					int keyIndex = 0;
					// Slots are visited in the order orderedKeys returns.
					global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(contractSlots);
					while (keyIndex < keys.length) {
						string contractSlotId = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
						++keyIndex;
						object contractSlot = global::haxe.root.Reflect.field(contractSlots, contractSlotId);
						// A slot needs a contract when it has no state, when its state is Empty,
						// or when it has a non-Empty state with no data, unless that state is
						// Replacing. Slots that hold data, and Replacing slots, are left as they
						// are. For Empty slots, newContractCheck still waits until the state's
						// endTime.
						bool needNewContract;
						if (global::haxe.lang.Runtime.getField(contractSlot, "state", 67859985, true) != null) {
							object s = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true);
							if (s == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:28: characters 43-85)");
							}
							// An Empty slot always goes on to newContractCheck, whatever data it
							// holds.
							if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "stateId", 912399436, true)) != "Empty") {
								if (global::haxe.lang.Runtime.getField(contractSlot, "data", 1113806378, true) == null) {
									object obj = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true);
									if (obj == null) {
										throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:29: characters 54-96)");
									}
									// A Replacing slot has had its data removed by
									// replaceContract, and this pass deliberately leaves it
									// unfilled.
									needNewContract = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(obj, "stateId", 912399436, true)) != "Replacing";
								} else {
									needNewContract = false;
								}
							} else {
								needNewContract = true;
							}
						} else {
							needNewContract = true;
						}
						if (needNewContract) {
							// Only slot "0" can be held for the tutorial. When the tutorial
							// module's storage lacks a truthy tutorialStagesDone.stage8, that slot
							// gets a "fastest" contract directly through setContractData. This
							// skips both the availability count and the Empty endTime wait that
							// newContractCheck applies.
							bool tutorialPending;
							if (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(contractSlotId)) == 0) {
								object tutorialSelf = global::haxe.lang.Runtime.getField(_gthis.context.modules.tutorial.context.storage.data, "self", 1280347020, true);
								object stagesDone = (tutorialSelf != null) ? global::haxe.lang.Runtime.getField(tutorialSelf, "tutorialStagesDone", 961821781, true) : null;
								// A missing tutorial self, a missing stagesDone object or a
								// missing stage8 each count as stage 8 not done.
								object stage8 = (stagesDone != null) ? global::haxe.root.Reflect.field(stagesDone, "stage8") : null;
								tutorialPending = !(stage8 != null && global::haxe.lang.Runtime.toBool(stage8));
							} else {
								tutorialPending = false;
							}
							if (tutorialPending) {
								_gthis.setContractData(contractSlotId, time, "fastest");
							} else {
								// The availability check is on here, so an Empty slot waits for
								// its endTime and no contract is added when none are available.
								_gthis.newContractCheck(contractSlotId, true, time);
							}
						}
						// Runs for every slot, including slots that already had a contract, so
						// Ready and Blocked always follow the current count and the current
						// processing slot.
						_gthis.blockContractCheck(contractSlotId, processingContractSlotId);
					}
				}
			}
		}
		
		/// <summary>
		/// Makes sure slot keys "0" up to maxDailyContractsCount-1 exist, adding an empty object
		/// for each missing key. Existing slots and keys at or above the count are never removed,
		/// so lowering the setting keeps the extra slots. Throws when self.airport.contractSlots is
		/// absent. Example: a count of 3 with only "0" stored adds "1" and "2".
		/// </summary>
		public virtual void contractSlotsCountCheck() {
			int count = global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "maxDailyContractsCount"})));
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object tmp = (airport != null) ? global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true) : null;
			object contractSlots;
			if (tmp != null) {
				contractSlots = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:45: characters 28-82)");
			}
			{
				int i = 0;
				while (i < count) {
					int slotIndex = i++;
					// Keys are the decimal strings of the index, matching the string ids that the
					// other methods parse with parseInt.
					if (!global::haxe.root.Reflect.hasField(contractSlots, global::haxe.root.Std.@string(((object) (slotIndex))))) {
						// A new slot has neither state nor data, which updateContracts treats as
						// needing a contract.
						context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", global::haxe.root.Std.@string(((object) (slotIndex)))}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}))));
					}
				}
				
			}
		}
		
		/// <summary>
		/// Returns the id of the first slot, in orderedKeys order, whose state is Processing, or
		/// "-1" when there is none. Callers parse the result and compare it with -1. Slots without
		/// a state are skipped.
		/// </summary>
		public virtual string getProcessingContractSlotId(object contractSlots) {
			string result = "-1";
			{
				int keyIndex = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(contractSlots);
				while (keyIndex < keys.length) {
					string contractSlotId = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
					++keyIndex;
					if (global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true) != null) {
						object s = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true);
						if (s == null) {
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:61: characters 37-79)");
						}
						if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "stateId", 912399436, true)) == "Processing") {
							result = contractSlotId;
							// The scan stops at the first match, so if several slots were
							// Processing only the first would be reported.
							break;
						}
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Once time reaches nextContractsAddTime, sets completedContractsCount to 0 and moves
		/// nextContractsAddTime to the boundary after the current period. The period start is time
		/// shifted by self.tzOffset (0 when absent), rounded down to a multiple of 8.64e+07 and
		/// shifted back. The new value is that start plus 8.64e+07 plus
		/// commonVariables.globalUpdateTimeOffset.
		/// </summary>
		public virtual void completedContractsCountCheck(double time, object airport) {
			if (time >= global::haxe.lang.Runtime.getField_f(airport, "nextContractsAddTime", 84701888, true)) {
				context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "completedContractsCount"}), ((object) (0)));
				TimeZoneModule timeZone = context.modules.timeZone;
				object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
				object o = (self != null) ? global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null;
				double offset = (o != null) ? global::haxe.lang.Runtime.toDouble(o) : 0d;
				// Example with tzOffset 3,600,000 and time 100,000,000: the shifted time
				// 103,600,000 leaves a remainder of 17,200,000, so the period start is 86,400,000
				// - 3,600,000 = 82,800,000 and the stored value is 169,200,000 plus
				// globalUpdateTimeOffset. Floor applied to the value plus 0.5 rounds it to the
				// nearest whole number.
				context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "nextContractsAddTime"}), ((object) (global::System.Math.Floor(time + offset - (time + offset) % 8.64e+07 - offset + 0.5) + 8.64e+07 + global::haxe.lang.Runtime.toDouble(timeZone.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "globalUpdateTimeOffset"}))))));
			}
		}
		
		/// <summary>
		/// Moves one slot between Ready and Blocked. A Ready slot becomes Blocked when no contracts
		/// are available or another slot is Processing. A Blocked slot goes back to Ready only when
		/// contracts are available and no slot is Processing. Other states, and slots without a
		/// state, are never changed.
		/// </summary>
		public virtual void blockContractCheck(string contractSlotId, string processingContractSlotId) {
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object tmp = (airport != null) ? global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true) : null;
			object contractSlots;
			if (tmp != null) {
				contractSlots = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:85: characters 29-83)");
			}
			object contractSlot = global::haxe.root.Reflect.field(contractSlots, contractSlotId);
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
			// Throws when completedContractsCount is not stored, so a slot can only be checked
			// once the count exists.
			object tmp1 = (airport1 != null) ? ((object) (global::haxe.lang.Runtime.getField_f(airport1, "completedContractsCount", 1504075481, true))) : null;
			int completedContractsCount;
			if (tmp1 != null) {
				completedContractsCount = global::haxe.lang.Runtime.toInt(tmp1);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:87: characters 43-107)");
			}
			// Example: a maximum of 5 with 5 completed gives 0, which blocks every Ready slot; 3
			// completed gives 2.
			int availableContractsCount = global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "maxDailyContractsCount"}))) - completedContractsCount;
			if (global::haxe.lang.Runtime.getField(contractSlot, "state", 67859985, true) != null) {
				object self2 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
				object airport2 = (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "airport", 723879691, true) : null;
				object slots2 = (airport2 != null) ? global::haxe.lang.Runtime.getField(airport2, "contractSlots", 546050115, true) : null;
				// The state is read again along the full storage path, and the method throws if it
				// has disappeared since the check above.
				object slot2 = (slots2 != null) ? global::haxe.root.Reflect.field(slots2, contractSlotId) : null;
				object obj = (slot2 != null) ? global::haxe.lang.Runtime.getField(slot2, "state", 67859985, true) : null;
				object s;
				if (obj != null) {
					s = obj;
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:92: characters 33-109)");
				}
				// A processing id equal to this slot's own id is not treated as another slot, so
				// only the availability count can block the Processing slot itself, and a
				// Processing state is never rewritten here anyway.
				if (availableContractsCount <= 0 || (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(processingContractSlotId)) != -1 && processingContractSlotId != contractSlotId)) {
					if (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "stateId", 912399436, true)) == "Ready") {
						// Blocked and Ready states are written with start and end 0, which drops
						// any times held before.
						this.setContractState(contractSlotId, "Blocked", 0d, 0d);
					}
				} else {
					// Both conditions are needed to unblock: contracts available and processing id
					// -1. A slot stays Blocked while any contract is still running.
					if (availableContractsCount > 0 && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "stateId", 912399436, true)) == "Blocked" && global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(processingContractSlotId)) == -1) {
						this.setContractState(contractSlotId, "Ready", 0d, 0d);
					}
				}
			}
		}
		
		/// <summary>
		/// Returns maxDailyContractsCount minus completedContractsCount and throws when the count
		/// is not stored. Callers only test the result against 0, using &lt;= 0 or &gt; 0.
		/// </summary>
		public virtual int getAvailableContracts() {
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object tmp = (airport != null) ? ((object) (global::haxe.lang.Runtime.getField_f(airport, "completedContractsCount", 1504075481, true))) : null;
			int completedContractsCount;
			if (tmp != null) {
				completedContractsCount = global::haxe.lang.Runtime.toInt(tmp);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:110: characters 43-107)");
			}
			return global::haxe.lang.Runtime.toInt(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "maxDailyContractsCount"}))) - completedContractsCount;
		}
		
		/// <summary>
		/// Gives the slot a random contract and returns true when the slot has no state or no data,
		/// and returns false otherwise. With needAvailableToAddCheck set, it also returns false
		/// while the slot's state endTime is later than time, or when no contracts are available.
		/// Without the flag, neither the wait nor the count applies, so a slot lacking data always
		/// gets a contract.
		/// </summary>
		public virtual bool newContractCheck(string contractSlotId, bool needAvailableToAddCheck, double time) {
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object tmp = (airport != null) ? global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true) : null;
			object contractSlots;
			if (tmp != null) {
				contractSlots = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:116: characters 29-83)");
			}
			object contractSlot = global::haxe.root.Reflect.field(contractSlots, contractSlotId);
			// The endTime wait applies only when a state exists and the flag is set.
			if (global::haxe.lang.Runtime.getField(contractSlot, "state", 67859985, true) != null && needAvailableToAddCheck) {
				object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
				object airport1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
				object slots1 = (airport1 != null) ? global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true) : null;
				object slot1 = (slots1 != null) ? global::haxe.root.Reflect.field(slots1, contractSlotId) : null;
				object obj = (slot1 != null) ? global::haxe.lang.Runtime.getField(slot1, "state", 67859985, true) : null;
				object state;
				if (obj != null) {
					state = obj;
				} else {
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:122: characters 33-109)");
				}
				// This is the test that holds an Empty slot (endTime set by clearContractSlot) or
				// a Replacing slot (endTime set by replaceContract) until its time is reached.
				if (global::haxe.lang.Runtime.getField_f(state, "endTime", 790726024, true) > time) {
					return false;
				}
			}
			int availableContractsCount = this.getAvailableContracts();
			// A slot that still holds data is never given a new contract here, so callers that
			// want a replacement delete data first.
			if (global::haxe.lang.Runtime.getField(contractSlot, "state", 67859985, true) == null || global::haxe.lang.Runtime.getField(contractSlot, "data", 1113806378, true) == null) {
				if (needAvailableToAddCheck && availableContractsCount <= 0) {
					return false;
				}
				// setContractData also sets the state to Ready; blockContractCheck may then turn
				// it into Blocked.
				this.setContractData(contractSlotId, time, this.getRandomContractType());
				return true;
			}
			return false;
		}
		
		/// <summary>
		/// Replaces the contract in one slot. It resets the count if its boundary has passed and
		/// optionally charges for a speed-up. It then drops the slot's data and asks
		/// newContractCheck for a new contract, emptying the slot until the next boundary when none
		/// is given, and finally reruns the block check. Throws when contractSlots or the slot's
		/// state is missing.
		/// </summary>
		public virtual void updateContract(string contractSlotId, bool needAvailableToAddCheck, bool speedUp, double time) {
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			// Unlike the read below, a missing airport here only skips the count reset.
			if (airport != null) {
				this.completedContractsCountCheck(time, airport);
			}
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
			object tmp = (airport1 != null) ? global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true) : null;
			object contractSlots;
			if (tmp != null) {
				contractSlots = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:156: characters 23-77)");
			}
			object state = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true);
			if (state == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:157: characters 29-71)");
			}
			if (speedUp) {
				// Charges the "real" resource by the exchange price of the time left (endTime -
				// time) out of the state's full span (endTime - startTime), at the "contracts"
				// rate. The charge is made before the slot is changed.
				int exchangeTime = context.modules.resourceExchange.exchangeTime(global::haxe.lang.Runtime.getField_f(state, "endTime", 790726024, true) - time, global::haxe.lang.Runtime.getField_f(state, "endTime", 790726024, true) - global::haxe.lang.Runtime.getField_f(state, "startTime", 99632527, true), "contracts");
				context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (exchangeTime))), ResourceChangeReason.ContractReplaceSpeedUp, false, default(object));
			}
			object self2 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object o = (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "tzOffset", 1357535673, true) : null;
			// tzOffset defaults to 0 when not stored, as in the other period computations.
			double offset = (o != null) ? global::haxe.lang.Runtime.toDouble(o) : 0d;
			// A state that started before the current period's start turns off the availability
			// check, so a contract left over from an earlier period is replaced even when none are
			// available. Example: with tzOffset 0 and time 100,000,000, the period starts at
			// 86,400,000, and a startTime of 80,000,000 is earlier.
			if (global::haxe.lang.Runtime.getField_f(state, "startTime", 99632527, true) < global::System.Math.Floor(time + offset - (time + offset) % 8.64e+07 - offset + 0.5)) {
				needAvailableToAddCheck = false;
			}
			// Data is deleted first so that newContractCheck sees the slot as needing a contract.
			// If the flag is still on and the state's endTime is later than time, newContractCheck
			// returns false and the slot is emptied instead.
			context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data"}));
			if (!this.newContractCheck(contractSlotId, needAvailableToAddCheck, time)) {
				TimeZoneModule timeZone = context.modules.timeZone;
				// Empty until the next boundary plus globalUpdateTimeOffset, the same value that
				// completedContractsCountCheck computes.
				this.clearContractSlot(contractSlotId, time, global::System.Math.Floor(time + offset - (time + offset) % 8.64e+07 - offset + 0.5) + 8.64e+07 + global::haxe.lang.Runtime.toDouble(timeZone.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "globalUpdateTimeOffset"}))));
			}
			// The processing id comes from contractSlots as fetched above.
			this.blockContractCheck(contractSlotId, this.getProcessingContractSlotId(contractSlots));
		}
		
		/// <summary>
		/// Removes the contract data and sets the slot to Empty. endTime is the earliest time at
		/// which newContractCheck, when it checks availability, will refill the slot.
		/// </summary>
		public virtual void clearContractSlot(string contractSlotId, double startTime, double endTime) {
			context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data"}));
			// startTime and endTime go into the new state unchanged.
			this.setContractState(contractSlotId, "Empty", startTime, endTime);
		}
		
		public virtual void setContractState(string contractSlotId, string stateId, double startTime, double endTime) {
			// Writes a fresh state object holding only stateId, startTime and endTime, replacing
			// the previous object whole, so no other state field survives a change.
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "state"}), ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{stateId}, new int[]{99632527, 790726024}, new double[]{startTime, endTime}))));
		}
		
		/// <summary>
		/// Builds new data for the given type, stores it and sets the state to Ready with zero
		/// times. getNewContractData draws random rewards, so calling this again for the same slot
		/// gives different rewards.
		/// </summary>
		public virtual void setContractData(string contractSlotId, double time, string contractType) {
			context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data"}));
			object newContractData = this.getNewContractData(contractType);
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data"}), newContractData);
			// Ready here does not consider availability; the next blockContractCheck decides
			// whether the slot stays Ready.
			this.setContractState(contractSlotId, "Ready", 0d, 0d);
		}
		
		/// <summary>
		/// Starts the contract in a slot. It pays the levelInfo.cost, passing spendReal on to
		/// spendResources, sets Processing from time to time + duration, increments
		/// completedContractsCount and reruns updateContracts. It then marks the airport map item
		/// as processing for the same span. Throws when the slot has no data or no duration. The
		/// count rises when a contract starts, so getAvailableContracts drops as soon as one
		/// begins.
		/// </summary>
		public virtual void startContract(string contractSlotId, bool spendReal, double time) {
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object slots = (airport != null) ? global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true) : null;
			object slot = (slots != null) ? global::haxe.root.Reflect.field(slots, contractSlotId) : null;
			object tmp = (slot != null) ? global::haxe.lang.Runtime.getField(slot, "data", 1113806378, true) : null;
			object contractData;
			if (tmp != null) {
				contractData = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:213: characters 28-103)");
			}
			// The cost object is passed to spendResources as stored in levelInfo, with a
			// StartContract reason carrying the contract type.
			context.modules.player.spendResources(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(contractData, "levelInfo", 2072677394, true), "cost", 1103412813, true), ResourceChangeReason.StartContract(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true))), spendReal, default(object));
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
			object slots1 = (airport1 != null) ? global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true) : null;
			object slot1 = (slots1 != null) ? global::haxe.root.Reflect.field(slots1, contractSlotId) : null;
			object data1 = (slot1 != null) ? global::haxe.lang.Runtime.getField(slot1, "data", 1113806378, true) : null;
			object levelInfo1 = (data1 != null) ? global::haxe.lang.Runtime.getField(data1, "levelInfo", 2072677394, true) : null;
			object tmp1 = (levelInfo1 != null) ? ((object) (global::haxe.lang.Runtime.getField_f(levelInfo1, "duration", 344854356, true))) : null;
			double duration;
			if (tmp1 != null) {
				duration = global::haxe.lang.Runtime.toDouble(tmp1);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:216: characters 83-177)");
			}
			// Example: time 1,000 and duration 600 give a Processing state from 1,000 to 1,600.
			this.setContractState(contractSlotId, "Processing", time, (time + duration));
			object self2 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport2 = (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "airport", 723879691, true) : null;
			object tmp2 = (airport2 != null) ? ((object) (global::haxe.lang.Runtime.getField_f(airport2, "completedContractsCount", 1504075481, true))) : null;
			int completedContractsCount;
			if (tmp2 != null) {
				completedContractsCount = global::haxe.lang.Runtime.toInt(tmp2);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:218: characters 43-107)");
			}
			// The stored count is replaced by the value read just above plus one.
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "completedContractsCount"}), ((object) ((completedContractsCount + 1))));
			// Runs after the state is Processing, so blockContractCheck turns every other Ready
			// slot into Blocked.
			this.updateContracts(time);
			object airportMapItem = context.modules.map.getAirport();
			// Throws with a message saying that an airport is needed to run contracts when the map
			// has no airport item.
			if (airportMapItem == null) {
				throw global::haxe.lang.HaxeException.wrap("Чтобы выполнять контракты, нужен аэропорт");
			}
			StateMapStorage mapStorage = context.modules.mapStorage;
			object self3 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport3 = (self3 != null) ? global::haxe.lang.Runtime.getField(self3, "airport", 723879691, true) : null;
			object slots3 = (airport3 != null) ? global::haxe.lang.Runtime.getField(airport3, "contractSlots", 546050115, true) : null;
			object slot3 = (slots3 != null) ? global::haxe.root.Reflect.field(slots3, contractSlotId) : null;
			object data3 = (slot3 != null) ? global::haxe.lang.Runtime.getField(slot3, "data", 1113806378, true) : null;
			object levelInfo3 = (data3 != null) ? global::haxe.lang.Runtime.getField(data3, "levelInfo", 2072677394, true) : null;
			object obj = (levelInfo3 != null) ? ((object) (global::haxe.lang.Runtime.getField_f(levelInfo3, "duration", 344854356, true))) : null;
			double processingDuration;
			if (obj != null) {
				processingDuration = global::haxe.lang.Runtime.toDouble(obj);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:233: characters 29-123)");
			}
			// The map item state uses lower-case "processing" and the same start and end as the
			// slot's state.
			mapStorage.setMapItemState(airportMapItem, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"processing"}, new int[]{99632527, 790726024}, new double[]{time, (time + processingDuration)}));
		}
		
		/// <summary>
		/// Ends a slot's contract. This is allowed only on the primary owned map, and it needs the
		/// slot's state and data. It optionally charges for a speed-up, sets Finished while keeping
		/// the original start and end, rechecks blocking on all slots and sets the airport map item
		/// to idle.
		/// </summary>
		public virtual void finishContract(string contractSlotId, bool speedUp, double time) {
			if (!context.modules.map.isPrimaryOwnedMap()) {
				// The message states that a contract cannot be finished on a map that is not the
				// player's own.
				throw global::haxe.lang.HaxeException.wrap("Нельзя заканчивать выполнение контракта не на своей карте!");
			}
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object slots = (airport != null) ? global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true) : null;
			object slot = (slots != null) ? global::haxe.root.Reflect.field(slots, contractSlotId) : null;
			object tmp = (slot != null) ? global::haxe.lang.Runtime.getField(slot, "state", 67859985, true) : null;
			object contractSlotState;
			if (tmp != null) {
				contractSlotState = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:241: characters 29-105)");
			}
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
			object slots1 = (airport1 != null) ? global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true) : null;
			object slot1 = (slots1 != null) ? global::haxe.root.Reflect.field(slots1, contractSlotId) : null;
			object tmp1 = (slot1 != null) ? global::haxe.lang.Runtime.getField(slot1, "data", 1113806378, true) : null;
			object contractData;
			if (tmp1 != null) {
				contractData = tmp1;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:242: characters 28-103)");
			}
			if (speedUp) {
				// The price is the exchange of the time left (endTime - time) over the level's
				// duration, paid in the real resource with a ContractSpeedUp reason that carries
				// the contract type.
				int exchangeTime = context.modules.resourceExchange.exchangeTime(global::haxe.lang.Runtime.getField_f(contractSlotState, "endTime", 790726024, true) - time, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(contractData, "levelInfo", 2072677394, true), "duration", 344854356, true), "contracts");
				ResourceChangeReason rr = ResourceChangeReason.ContractSpeedUp(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true)));
				context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (exchangeTime))), rr, false, default(object));
			}
			// Keeping startTime lets collectContractReward tell whether the contract began in the
			// current period.
			this.setContractState(contractSlotId, "Finished", global::haxe.lang.Runtime.getField_f(contractSlotState, "startTime", 99632527, true), global::haxe.lang.Runtime.getField_f(contractSlotState, "endTime", 790726024, true));
			object self2 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport2 = (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "airport", 723879691, true) : null;
			object tmp3 = (airport2 != null) ? global::haxe.lang.Runtime.getField(airport2, "contractSlots", 546050115, true) : null;
			object contractSlots;
			if (tmp3 != null) {
				contractSlots = tmp3;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:251: characters 29-83)");
			}
			{
				int keyIndex = 0;
				global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(contractSlots);
				while (keyIndex < keys.length) {
					string contractSlotId1 = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
					++keyIndex;
					// Every slot is checked with "-1", meaning no slot is Processing, so Blocked
					// slots return to Ready wherever contracts are still available.
					this.blockContractCheck(contractSlotId1, "-1");
				}
			}
			object airportMapItem = context.modules.map.getAirport();
			// The idle map state has start time and end 0.
			context.modules.mapStorage.setMapItemState(airportMapItem, new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0d}));
		}
		
		/// <summary>
		/// Lets the player buy back the contract count. It charges the real resource for the time
		/// left until the next boundary and sets completedContractsCount to 0. It pulls every Empty
		/// slot's endTime back to time so the slot can be refilled at once, then runs
		/// updateContracts. nextContractsAddTime is not changed, so the regular reset still happens
		/// at that boundary.
		/// </summary>
		public virtual void resetCompletedContractsCount(double time) {
			ContractsModule _gthis = this;
			TimeZoneModule timeZone = context.modules.timeZone;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object o = (self != null) ? global::haxe.lang.Runtime.getField(self, "tzOffset", 1357535673, true) : null;
			double tz = (o != null) ? global::haxe.lang.Runtime.toDouble(o) : 0d;
			// Example with tzOffset 0, globalUpdateTimeOffset 0 and time 100,000,000: the next
			// boundary is 172,800,000 and 72,800,000 remains, which is passed as both the time
			// left and the full span.
			double remainingTime = global::System.Math.Floor(time + tz - (time + tz) % 8.64e+07 - tz + 0.5) + 8.64e+07 + global::haxe.lang.Runtime.toDouble(timeZone.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "globalUpdateTimeOffset"}))) - time;
			int exchangeTime = context.modules.resourceExchange.exchangeTime(remainingTime, remainingTime, "contracts");
			context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (exchangeTime))), ResourceChangeReason.CompletedContractsCountReset, false, default(object));
			// The count is reset before the slots are refilled, so updateContracts sees the
			// restored availability.
			context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "completedContractsCount"}), ((object) (0)));
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
			if (airport != null) {
				object contractSlots = global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true);
				{
					int keyIndex = 0;
					global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(contractSlots);
					while (keyIndex < keys.length) {
						string contractSlotId = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
						++keyIndex;
						object obj = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true);
						// Only Empty slots are touched; Ready, Blocked, Processing, Finished and
						// Replacing slots keep their times.
						if (obj != null && global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(obj, "stateId", 912399436, true)) == "Empty") {
							// Only endTime is written, and stateId and startTime stay. With
							// endTime equal to time, the endTime > time test in newContractCheck
							// no longer holds the slot.
							_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "state", "endTime"}), ((object) (time)));
						}
					}
				}
			}
			this.updateContracts(time);
		}
		
		/// <summary>
		/// Drops the slot's data and marks it Replacing until time plus
		/// commonVariables.manuallyReplaceContractDelay. updateContracts leaves Replacing slots
		/// without data alone. updateContract, called with its availability check on, waits in
		/// newContractCheck until that end before giving a new contract.
		/// </summary>
		public virtual void replaceContract(string contractSlotId, double time) {
			context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data"}));
			this.setContractState(contractSlotId, "Replacing", time, (time + global::haxe.lang.Runtime.toDouble(context.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "manuallyReplaceContractDelay"})))));
		}
		
		/// <summary>
		/// Picks a contract type key from contractSettings.levelWeights at the headquarters level
		/// index. It calls the random module's weightedRandom over that object's keys, with a
		/// callback that holds the weights object. Throws when self.levels.headquarters is missing.
		/// </summary>
		public virtual string getRandomContractType() {
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object levels = (self != null) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null;
			object tmp = (levels != null) ? global::haxe.root.Reflect.field(levels, "headquarters") : null;
			int headquartersLevel;
			if (tmp != null) {
				headquartersLevel = global::haxe.lang.Runtime.toInt(tmp);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:294: characters 23-92)");
			}
			// The headquarters level is used directly as an array index, so levelWeights needs an
			// entry for every reachable level.
			object weights = ((global::haxe.root.Array) (context.defs._get(new global::haxe.root.Array(new object[]{"contractSettings", "levelWeights"})))).__get(headquartersLevel);
			return global::haxe.lang.Runtime.toString(context.modules.random.weightedRandom(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(weights), new ContractsModule_getRandomContractType_297__Fun(weights)));
		}
		
		/// <summary>
		/// Builds contract data for a type from contracts.&lt;type&gt;.levels[headquarters level],
		/// copied with copyObjectDynamic before use, and throws when the type has no def or no
		/// level is stored. The result holds icon, contractType and levelInfo with cost, duration,
		/// baseReward and optionalRewards.
		/// </summary>
		public virtual object getNewContractData(string contractType) {
			object def = context.defs._get(new global::haxe.root.Array(new object[]{"contracts", contractType}));
			if (def == null) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:303: characters 28-76)");
			}
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object levels = (self != null) ? global::haxe.lang.Runtime.getField(self, "levels", 609205871, true) : null;
			object tmp = (levels != null) ? global::haxe.root.Reflect.field(levels, "headquarters") : null;
			int headquartersLevel;
			if (tmp != null) {
				headquartersLevel = global::haxe.lang.Runtime.toInt(tmp);
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:304: characters 24-91)");
			}
			// Working on a copy keeps the defs entry unchanged while the reward choices read the
			// level.
			object contractLevelDef = global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(def, "levels", 609205871, true))).__get(headquartersLevel));
			// Shared by the base choice and every optional choice, so a resource type taken by the
			// base reward is not offered again and at most one category containing "Part" is
			// picked.
			global::haxe.root.Array takenCategories = new global::haxe.root.Array(new object[]{});
			// The base reward is chosen before the optional ones, so its resource type is already
			// in takenCategories when they are drawn.
			object baseRewardCategory = this.chooseBaseContractRewardCategory(contractLevelDef, takenCategories);
			object cost = global::haxe.lang.Runtime.getField(contractLevelDef, "cost", 1103412813, true);
			double duration = global::haxe.lang.Runtime.getField_f(contractLevelDef, "duration", 344854356, true);
			object baseReward = this.getRewardFromCategory(baseRewardCategory);
			global::haxe.root.Array optionalRewards = this.chooseOptionalContractRewards(contractLevelDef, takenCategories);
			object levelInfo = new global::haxe.lang.DynamicObject(new int[]{1103412813, 1609273956, 1665817184}, new object[]{cost, optionalRewards, baseReward}, new int[]{344854356}, new double[]{duration});
			string icon = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(def, "icon", 1169352569, true));
			return new global::haxe.lang.DynamicObject(new int[]{1169352569, 1420160748, 2072677394}, new object[]{icon, contractType, levelInfo}, new int[]{}, new double[]{});
		}
		
		/// <summary>
		/// Draws optionalRewardCount rewards, truncated to int, each from a fresh category choice
		/// that extends takenCategories. The count must be at least 1 or the method throws.
		/// </summary>
		public virtual global::haxe.root.Array chooseOptionalContractRewards(object contractLevelDef, global::haxe.root.Array takenCategories) {
			int optionalRewardCountMax = ((int) (global::haxe.lang.Runtime.getField_f(contractLevelDef, "optionalRewardCount", 1823118112, true)));
			if (optionalRewardCountMax < 1) {
				throw global::haxe.lang.HaxeException.wrap("Кол-во наград в контракте < 1");
			}
			global::haxe.root.Array rewards = new global::haxe.root.Array(new object[]{});
			int i = 0;
			while (i < optionalRewardCountMax) {
				++i;
				rewards.push(this.getRewardFromCategory(this.chooseOptionalContractRewardCategory(contractLevelDef, takenCategories)));
			}
			return rewards;
		}
		
		/// <summary>
		/// Turns a category's reward template into a concrete reward with a random amount. The kind
		/// is the first field name of the reward object. Consumables and hero parts take an integer
		/// from min to max; resources take amount plus or minus a tenth, each bound truncated.
		/// Unknown kinds throw.
		/// </summary>
		public virtual object getRewardFromCategory(object rewardCategory) {
			object optionalReward = null;
			object rewardData = global::haxe.lang.Runtime.getField(rewardCategory, "reward", 186260335, true);
			// Only the first name returned by Reflect.fields is looked at, so each reward template
			// is expected to carry a single kind key.
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(rewardData).__get(0))) {
				case "heroBoostConsumables":
					{
						object consumableData = global::haxe.lang.Runtime.getField(rewardData, "heroBoostConsumables", 758636583, true);
						int rewardMin = ((int) (global::haxe.lang.Runtime.getField_f(consumableData, "min", 5443986, true)));
						int rewardMax = ((int) (global::haxe.lang.Runtime.getField_f(consumableData, "max", 5442212, true)));
						string reward = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumableData, "id", 23515, true));
						// Example with min 2, max 4 and random() 0.7: 2 + int(0.7 × 3) = 4.
						int amount = rewardMin + ((int) (this.context.modules.random.random() * (rewardMax - rewardMin + 1)));
						// The result keeps id and replaces min and max with a single amount, the
						// shape collectContractReward reads.
						object optionalReward1 = new global::haxe.lang.DynamicObject(new int[]{23515}, new object[]{reward}, new int[]{1426264536}, new double[]{amount});
						optionalReward = new global::haxe.lang.DynamicObject(new int[]{758636583}, new object[]{optionalReward1}, new int[]{}, new double[]{});
						break;
					}
				
				case "heroPart":
					{
						object heroPartRewardData = global::haxe.lang.Runtime.getField(rewardData, "heroPart", 1472908557, true);
						int rewardMin1 = ((int) (global::haxe.lang.Runtime.getField_f(heroPartRewardData, "min", 5443986, true)));
						int rewardMax1 = ((int) (global::haxe.lang.Runtime.getField_f(heroPartRewardData, "max", 5442212, true)));
						string reward1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPartRewardData, "defId", 1461859584, true));
						int amount1 = rewardMin1 + ((int) (this.context.modules.random.random() * (rewardMax1 - rewardMin1 + 1)));
						object optionalReward2 = new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{reward1}, new int[]{1426264536}, new double[]{amount1});
						optionalReward = new global::haxe.lang.DynamicObject(new int[]{1472908557}, new object[]{optionalReward2}, new int[]{}, new double[]{});
						break;
					}
				
				case "resource":
					{
						object resourceRewardData = global::haxe.lang.Runtime.getField(rewardData, "resource", 312499406, true);
						// Example amount 55: a tenth is 5.5, truncated to 5, so the range is 50 to
						// 60; amount 9 gives a spread of 0 and is always 9.
						int rewardMin2 = ((int) (global::haxe.lang.Runtime.getField_f(resourceRewardData, "amount", 1426264536, true))) - ((int) (((int) (global::haxe.lang.Runtime.getField_f(resourceRewardData, "amount", 1426264536, true))) / 10d));
						int rewardMax2 = ((int) (global::haxe.lang.Runtime.getField_f(resourceRewardData, "amount", 1426264536, true))) + ((int) (((int) (global::haxe.lang.Runtime.getField_f(resourceRewardData, "amount", 1426264536, true))) / 10d));
						string reward2 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceRewardData, "type", 1292432058, true));
						int amount2 = rewardMin2 + ((int) (this.context.modules.random.random() * (rewardMax2 - rewardMin2 + 1)));
						object optionalReward3 = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{reward2}, new int[]{1426264536}, new double[]{amount2});
						optionalReward = new global::haxe.lang.DynamicObject(new int[]{312499406}, new object[]{optionalReward3}, new int[]{}, new double[]{});
						break;
					}
				
				default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
				
			}
			
			return optionalReward;
		}
		
		/// <summary>
		/// Chooses from contractLevelDef.baseRewardCategories.resources, read with throwErrors off,
		/// and records the chosen reward's resource type in takenCategories. Consumable and hero
		/// part choices record nothing.
		/// </summary>
		public virtual object chooseBaseContractRewardCategory(object contractLevelDef, global::haxe.root.Array takenCategories) {
			object chosenRewardCategory = this.chooseContractRewardCategory(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(contractLevelDef, "baseRewardCategories", 546812252, true), "resources", 967890917, false))), takenCategories);
			object rewardData = global::haxe.lang.Runtime.getField(chosenRewardCategory, "reward", 186260335, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(rewardData).__get(0))) {
				case "heroBoostConsumables":
					{
						break;
					}
				
				case "heroPart":
					{
						break;
					}
				
				case "resource":
					{
						// Recording the type makes later resource rewards of the same type
						// unavailable in chooseContractRewardCategory.
						takenCategories.push(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(rewardData, "resource", 312499406, true), "type", 1292432058, true)));
						break;
					}
				
				default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
				
			}
			
			return chosenRewardCategory;
		}
		
		/// <summary>
		/// Picks one urn from optionalRewardUrns with equal chance, then draws category ids from
		/// its weights until one is neither in takenCategories nor a second "Part" id. The urn must
		/// contain at least one id that passes, since the loop ends only on one. The reward is then
		/// chosen from optionalRewardCategories[id].
		/// </summary>
		public virtual object chooseOptionalContractRewardCategory(object contractLevelDef, global::haxe.root.Array takenCategories) {
			object rewardsWeightContainer = null;
			int rewardWeightContainerIndex = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(contractLevelDef, "optionalRewardUrns", 1421311665, true))).length - 1;
			// Example with 3 urns: the index is int(random() × 3), so random() 0.5 picks urn 1.
			// The urn is copied before use.
			rewardsWeightContainer = global::evtedor.core.CopyObject.copyObjectDynamic(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(contractLevelDef, "optionalRewardUrns", 1421311665, true))).__get(((int) (this.context.modules.random.random() * (rewardWeightContainerIndex + 1)))));
			string optionalRewardCategoryId = null;
			while (true) {
				optionalRewardCategoryId = global::haxe.lang.Runtime.toString(this.context.modules.random.weightedRandom(global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(rewardsWeightContainer), new ContractsModule_chooseOptionalContractRewardCategory_383__Fun(rewardsWeightContainer)));
				// An id passes when it is not taken and either no "Part" id has been taken yet or
				// this id does not contain "Part".
				if (takenCategories.indexOf(optionalRewardCategoryId, null) == -1 && (takenCategories.indexOf("Part", null) == -1 || global::haxe.lang.StringExt.indexOf(optionalRewardCategoryId, "Part", null) == -1)) {
					break;
				}
			}
			// Any id containing "Part" is recorded as just "Part", which bars all Part ids
			// afterwards; other ids are recorded as they are.
			if (global::haxe.lang.StringExt.indexOf(optionalRewardCategoryId, "Part", null) != -1) {
				takenCategories.push("Part");
			} else {
				takenCategories.push(optionalRewardCategoryId);
			}
			object rewardCategory = global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(contractLevelDef, "optionalRewardCategories", 1986381547, true), optionalRewardCategoryId);
			// The same takenCategories list is passed on, so resource rewards inside the category
			// also skip types already used.
			object chosenRewardCategory = this.chooseContractRewardCategory(((global::haxe.root.Array) (rewardCategory)), takenCategories);
			return chosenRewardCategory;
		}
		
		/// <summary>
		/// Filters rewards to those available and picks one with weightedRandom. Consumables are
		/// always available. A hero part is available when its hero def has no restriction or the
		/// restrictions module says the restriction is met, and the method throws when the hero def
		/// is missing. A resource is available when its type is not in takenCategories. Unknown
		/// kinds throw.
		/// </summary>
		public virtual object chooseContractRewardCategory(global::haxe.root.Array rewards, global::haxe.root.Array takenCategories) {
			ContractsModule _gthis = this;
			global::haxe.root.Array availableRewards = new global::haxe.root.Array(new object[]{});
			{
				int rewardIndex = 0;
				while (rewardIndex < rewards.length) {
					object reward = rewards.__get(rewardIndex);
					++rewardIndex;
					object rewardData = global::haxe.lang.Runtime.getField(reward, "reward", 186260335, true);
					bool isAvailable = false;
					switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(rewardData).__get(0))) {
						case "heroBoostConsumables":
							{
								isAvailable = true;
								break;
							}
						
						case "heroPart":
							{
								bool isAvailable1 = true;
								object heroDef = _gthis.context.defs._get(new global::haxe.root.Array(new object[]{"heroes", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(rewardData, "heroPart", 1472908557, true), "defId", 1461859584, true))}));
								if (heroDef == null) {
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:400: characters 13-52)");
								}
								object consRestr = global::haxe.lang.Runtime.getField(heroDef, "restriction", 996864012, true);
								if (consRestr != null) {
									isAvailable1 = _gthis.context.modules.restrictions.areRestrictionsMet(consRestr);
								}
								isAvailable = isAvailable1;
								break;
							}
						
						case "resource":
							{
								// Only types recorded so far are excluded; this method itself
								// records nothing.
								isAvailable = takenCategories.indexOf(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(rewardData, "resource", 312499406, true), "type", 1292432058, true)), null) == -1;
								break;
							}
						
						default:
							{
								throw global::haxe.lang.HaxeException.wrap("invalid choice");
							}
						
					}
					
					if (isAvailable) {
						availableRewards.push(reward);
					}
				}
				
			}
			RandomModule random = this.context.modules.random;
			global::haxe.root.Array availableRewards1 = availableRewards;
			ContractsModule_chooseContractRewardCategory_422__Fun fun;
			// The weight callback is one shared instance, created on first use and kept in
			// __hx_current.
			if (ContractsModule_chooseContractRewardCategory_422__Fun.__hx_current != null) {
				fun = ContractsModule_chooseContractRewardCategory_422__Fun.__hx_current;
			} else {
				fun = new ContractsModule_chooseContractRewardCategory_422__Fun();
				ContractsModule_chooseContractRewardCategory_422__Fun.__hx_current = fun;
			}
			return random.weightedRandom(availableRewards1, fun);
		}
		
		/// <summary>
		/// Retries adding every stored overhead resource. addOneResource returns what did not fit,
		/// which is stored back, and types that were fully added are deleted. Once no keys remain,
		/// overheadResources is removed. Does nothing when there is no airport or no overhead.
		/// </summary>
		public virtual void collectOverheadResources(double time) {
			ContractsModule _gthis = this;
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			if (airport != null) {
				object airport1 = airport;
				if (global::haxe.lang.Runtime.getField(airport1, "overheadResources", 603624657, true) != null) {
					object overheadResources = global::haxe.lang.Runtime.getField(airport1, "overheadResources", 603624657, true);
					if (overheadResources == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:432: characters 41-73)");
					}
					{
						int keyIndex = 0;
						global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(overheadResources);
						while (keyIndex < keys.length) {
							string type = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
							++keyIndex;
							int amount = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(overheadResources, type));
							// Example: with 300 stored and room for 200, addOneResource returns
							// 100, which is written back.
							int remainsAmount = _gthis.context.modules.player.addOneResource(type, amount, ResourceChangeReason.ContractReward("overhead"));
							if (remainsAmount > 0) {
								_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources", type}), ((object) (remainsAmount)));
							} else {
								_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources", type}));
							}
						}
					}
					object obj1 = global::haxe.lang.Runtime.getField(airport1, "overheadResources", 603624657, true);
					if (obj1 == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:443: characters 37-69)");
					}
					// Removing the empty object leaves overheadResources absent, the same as
					// before any leftovers were stored.
					if (global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(obj1).length == 0) {
						_gthis.context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources"}));
					}
				}
			}
		}
		
		/// <summary>
		/// Cuts the resource rewards of every Finished slot that still has data, and the stored
		/// overhead, by a factor per type. It returns a map from resource type to the total amount
		/// removed. For each resource entry the kept amount is int(amount ×
		/// resRemoveMultiplier[type]), and the removed part is amount minus that. Consumable and
		/// hero part rewards are untouched, as are slots in any other state.
		/// </summary>
		public virtual object applyPlundering(object resRemoveMultiplier) {
			ContractsModule _gthis = this;
			object removedResources = new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{});
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			if (airport != null) {
				object airport1 = airport;
				object contractSlots = global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true);
				_gthis.getProcessingContractSlotId(contractSlots);
				{
					int keyIndex = 0;
					global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(contractSlots);
					while (keyIndex < keys.length) {
						string contractSlotId = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
						++keyIndex;
						object contractSlot = global::haxe.root.Reflect.field(contractSlots, contractSlotId);
						bool flag;
						if (global::haxe.lang.Runtime.getField(contractSlot, "state", 67859985, true) != null) {
							object s = global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(contractSlots, contractSlotId), "state", 67859985, true);
							if (s == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:470: characters 21-63)");
							}
							flag = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(s, "stateId", 912399436, true)) == "Finished";
						} else {
							flag = false;
						}
						// Only Finished slots are plundered, so contracts still Ready, Blocked or
						// Processing keep their full rewards.
						if (flag && global::haxe.lang.Runtime.getField(contractSlot, "data", 1113806378, true) != null) {
							object d = global::haxe.lang.Runtime.getField(contractSlot, "data", 1113806378, true);
							if (d == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:474: characters 38-66)");
							}
							object baseReward = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(d, "levelInfo", 2072677394, true), "baseReward", 1665817184, true);
							switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(baseReward).__get(0))) {
								case "heroBoostConsumables":
									{
										break;
									}
								
								case "heroPart":
									{
										break;
									}
								
								case "resource":
									{
										object resourceData = global::haxe.lang.Runtime.getField(baseReward, "resource", 312499406, true);
										// Example: a base reward of 100 with factor 0.75 keeps 75
										// and adds 25 to removedResources. The base reward is
										// rewritten even when it keeps 0.
										int keptAmount = ((int) (((int) (global::haxe.lang.Runtime.getField_f(resourceData, "amount", 1426264536, true))) * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(resRemoveMultiplier, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData, "type", 1292432058, true))))));
										string removedType = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData, "type", 1292432058, true));
										int removedAmount = ((int) (global::haxe.lang.Runtime.getField_f(resourceData, "amount", 1426264536, true))) - keptAmount;
										if (removedAmount > 0) {
											if (global::haxe.root.Reflect.hasField(removedResources, removedType)) {
												// Removed amounts from several slots and entries add
												// up under the same type key.
												global::haxe.root.Reflect.setField(removedResources, removedType, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus(global::haxe.root.Reflect.field(removedResources, removedType), ((object) (removedAmount)))))));
											} else {
												global::haxe.root.Reflect.setField(removedResources, removedType, ((object) (removedAmount)));
											}
										}
										string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData, "type", 1292432058, true));
										object resource = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{type}, new int[]{1426264536}, new double[]{keptAmount});
										object newBaseReward = new global::haxe.lang.DynamicObject(new int[]{312499406}, new object[]{resource}, new int[]{}, new double[]{});
										_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data", "levelInfo", "baseReward"}), newBaseReward);
										break;
									}
								
								default:
									{
										throw global::haxe.lang.HaxeException.wrap("invalid choice");
									}
								
							}
							
							object d1 = global::haxe.lang.Runtime.getField(contractSlot, "data", 1113806378, true);
							if (d1 == null) {
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:487: characters 43-71)");
							}
							// Data is read again from the slot object; its optionalRewards array
							// is rebuilt rather than edited in place.
							global::haxe.root.Array optionalRewards = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(d1, "levelInfo", 2072677394, true), "optionalRewards", 1609273956, true)));
							global::haxe.root.Array newOptionalRewards = new global::haxe.root.Array(new object[]{});
							int i = 0;
							while (i < optionalRewards.length) {
								object optionalReward = optionalRewards.__get(i);
								++i;
								switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(optionalReward).__get(0))) {
									case "heroBoostConsumables":
										{
											newOptionalRewards.push(optionalReward);
											break;
										}
									
									case "heroPart":
										{
											newOptionalRewards.push(optionalReward);
											break;
										}
									
									case "resource":
										{
											object resourceData1 = global::haxe.lang.Runtime.getField(optionalReward, "resource", 312499406, true);
											int keptOptionalAmount = ((int) (((int) (global::haxe.lang.Runtime.getField_f(resourceData1, "amount", 1426264536, true))) * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(resRemoveMultiplier, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData1, "type", 1292432058, true))))));
											string removedType1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData1, "type", 1292432058, true));
											int removedAmount1 = ((int) (global::haxe.lang.Runtime.getField_f(resourceData1, "amount", 1426264536, true))) - keptOptionalAmount;
											if (removedAmount1 > 0) {
												if (global::haxe.root.Reflect.hasField(removedResources, removedType1)) {
													global::haxe.root.Reflect.setField(removedResources, removedType1, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus(global::haxe.root.Reflect.field(removedResources, removedType1), ((object) (removedAmount1)))))));
												} else {
													global::haxe.root.Reflect.setField(removedResources, removedType1, ((object) (removedAmount1)));
												}
											}
											// Optional resource rewards that keep 0 are dropped
											// from the list instead of being kept at 0.
											if (keptOptionalAmount > 0) {
												string type1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData1, "type", 1292432058, true));
												object resource1 = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{type1}, new int[]{1426264536}, new double[]{keptOptionalAmount});
												object newOptionalReward = new global::haxe.lang.DynamicObject(new int[]{312499406}, new object[]{resource1}, new int[]{}, new double[]{});
												newOptionalRewards.push(newOptionalReward);
											}
											break;
										}
									
									default:
										{
											throw global::haxe.lang.HaxeException.wrap("invalid choice");
										}
									
								}
								
							}
							// Consumable and hero part optional rewards are carried over unchanged
							// in their original order.
							_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "contractSlots", contractSlotId, "data", "levelInfo", "optionalRewards"}), ((object) (newOptionalRewards)));
						}
					}
				}
				if (global::haxe.lang.Runtime.getField(airport1, "overheadResources", 603624657, true) != null) {
					object overheadResources = global::haxe.lang.Runtime.getField(airport1, "overheadResources", 603624657, true);
					if (overheadResources == null) {
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:511: characters 45-77)");
					}
					{
						int keyIndex = 0;
						global::haxe.root.Array keys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(overheadResources);
						while (keyIndex < keys.length) {
							string type = global::haxe.lang.Runtime.toString(keys.__get(keyIndex));
							++keyIndex;
							int amount = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(overheadResources, type));
							// Overhead uses the same rule: a stored amount of 40 with factor 0.5
							// stores 20 back and counts 20 as removed. Unlike
							// collectOverheadResources, keys are kept even when the stored value
							// becomes 0.
							int remainsAmountMultiplier = ((int) (amount * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(resRemoveMultiplier, type))));
							int remainsAmount = amount - remainsAmountMultiplier;
							if (remainsAmount > 0) {
								if (global::haxe.root.Reflect.hasField(removedResources, type)) {
									global::haxe.root.Reflect.setField(removedResources, type, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.plus(global::haxe.root.Reflect.field(removedResources, type), ((object) (remainsAmount)))))));
								} else {
									global::haxe.root.Reflect.setField(removedResources, type, ((object) (remainsAmount)));
								}
							}
							_gthis.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources", type}), ((object) (remainsAmountMultiplier)));
						}
					}
				}
			}
			return removedResources;
		}
		
		/// <summary>
		/// Pays out the contract in a slot and returns a summary of what was given. Earlier
		/// overhead is cleared first, so afterwards overheadResources holds only leftovers from
		/// this collection, kept for collectOverheadResources. After paying, the slot is either
		/// emptied until the next boundary or given a new contract through updateContract, and a
		/// CollectContractReward event is pushed.
		/// </summary>
		public virtual object collectContractReward(string contractSlotId, double time) {
			// Deleting before paying out means any leftovers stored from earlier collections are
			// dropped, not added to.
			context.storage._delete(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources"}));
			object self = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport = (self != null) ? global::haxe.lang.Runtime.getField(self, "airport", 723879691, true) : null;
			object slots = (airport != null) ? global::haxe.lang.Runtime.getField(airport, "contractSlots", 546050115, true) : null;
			object slot = (slots != null) ? global::haxe.root.Reflect.field(slots, contractSlotId) : null;
			object tmp = (slot != null) ? global::haxe.lang.Runtime.getField(slot, "data", 1113806378, true) : null;
			object contractData;
			if (tmp != null) {
				contractData = tmp;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:527: characters 28-103)");
			}
			object result = null;
			// The result starts with one field holding a resource entry with no type and amount 0;
			// only a resource base reward replaces it.
			object emptyResource = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[1], new int[]{1426264536}, new double[1]);
			result = new global::haxe.lang.DynamicObject(new int[]{110295551}, new object[]{emptyResource}, new int[]{}, new double[]{});
			object baseReward = global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(contractData, "levelInfo", 2072677394, true), "baseReward", 1665817184, true);
			switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(baseReward).__get(0))) {
				case "heroBoostConsumables":
					{
						object consumableData = global::haxe.lang.Runtime.getField(baseReward, "heroBoostConsumables", 758636583, true);
						// The consumable is added with the stored amount and a ContractReward
						// reason carrying the contract type.
						this.context.modules.consumables.addOneConsumable(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumableData, "id", 23515, true)), ((int) (global::haxe.lang.Runtime.getField_f(consumableData, "amount", 1426264536, true))), ResourceChangeReason.ContractReward(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true))));
						break;
					}
				
				case "heroPart":
					{
						object heroPartData = global::haxe.lang.Runtime.getField(baseReward, "heroPart", 1472908557, true);
						string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPartData, "defId", 1461859584, true));
						int amount = ((int) (global::haxe.lang.Runtime.getField_f(heroPartData, "amount", 1426264536, true)));
						string data = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true));
						object reason = new global::haxe.lang.DynamicObject(new int[]{934403858}, new object[]{data}, new int[]{}, new double[]{});
						// Hero parts are added with a reason object carrying the contract type,
						// and time is passed through to the heroes module.
						this.context.modules.heroes.addHeroParts(defId, amount, reason, time);
						break;
					}
				
				case "resource":
					{
						object resourceData = global::haxe.lang.Runtime.getField(baseReward, "resource", 312499406, true);
						// addOneResource returns the part that did not fit, which is stored as
						// overhead for that type.
						int remainsAmount = this.context.modules.player.addOneResource(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData, "type", 1292432058, true)), ((int) (global::haxe.lang.Runtime.getField_f(resourceData, "amount", 1426264536, true))), ResourceChangeReason.ContractReward(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true))));
						if (remainsAmount > 0) {
							this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData, "type", 1292432058, true))}), ((object) (remainsAmount)));
						}
						string type = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData, "type", 1292432058, true));
						// Example: an amount of 500 with 120 left over stores 120 as overhead and
						// reports 380 collected.
						int collectedAmount = ((int) (global::haxe.lang.Runtime.getField_f(resourceData, "amount", 1426264536, true))) - remainsAmount;
						object collectedResource = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{type}, new int[]{1426264536}, new double[]{collectedAmount});
						result = new global::haxe.lang.DynamicObject(new int[]{110295551}, new object[]{collectedResource}, new int[]{}, new double[]{});
						break;
					}
				
				default:
					{
						throw global::haxe.lang.HaxeException.wrap("invalid choice");
					}
				
			}
			
			global::haxe.root.Array optionalRewards = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(contractData, "levelInfo", 2072677394, true), "optionalRewards", 1609273956, true)));
			global::haxe.root.Array spendedOptionalRewards = new global::haxe.root.Array(new object[]{});
			int i = 0;
			while (i < optionalRewards.length) {
				object optionalReward = optionalRewards.__get(i);
				++i;
				switch (global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(optionalReward).__get(0))) {
					case "heroBoostConsumables":
						{
							object consumableData1 = global::haxe.lang.Runtime.getField(optionalReward, "heroBoostConsumables", 758636583, true);
							this.context.modules.consumables.addOneConsumable(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumableData1, "id", 23515, true)), ((int) (global::haxe.lang.Runtime.getField_f(consumableData1, "amount", 1426264536, true))), ResourceChangeReason.ContractReward(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true))));
							// Each consumable optional reward must have an amount of at most 1; a
							// larger amount throws with a message naming the contract type.
							if (((int) (global::haxe.lang.Runtime.getField_f(consumableData1, "amount", 1426264536, true))) > 1) {
								throw global::haxe.lang.HaxeException.wrap("Кол-во медалей в награде за контракт " + global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true)) + " > 1! Должна быть ОДНА!");
							}
							string consumableId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(consumableData1, "id", 23515, true));
							int consumableAmount = ((int) (global::haxe.lang.Runtime.getField_f(consumableData1, "amount", 1426264536, true)));
							object spendedConsumable = new global::haxe.lang.DynamicObject(new int[]{1461859584}, new object[]{consumableId}, new int[]{1248019663}, new double[]{consumableAmount});
							object spendedMedals = new global::haxe.lang.DynamicObject(new int[]{1380487884}, new object[]{spendedConsumable}, new int[]{}, new double[]{});
							spendedOptionalRewards.push(spendedMedals);
							break;
						}
					
					case "heroPart":
						{
							object heroPartData1 = global::haxe.lang.Runtime.getField(optionalReward, "heroPart", 1472908557, true);
							string defId1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPartData1, "defId", 1461859584, true));
							int amount1 = ((int) (global::haxe.lang.Runtime.getField_f(heroPartData1, "amount", 1426264536, true)));
							string data1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true));
							object reason1 = new global::haxe.lang.DynamicObject(new int[]{934403858}, new object[]{data1}, new int[]{}, new double[]{});
							object addHeroPartResult = this.context.modules.heroes.addHeroParts(defId1, amount1, reason1, time);
							// result.heroPart holds the converted outcome of this grant; with
							// several hero part optional rewards only the last one remains.
							global::haxe.lang.Runtime.setField(result, "heroPart", 1472908557, this.context.modules.heroes.convertAddHeroPartsResult(((object) (((int) (global::haxe.lang.Runtime.getField_f(addHeroPartResult, "heroId", 138734197, true))))), global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(heroPartData1, "defId", 1461859584, true)), addHeroPartResult));
							break;
						}
					
					case "resource":
						{
							object resourceData1 = global::haxe.lang.Runtime.getField(optionalReward, "resource", 312499406, true);
							int remainsAmount1 = this.context.modules.player.addOneResource(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData1, "type", 1292432058, true)), ((int) (global::haxe.lang.Runtime.getField_f(resourceData1, "amount", 1426264536, true))), ResourceChangeReason.ContractReward(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(contractData, "contractType", 1420160748, true))));
							if (remainsAmount1 > 0) {
								this.context.storage._set(new global::haxe.root.Array(new object[]{"self", "airport", "overheadResources", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData1, "type", 1292432058, true))}), ((object) (remainsAmount1)));
							}
							string type1 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(resourceData1, "type", 1292432058, true));
							int collectedAmount1 = ((int) (global::haxe.lang.Runtime.getField_f(resourceData1, "amount", 1426264536, true))) - remainsAmount1;
							object spendedResources = new global::haxe.lang.DynamicObject(new int[]{1292432058}, new object[]{type1}, new int[]{1426264536}, new double[]{collectedAmount1});
							// result.optionalResource likewise holds only the last resource
							// optional reward.
							global::haxe.lang.Runtime.setField(result, "optionalResource", 107571342, spendedResources);
							break;
						}
					
					default:
						{
							throw global::haxe.lang.HaxeException.wrap("invalid choice");
						}
					
				}
				
			}
			// The consumables field is added only when at least one consumable optional reward was
			// given.
			if (spendedOptionalRewards.length > 0) {
				global::haxe.lang.Runtime.setField(result, "consumables", 1021241968, ((object) (spendedOptionalRewards)));
			}
			// Read after all rewards are given and before the slot is changed.
			int availableContractsCount = this.getAvailableContracts();
			object self1 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object airport1 = (self1 != null) ? global::haxe.lang.Runtime.getField(self1, "airport", 723879691, true) : null;
			object slots1 = (airport1 != null) ? global::haxe.lang.Runtime.getField(airport1, "contractSlots", 546050115, true) : null;
			object slot1 = (slots1 != null) ? global::haxe.root.Reflect.field(slots1, contractSlotId) : null;
			object obj = (slot1 != null) ? global::haxe.lang.Runtime.getField(slot1, "state", 67859985, true) : null;
			object state;
			if (obj != null) {
				state = obj;
			} else {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/ContractsModule.hx:583: characters 29-105)");
			}
			object self2 = global::haxe.lang.Runtime.getField(context.storage.data, "self", 1280347020, true);
			object o = (self2 != null) ? global::haxe.lang.Runtime.getField(self2, "tzOffset", 1357535673, true) : null;
			double offset = (o != null) ? global::haxe.lang.Runtime.toDouble(o) : 0d;
			// True when the contract started before the current period start, using the same
			// rounding as completedContractsCountCheck.
			bool needToChangeContractLevel = global::haxe.lang.Runtime.getField_f(state, "startTime", 99632527, true) < global::System.Math.Floor(time + offset - (time + offset) % 8.64e+07 - offset + 0.5);
			// With contracts still available and a contract from this period, the slot is emptied
			// until the next boundary plus globalUpdateTimeOffset. Otherwise updateContract
			// replaces it now, and its own period test drops the availability check when the
			// contract started in an earlier period. When none are available and the contract is
			// from this period, newContractCheck declines and updateContract empties the slot
			// itself.
			if (availableContractsCount > 0 && !needToChangeContractLevel) {
				TimeZoneModule timeZone = this.context.modules.timeZone;
				this.clearContractSlot(contractSlotId, time, global::System.Math.Floor(time + offset - (time + offset) % 8.64e+07 - offset + 0.5) + 8.64e+07 + global::haxe.lang.Runtime.toDouble(timeZone.defs._get(new global::haxe.root.Array(new object[]{"commonVariables", "globalUpdateTimeOffset"}))));
			} else {
				this.updateContract(contractSlotId, true, false, time);
			}
			// The event is pushed after every storage change for this collection.
			this.context.modules.commandEvents.events.push(Event.CollectContractReward);
			return result;
		}
		
		/// <summary>
		/// Dispatch by name hash for dynamic writes. Only context and conditions are handled here;
		/// other hashes go to HxObject.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 825785976:
					{
						this.conditions = ((ConditionProcessor) (value));
						return value;
					}
				
				case 427267567:
					{
						this.context = ((Context) (value));
						return value;
					}
				
				default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
				
			}
			
		}
		
		/// <summary>
		/// Dynamic reads return the two fields directly and a bound Closure for each public method;
		/// unknown hashes fall back to HxObject.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 825785976:
					{
						return this.conditions;
					}
				
				case 427267567:
					{
						return this.context;
					}
				
				case 1306072939:
					{
						return new global::haxe.lang.Closure(this, "collectContractReward", 1306072939);
					}
				
				case 1333647316:
					{
						return new global::haxe.lang.Closure(this, "applyPlundering", 1333647316);
					}
				
				case 1802678215:
					{
						return new global::haxe.lang.Closure(this, "collectOverheadResources", 1802678215);
					}
				
				case 1270718582:
					{
						return new global::haxe.lang.Closure(this, "chooseContractRewardCategory", 1270718582);
					}
				
				case 824265526:
					{
						return new global::haxe.lang.Closure(this, "chooseOptionalContractRewardCategory", 824265526);
					}
				
				case 17856743:
					{
						return new global::haxe.lang.Closure(this, "chooseBaseContractRewardCategory", 17856743);
					}
				
				case 1249696461:
					{
						return new global::haxe.lang.Closure(this, "getRewardFromCategory", 1249696461);
					}
				
				case 1977944411:
					{
						return new global::haxe.lang.Closure(this, "chooseOptionalContractRewards", 1977944411);
					}
				
				case 64167654:
					{
						return new global::haxe.lang.Closure(this, "getNewContractData", 64167654);
					}
				
				case 802052037:
					{
						return new global::haxe.lang.Closure(this, "getRandomContractType", 802052037);
					}
				
				case 1662859110:
					{
						return new global::haxe.lang.Closure(this, "replaceContract", 1662859110);
					}
				
				case 1722242762:
					{
						return new global::haxe.lang.Closure(this, "resetCompletedContractsCount", 1722242762);
					}
				
				case 1835525765:
					{
						return new global::haxe.lang.Closure(this, "finishContract", 1835525765);
					}
				
				case 1013793172:
					{
						return new global::haxe.lang.Closure(this, "startContract", 1013793172);
					}
				
				case 1756767518:
					{
						return new global::haxe.lang.Closure(this, "setContractData", 1756767518);
					}
				
				case 1714273437:
					{
						return new global::haxe.lang.Closure(this, "setContractState", 1714273437);
					}
				
				case 1665873757:
					{
						return new global::haxe.lang.Closure(this, "clearContractSlot", 1665873757);
					}
				
				case 1826345531:
					{
						return new global::haxe.lang.Closure(this, "updateContract", 1826345531);
					}
				
				case 200281046:
					{
						return new global::haxe.lang.Closure(this, "newContractCheck", 200281046);
					}
				
				case 1663064142:
					{
						return new global::haxe.lang.Closure(this, "getAvailableContracts", 1663064142);
					}
				
				case 1378293449:
					{
						return new global::haxe.lang.Closure(this, "blockContractCheck", 1378293449);
					}
				
				case 349845295:
					{
						return new global::haxe.lang.Closure(this, "completedContractsCountCheck", 349845295);
					}
				
				case 1319792148:
					{
						return new global::haxe.lang.Closure(this, "getProcessingContractSlotId", 1319792148);
					}
				
				case 1865489308:
					{
						return new global::haxe.lang.Closure(this, "contractSlotsCountCheck", 1865489308);
					}
				
				case 1400644056:
					{
						return new global::haxe.lang.Closure(this, "updateContracts", 1400644056);
					}
				
				default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
				
			}
			
		}
		
		/// <summary>
		/// Dynamic calls convert dynargs by position to each method's parameter types. Methods
		/// returning void break out of the switch and return null.
		/// </summary>
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 1306072939:
					{
						return this.collectContractReward(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
					}
				
				case 1333647316:
					{
						return this.applyPlundering(dynargs[0]);
					}
				
				case 1802678215:
					{
						this.collectOverheadResources(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
				
				case 1270718582:
					{
						return this.chooseContractRewardCategory(((global::haxe.root.Array) (dynargs[0])), ((global::haxe.root.Array) (dynargs[1])));
					}
				
				case 824265526:
					{
						return this.chooseOptionalContractRewardCategory(dynargs[0], ((global::haxe.root.Array) (dynargs[1])));
					}
				
				case 17856743:
					{
						return this.chooseBaseContractRewardCategory(dynargs[0], ((global::haxe.root.Array) (dynargs[1])));
					}
				
				case 1249696461:
					{
						return this.getRewardFromCategory(dynargs[0]);
					}
				
				case 1977944411:
					{
						return this.chooseOptionalContractRewards(dynargs[0], ((global::haxe.root.Array) (dynargs[1])));
					}
				
				case 64167654:
					{
						return this.getNewContractData(global::haxe.lang.Runtime.toString(dynargs[0]));
					}
				
				case 802052037:
					{
						return this.getRandomContractType();
					}
				
				case 1662859110:
					{
						this.replaceContract(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]));
						break;
					}
				
				case 1722242762:
					{
						this.resetCompletedContractsCount(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
				
				case 1835525765:
					{
						this.finishContract(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
				
				case 1013793172:
					{
						this.startContract(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
				
				case 1756767518:
					{
						this.setContractData(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toString(dynargs[2]));
						break;
					}
				
				case 1714273437:
					{
						this.setContractState(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
						break;
					}
				
				case 1665873757:
					{
						this.clearContractSlot(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toDouble(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
						break;
					}
				
				case 1826345531:
					{
						this.updateContract(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), global::haxe.lang.Runtime.toDouble(dynargs[3]));
						break;
					}
				
				case 200281046:
					{
						return this.newContractCheck(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toBool(dynargs[1]), global::haxe.lang.Runtime.toDouble(dynargs[2]));
					}
				
				case 1663064142:
					{
						return this.getAvailableContracts();
					}
				
				case 1378293449:
					{
						this.blockContractCheck(global::haxe.lang.Runtime.toString(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]));
						break;
					}
				
				case 349845295:
					{
						this.completedContractsCountCheck(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1]);
						break;
					}
				
				case 1319792148:
					{
						return this.getProcessingContractSlotId(dynargs[0]);
					}
				
				case 1865489308:
					{
						this.contractSlotsCountCheck();
						break;
					}
				
				case 1400644056:
					{
						this.updateContracts(global::haxe.lang.Runtime.toDouble(dynargs[0]));
						break;
					}
				
				default:
					{
						return base.__hx_invokeField(field, hash, dynargs);
					}
				
			}
			
			return null;
		}
		
		/// <summary>
		/// Adds the two instance fields to the reflected field list before the base class adds its
		/// own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("conditions");
			baseArr.push("context");
			{
				base.__hx_getFields(baseArr);
			}
		}
		
		/// <summary>
		/// Holds storage, defs and the other modules that every method reads and writes through.
		/// </summary>
		public Context context;
		
		public ConditionProcessor conditions;
	}
}
