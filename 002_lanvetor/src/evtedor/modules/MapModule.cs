/*
 * Manages the player's map items on top of shared game state. It builds and places items, pays out
 * hero tombs and resource generators, spends or refunds build and upgrade costs, expires and moves
 * items, applies plundering and raises mine levels along with their defences. State is read from
 * context.storage.data and context.defs as dynamic objects, where map.items is keyed by the item
 * id as text, and changes go out through mapStorage, player, consumables, storage._set and other
 * context modules. Construction subscribes a listener to mapStorage's change handler, and
 * createItem and setUpgradeState hand spendCost, spendUpgradeCost and collectResource to
 * mapStorage as callbacks, so those run when mapStorage invokes them.
 */
namespace evtedor.modules {
	/// <summary>
	/// Holds no map data of its own. Its one field is context: reads go to context.storage.data and
	/// context.defs, and writes go through mapStorage, player or storage._set, so two instances
	/// over the same context see the same map.
	/// </summary>
	public class MapModule : global::haxe.lang.HxObject {
		/// <summary>
		/// Leaves context null. Most public methods then throw a NullReferenceException at their
		/// first context access until context is assigned, for example through __hx_setField.
		/// moveItem and swapItems use only their mapStorage argument and do not touch context.
		/// </summary>
		public MapModule(global::haxe.lang.EmptyObject empty) {
		}
		
		/// <summary>
		/// Runs the shared static initializer, so a MapModule built this way has context set and a
		/// listener registered before the constructor returns.
		/// </summary>
		public MapModule(global::evtedor.Context context) {
			unchecked {
				#line 6 "src/evtedor/modules/MapModule.hx"
				global::evtedor.modules.MapModule.__hx_ctor_evtedor_modules_MapModule(this, context);
			}
			#line default
		}
		
		
		/// <summary>
		/// Stores context first, then subscribes a CommandPostLevelListener to
		/// mapStorage.changeHandler. The listener is given the context, not this module. Each
		/// construction adds one more listener, so building two MapModules over one context
		/// registers two, unless addListener itself merges them.
		/// </summary>
		protected static void __hx_ctor_evtedor_modules_MapModule(global::evtedor.modules.MapModule __hx_this, global::evtedor.Context context) {
			unchecked {
				#line 7 "src/evtedor/modules/MapModule.hx"
				__hx_this.context = context;
				#line 8 "src/evtedor/modules/MapModule.hx"
				context.modules.mapStorage.changeHandler.addListener(( (( global::evtedor.modules._MapModule.CommandPostLevelListener )(new global::evtedor.modules._MapModule.CommandPostLevelListener(context)) )));
			}
			#line default
		}
		
		
		/// <summary>
		/// Starts building an item from its def. It picks the build cost, spends any material cost
		/// right away, then passes the rest to mapStorage.createItem with spendCost and
		/// ensureRestrictionsMet as callbacks, so currency spending and restriction checks run
		/// under mapStorage's control. A missing def throws before anything is spent.
		/// </summary>
		public virtual void createItem(double time, string defId, int x, int y, bool spendReal, string slotId) {
			unchecked {
				#line 22 "src/evtedor/modules/MapModule.hx"
				// The def path is mapItems followed by defId; a null result is turned into an
				// exception by the check just below.
				object mapItemDef = context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (defId) )}));
				#line 23 "src/evtedor/modules/MapModule.hx"
				if (mapItemDef != null) {
				}
				else {
					#line 23 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:28: characters 19-59)");
				}
				
				#line 25 "src/evtedor/modules/MapModule.hx"
				// This is the default cost for every item type; the two mine ids replace it below
				// with a per-level cost.
				object buildCost = ((object) (global::haxe.lang.Runtime.getField(mapItemDef, "buildCost", 1644229787, true)) );
				#line 26 "src/evtedor/modules/MapModule.hx"
				// levelNum is used as the index for mine costs, as the level handed to mapStorage
				// and inside the consumables reason. Non-mine items keep 0.
				int levelNum = 0;
				#line 28 "src/evtedor/modules/MapModule.hx"
				// Only these two def ids take the mine path, which reads the player's record at
				// self.mines[defId]. Each step of the chain tolerates null, so a player with no
				// mines record, or no entry for this mine, ends with levelNum 0.
				if (( ( (( defId == "smallMine" )) || (( defId == "bigMine" )) ) )) {
					#line 29 "src/evtedor/modules/MapModule.hx"
					object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
					#line 29 "src/evtedor/modules/MapModule.hx"
					object mines = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "mines", 141062784, true)) : (default(object)) );
					#line 30 "src/evtedor/modules/MapModule.hx"
					object tmp1 = mines;
					#line 30 "src/evtedor/modules/MapModule.hx"
					object fd = ( (( tmp1 != null )) ? (global::haxe.root.Reflect.field(tmp1, defId)) : (default(object)) );
					#line 31 "src/evtedor/modules/MapModule.hx"
					object tmp2 = fd;
					#line 31 "src/evtedor/modules/MapModule.hx"
					object tmp3 = ( (( tmp2 != null )) ? (((object) (global::haxe.lang.Runtime.getField_f(tmp2, "level", 1919096196, true)) )) : (default(object)) );
					#line 31 "src/evtedor/modules/MapModule.hx"
					// A missing level leaves levelNum at 0; a stored level of 2 makes it 2.
					if (tmp3 != null) {
						#line 32 "src/evtedor/modules/MapModule.hx"
						levelNum = ((int) (global::haxe.lang.Runtime.toInt(tmp3)) );
					}
					
					#line 33 "src/evtedor/modules/MapModule.hx"
					// Replaces buildCost with levels[levelNum].buildCost from the def viewed as a
					// mine def. For example, self.mines.bigMine.level = 2 selects
					// levels[2].buildCost. levelNum must be a valid index into that levels array.
					buildCost = ((object) (global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(global::evtedor.CastTools.to_MineDef(mapItemDef), "levels", 609205871, true)) ).__get(levelNum), "buildCost", 1644229787, true)) );
				}
				
				#line 37 "src/evtedor/modules/MapModule.hx"
				object materialBuildCost = global::haxe.lang.Runtime.getField(mapItemDef, "materialBuildCost", 171387636, true);
				#line 38 "src/evtedor/modules/MapModule.hx"
				// The material cost is optional. When present it is spent through consumables
				// before mapStorage.createItem runs, so an exception thrown later inside
				// createItem comes after these consumables were already spent.
				if (materialBuildCost != null) {
					#line 38 "src/evtedor/modules/MapModule.hx"
					this.context.modules.consumables.spendConsumables(materialBuildCost, global::evtedor.ResourceChangeReason.MapItemBuildStart(defId, levelNum), spendReal);
				}
				
				#line 40 "src/evtedor/modules/MapModule.hx"
				// Each Closure pairs this module or the restrictions module with a method name and
				// hash. This lets mapStorage call spendCost with the same eight-argument shape
				// that spendUpgradeCost has. The literal 0 and slotId are passed through as given,
				// and slotId may be null.
				this.context.modules.mapStorage.createItem(time, defId, x, y, buildCost, spendReal, new global::haxe.lang.Closure(this, "spendCost", 1819119819), new global::haxe.lang.Closure(this.context.modules.restrictions, "ensureRestrictionsMet", 607808855), levelNum, 0, slotId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Reserves the id before the storage call and returns it, so the caller learns which id
		/// mapStorage.createHeroPlace was asked to use. No def lookup, cost or space check is done
		/// in this method.
		/// </summary>
		public virtual int createHeroPlace(double time, int heroId, int x, int y) {
			unchecked {
				#line 44 "src/evtedor/modules/MapModule.hx"
				int itemId = this.context.modules.mapStorage.getNextItemId();
				#line 45 "src/evtedor/modules/MapModule.hx"
				// The trailing slot argument is passed as null.
				this.context.modules.mapStorage.createHeroPlace(time, itemId, heroId, x, y, default(string));
				#line 46 "src/evtedor/modules/MapModule.hx"
				return itemId;
			}
			#line default
		}
		
		
		public virtual void createHeroTomb(double time, object coords, int fuse) {
			unchecked {
				#line 50 "src/evtedor/modules/MapModule.hx"
				// The tomb def path is fixed; a missing heroTomb def throws before coords is even
				// read.
				object tombDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) ("heroTomb") )}));
				#line 51 "src/evtedor/modules/MapModule.hx"
				if (tombDef != null) {
				}
				else {
					#line 51 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:51: characters 23-80)");
				}
				
				#line 53 "src/evtedor/modules/MapModule.hx"
				global::evtedor.MapStorage mapStorage = this.context.modules.mapStorage;
				#line 53 "src/evtedor/modules/MapModule.hx"
				// Only x and y are read from coords. The parameter is then reused to hold the rect
				// that was found.
				int x = ((int) (global::haxe.lang.Runtime.getField_f(coords, "x", 120, true)) );
				#line 53 "src/evtedor/modules/MapModule.hx"
				int y = ((int) (global::haxe.lang.Runtime.getField_f(coords, "y", 121, true)) );
				#line 53 "src/evtedor/modules/MapModule.hx"
				// size comes from the tomb def and goes to getNearestFreeRect together with the
				// start point and the location.
				int size = ((int) (global::haxe.lang.Runtime.getField_f(tombDef, "size", 1280549057, true)) );
				#line 53 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				#line 53 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "primaryLocation", 1648163863, true)) : (default(object)) );
				#line 53 "src/evtedor/modules/MapModule.hx"
				string tmp2 = ( (( tmp1 != null )) ? (global::haxe.lang.Runtime.toString(tmp1)) : (default(string)) );
				#line 53 "src/evtedor/modules/MapModule.hx"
				string location = default(string);
				#line 53 "src/evtedor/modules/MapModule.hx"
				// primaryLocation is mandatory here: a null value throws before any search is
				// made.
				if (tmp2 != null) {
					#line 53 "src/evtedor/modules/MapModule.hx"
					location = tmp2;
				}
				else {
					#line 53 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:53: characters 82-130)");
				}
				
				#line 53 "src/evtedor/modules/MapModule.hx"
				// coords now holds whatever getNearestFreeRect returned. That object, not the
				// requested point, becomes the tomb's placement.
				coords = ((object) (mapStorage.getNearestFreeRect(x, y, size, location)) );
				#line 54 "src/evtedor/modules/MapModule.hx"
				// When there is no room the method silently does nothing; callers get no signal
				// that the tomb was not placed.
				if (coords == null) {
					#line 54 "src/evtedor/modules/MapModule.hx"
					return;
				}
				
				#line 56 "src/evtedor/modules/MapModule.hx"
				object mapItem = default(object);
				#line 57 "src/evtedor/modules/MapModule.hx"
				// The id is requested only after a free rect is found, so a failed placement uses
				// up no item id.
				int itemId = this.context.modules.mapStorage.getNextItemId();
				#line 59 "src/evtedor/modules/MapModule.hx"
				{
					#line 59 "src/evtedor/modules/MapModule.hx"
					// The state starts as idle, with startTime set to the call time and endTime 0.
					object state = ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0.0})) );
					#line 59 "src/evtedor/modules/MapModule.hx"
					// The item record holds state, the found rect, defId heroTomb, and also
					// itemId, fuse and level 0. fuse is stored so collectHeroTombs can pick the
					// reward row later.
					mapItem = ((object) (new global::haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{state, coords, "heroTomb"}, new int[]{151629774, 1136979873, 1919096196}, new double[]{itemId, fuse, 0.0})) );
				}
				
				#line 67 "src/evtedor/modules/MapModule.hx"
				// addItem stores the fully built record. No build cost, timer or callback is
				// involved, unlike createItem.
				this.context.modules.mapStorage.addItem(mapItem);
			}
			#line default
		}
		
		
		/// <summary>
		/// Pays out and removes every hero tomb on the map in one pass. For each tomb, the
		/// real-currency reward comes from defs heroFuses indexed by the tomb's fuse. The player is
		/// credited, the item is deleted and a CollectHeroTomb event is queued on commandEvents.
		/// map.items must exist, otherwise the method throws before handling any tomb.
		/// </summary>
		public virtual void collectHeroTombs() {
			unchecked {
				#line 70 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 70 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 70 "src/evtedor/modules/MapModule.hx"
				object items = default(object);
				#line 70 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 70 "src/evtedor/modules/MapModule.hx"
					items = tmp1;
				}
				else {
					#line 70 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:75: characters 24-61)");
				}
				
				#line 71 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 71 "src/evtedor/modules/MapModule.hx"
				// Keys are fetched once before the loop, while the loop deletes items from
				// map.items as it goes. Each key is looked up again through Reflect.field when its
				// turn comes.
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 71 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 71 "src/evtedor/modules/MapModule.hx"
					string itemId = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 71 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 72 "src/evtedor/modules/MapModule.hx"
					// as_HeroTomb yields null for items that are not tombs, and those items are
					// skipped.
					object tmp2 = global::evtedor.CastTools.as_HeroTomb(global::haxe.root.Reflect.field(items, itemId));
					#line 72 "src/evtedor/modules/MapModule.hx"
					object tomb = ((object) (tmp2) );
					#line 73 "src/evtedor/modules/MapModule.hx"
					if (tomb == null) {
						#line 74 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 77 "src/evtedor/modules/MapModule.hx"
					// heroFuses is read as an array with fuse as the index, so a tomb with fuse 2
					// reads heroFuses[2].tombReward.
					object tmp3 = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("heroFuses") )}))) ).__get(((int) (global::haxe.lang.Runtime.getField_f(tomb, "fuse", 1136979873, true)) ));
					#line 77 "src/evtedor/modules/MapModule.hx"
					object reward = ((object) (global::haxe.lang.Runtime.getField(tmp3, "tombReward", 499873055, true)) );
					#line 78 "src/evtedor/modules/MapModule.hx"
					// Only the real field of the reward is credited; any other resource in
					// tombReward is ignored. The reason records the tomb's fuse.
					this.context.modules.player.addOneResource("real", global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(reward, "real")), global::evtedor.ResourceChangeReason.HeroTombCollect(((int) (global::haxe.lang.Runtime.getField_f(tomb, "fuse", 1136979873, true)) )));
					#line 80 "src/evtedor/modules/MapModule.hx"
					// Keys are strings, so the id is parsed back to an int for deleteItem.
					this.context.modules.mapStorage.deleteItem(global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(itemId)));
					#line 81 "src/evtedor/modules/MapModule.hx"
					// The tomb object was read before deletion, so its fuse is still available for
					// the event.
					this.context.modules.commandEvents.events.push(((object) (global::evtedor.Event.CollectHeroTomb(((int) (global::haxe.lang.Runtime.getField_f(tomb, "fuse", 1136979873, true)) ))) ));
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Upgrade counterpart of spendCost, handed to mapStorage.setUpgradeState as a callback.
		/// Non-instant upgrades spend cost as given. Instant upgrades turn the resource cost plus
		/// the duration into one real-currency price, may apply the discount of the first sale in
		/// the upgrades slot, and then spend only real.
		/// </summary>
		public virtual void spendUpgradeCost(string defId, object cost, global::evtedor.ResourceChangeReason reason, double duration, bool instant, bool spendReal, string type, object newLevel) {
			unchecked {
				#line 85 "src/evtedor/modules/MapModule.hx"
				if (instant) {
					#line 87 "src/evtedor/modules/MapModule.hx"
					// total is the real-currency price of the resource cost for this type. The
					// time price is added on the next line, with duration passed for both time
					// arguments.
					int realCost = ((int) (global::haxe.lang.Runtime.getField_f(this.context.modules.resourceExchange.getResourcesCost(cost, type), "total", 338842564, true)) );
					#line 88 "src/evtedor/modules/MapModule.hx"
					realCost += this.context.modules.resourceExchange.exchangeTime(duration, duration, type);
					#line 90 "src/evtedor/modules/MapModule.hx"
					// Only the first sale in the upgrades slot is considered. With no sale there,
					// the full price is charged under the original reason.
					object upgradesSale = this.context.modules.sales.getFirstSaleBySlot("upgrades");
					#line 91 "src/evtedor/modules/MapModule.hx"
					if (upgradesSale != null) {
						#line 92 "src/evtedor/modules/MapModule.hx"
						object saleType = global::haxe.lang.Runtime.getField(upgradesSale, "type", 1292432058, true);
						#line 93 "src/evtedor/modules/MapModule.hx"
						// The sale type is read as a keyed object whose first field names its
						// kind. A sale in this slot whose first field is not upgrades throws, and
						// nothing is spent in that case.
						if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.fields(saleType).__get(0)) == "upgrades" )) {
							#line 94 "src/evtedor/modules/MapModule.hx"
							object upgrades = global::haxe.lang.Runtime.getField(saleType, "upgrades", 1749832791, true);
							#line 96 "src/evtedor/modules/MapModule.hx"
							// The discount applies only while usedCount is below maxCount and
							// defId is in the sale's mapItems list. Otherwise the full price and
							// the original reason are used.
							if (( ((int) (global::haxe.lang.Runtime.getField_f(upgrades, "usedCount", 1530324306, true)) ) < ((int) (global::haxe.lang.Runtime.getField_f(upgrades, "maxCount", 1954584459, true)) ) )) {
								#line 97 "src/evtedor/modules/MapModule.hx"
								if (( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(upgrades, "mapItems", 961485764, true)) ).indexOf(defId, null) != -1 )) {
									#line 100 "src/evtedor/modules/MapModule.hx"
									// For example, realCost 250 with discount 20 becomes (int)(250
									// * 0.80) = 200. The cast truncates any fraction.
									realCost = ((int) (( realCost * ( ( ( 100 - ((int) (global::haxe.lang.Runtime.getField_f(upgrades, "discount", 728763585, true)) ) )) / 100.0 ) )) );
									#line 101 "src/evtedor/modules/MapModule.hx"
									// usedCount + 1 is set on the object that copyObjectDynamic
									// returns, and that object is what gets stored, rather than
									// setting the field on upgrades directly.
									object newUpgrades = global::evtedor.core.CopyObject.copyObjectDynamic(upgrades);
									#line 102 "src/evtedor/modules/MapModule.hx"
									global::haxe.lang.Runtime.setField_f(newUpgrades, "usedCount", 1530324306, ((double) (( ((int) (global::haxe.lang.Runtime.getField_f(upgrades, "usedCount", 1530324306, true)) ) + 1 )) ));
									#line 103 "src/evtedor/modules/MapModule.hx"
									// Replaces self.sales[id].type with a new object holding only
									// the upgrades key. This write happens before spendResources
									// runs below.
									this.context.storage._set(new global::haxe.root.Array(new object[]{((object) ("self") ), ((object) ("sales") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(upgradesSale, "id", 23515, true))) ), ((object) ("type") )}), ((object) (new global::haxe.lang.DynamicObject(new int[]{1749832791}, new object[]{newUpgrades}, new int[]{}, new double[]{})) ));
									#line 106 "src/evtedor/modules/MapModule.hx"
									// group is cast to an int and then turned into text for the
									// reason; group 3 gives "3".
									string numGroup = global::haxe.root.Std.@string(((object) (((int) (global::haxe.lang.Runtime.getField_f(upgradesSale, "group", 435467071, true)) )) ));
									#line 107 "src/evtedor/modules/MapModule.hx"
									int num = 0;
									#line 108 "src/evtedor/modules/MapModule.hx"
									// newLevel is required only on this discounted path, where a
									// null value throws after usedCount has already been written.
									if (newLevel != null) {
										#line 108 "src/evtedor/modules/MapModule.hx"
										num = global::haxe.lang.Runtime.toInt(newLevel);
									}
									else {
										#line 108 "src/evtedor/modules/MapModule.hx"
										throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:105: characters 91-106)");
									}
									
									#line 109 "src/evtedor/modules/MapModule.hx"
									// reason is replaced only when the discount applied, so the
									// spend is tagged with defId, sale group and new level.
									reason = global::evtedor.ResourceChangeReason.MapItemUpgradeInstant(defId, numGroup, num);
								}
								
							}
							
						}
						else {
							#line 112 "src/evtedor/modules/MapModule.hx"
							throw global::haxe.lang.HaxeException.wrap("Not a mapItem upgrade sale");
						}
					}
					
					#line 116 "src/evtedor/modules/MapModule.hx"
					// The instant path spends real only, and passes false in the position that the
					// non-instant path fills with spendReal.
					this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (realCost) )), reason, ((object) (false) ), null);
				}
				else {
					#line 118 "src/evtedor/modules/MapModule.hx"
					// On the non-instant path, the raw cost and the caller's spendReal flag go
					// straight to the player module.
					this.context.modules.player.spendResources(cost, reason, ((object) (spendReal) ), null);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Build-cost callback handed to mapStorage.createItem. It shares spendUpgradeCost's
		/// parameter list so mapStorage can call either one the same way, but it never looks at
		/// sales: instant builds always pay the full real-currency price.
		/// </summary>
		public virtual void spendCost(string defId, object cost, global::evtedor.ResourceChangeReason reason, double duration, bool instant, bool spendReal, string type, object newLevel) {
			unchecked {
				#line 122 "src/evtedor/modules/MapModule.hx"
				if (instant) {
					#line 123 "src/evtedor/modules/MapModule.hx"
					// For example, a cost whose real price total is 120, plus a duration priced at
					// 30 real, spends 150 real in one call under the given reason.
					int costReal = ((int) (global::haxe.lang.Runtime.getField_f(this.context.modules.resourceExchange.getResourcesCost(cost, type), "total", 338842564, true)) );
					#line 124 "src/evtedor/modules/MapModule.hx"
					int timeReal = this.context.modules.resourceExchange.exchangeTime(duration, duration, type);
					#line 126 "src/evtedor/modules/MapModule.hx"
					this.context.modules.player.spendResources(global::haxe.root._DynamicObject.DynamicObject_Impl_.make("real", ((object) (( costReal + timeReal )) )), reason, ((object) (false) ), null);
				}
				else {
					#line 128 "src/evtedor/modules/MapModule.hx"
					this.context.modules.player.spendResources(cost, reason, ((object) (spendReal) ), null);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Thin wrapper: time, item id and speedUp go to mapStorage.finishCreateItem unchanged.
		/// This method adds no checks.
		/// </summary>
		public virtual void finishCreateItem(double time, int itemId, bool speedUp) {
			unchecked {
				#line 132 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.finishCreateItem(time, itemId, speedUp);
			}
			#line default
		}
		
		
		/// <summary>
		/// Forwards to mapStorage.abortCreateItem; this method does no refund and no state check of
		/// its own.
		/// </summary>
		public virtual void abortCreateItem(double time, int itemId) {
			unchecked {
				#line 136 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.abortCreateItem(time, itemId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Deletes through mapStorage with no check on item type or state. Compare
		/// removeExpiringItem, which checks the def and pays a reward.
		/// </summary>
		public virtual void deleteItem(int itemId) {
			unchecked {
				#line 140 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.deleteItem(itemId);
			}
			#line default
		}
		
		
		/// <summary>
		/// Unlike createItem, this passes spendUpgradeCost, so upgrade sales can discount instant
		/// upgrades. It also passes collectResource for mapStorage to call. mapStorage decides
		/// whether and when each callback runs.
		/// </summary>
		public virtual void setUpgradeState(double time, int itemId, bool instantly, bool spendReal) {
			unchecked {
				#line 144 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.setUpgradeState(time, itemId, instantly, spendReal, new global::haxe.lang.Closure(this, "spendUpgradeCost", 1912976971), new global::haxe.lang.Closure(this, "collectResource", 1722775704), new global::haxe.lang.Closure(this.context.modules.restrictions, "ensureRestrictionsMet", 607808855));
			}
			#line default
		}
		
		
		/// <summary>
		/// Forwards to mapStorage.finishUpgrade with no extra logic.
		/// </summary>
		public virtual void finishUpgrade(double time, int itemId, bool speedUp) {
			unchecked {
				#line 145 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.finishUpgrade(time, itemId, speedUp);
			}
			#line default
		}
		
		
		/// <summary>
		/// Moves an expiring building into the expired state once its timer has run out. The item
		/// must exist, its def must have expireDuration, and time must be at least state.endTime.
		/// Each failure throws and leaves the item unchanged.
		/// </summary>
		public virtual void expireItem(double time, int itemId) {
			unchecked {
				#line 149 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 149 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 149 "src/evtedor/modules/MapModule.hx"
				// map.items is keyed by the item id as text, so the int id is converted with
				// Std.string before the lookup.
				object tmp2 = ( (( tmp1 != null )) ? (global::haxe.root.Reflect.field(tmp1, global::haxe.root.Std.@string(((object) (itemId) )))) : (default(object)) );
				#line 149 "src/evtedor/modules/MapModule.hx"
				object mapItem = default(object);
				#line 149 "src/evtedor/modules/MapModule.hx"
				if (tmp2 != null) {
					#line 149 "src/evtedor/modules/MapModule.hx"
					mapItem = tmp2;
				}
				else {
					#line 149 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:147: characters 23-68)");
				}
				
				#line 150 "src/evtedor/modules/MapModule.hx"
				// The check is on the def, not the item: any item whose def has an expireDuration
				// entry passes, whatever its current state.
				if (this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))) ), ((object) ("expireDuration") )})) == default(object)) {
					#line 151 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("not an expiring building");
				}
				
				#line 154 "src/evtedor/modules/MapModule.hx"
				// For example, endTime 5000 with time 4999 throws, while time 5000 or later
				// passes.
				if (( time < global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true) )) {
					#line 155 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("can't expire yet");
				}
				
				#line 158 "src/evtedor/modules/MapModule.hx"
				// The new state has stateId expired, startTime set to the call time and endTime 0.
				this.context.modules.mapStorage.setMapItemState(mapItem, ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"expired"}, new int[]{99632527, 790726024}, new double[]{time, 0.0})) ));
			}
			#line default
		}
		
		
		/// <summary>
		/// Deletes an expiring building and pays the fixed debris reward from
		/// commonVariables.clearTransientMapItemDebrisValues. Only the def's expireDuration is
		/// checked, not the item's stateId or timer. The item is read before deletion so its defId
		/// is still available for the reason.
		/// </summary>
		public virtual void removeExpiringItem(int itemId) {
			unchecked {
				#line 161 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 161 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 161 "src/evtedor/modules/MapModule.hx"
				object tmp2 = ( (( tmp1 != null )) ? (global::haxe.root.Reflect.field(tmp1, global::haxe.root.Std.@string(((object) (itemId) )))) : (default(object)) );
				#line 161 "src/evtedor/modules/MapModule.hx"
				object mapItem = default(object);
				#line 161 "src/evtedor/modules/MapModule.hx"
				if (tmp2 != null) {
					#line 161 "src/evtedor/modules/MapModule.hx"
					mapItem = tmp2;
				}
				else {
					#line 161 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:160: characters 23-68)");
				}
				
				#line 162 "src/evtedor/modules/MapModule.hx"
				if (this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))) ), ((object) ("expireDuration") )})) == default(object)) {
					#line 163 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("not an expiring building");
				}
				
				#line 166 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.deleteItem(itemId);
				#line 168 "src/evtedor/modules/MapModule.hx"
				global::evtedor.ResourceChangeReason reason = global::evtedor.ResourceChangeReason.ObstacleClear(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true)));
				#line 168 "src/evtedor/modules/MapModule.hx"
				// The reward is the same for every expiring def; only the reason records which
				// defId was removed.
				this.context.modules.player.addResources(global::haxe.lang.Runtime.getField(this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("commonVariables") ), ((object) ("clearTransientMapItemDebrisValues") )})), "reward", 186260335, true), reason);
			}
			#line default
		}
		
		
		/// <summary>
		/// Cancels an upgrade in progress, refunds part of its cost and returns the item to idle.
		/// It throws when the item or its def is missing, when the item is not in the upgrade
		/// state, or when the timer has already reached endTime.
		/// </summary>
		public virtual void abortUpgrade(double time, int itemId) {
			unchecked {
				#line 171 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 171 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 171 "src/evtedor/modules/MapModule.hx"
				object tmp2 = ( (( tmp1 != null )) ? (global::haxe.root.Reflect.field(tmp1, global::haxe.root.Std.@string(((object) (itemId) )))) : (default(object)) );
				#line 171 "src/evtedor/modules/MapModule.hx"
				object mapItem = default(object);
				#line 171 "src/evtedor/modules/MapModule.hx"
				if (tmp2 != null) {
					#line 171 "src/evtedor/modules/MapModule.hx"
					mapItem = tmp2;
				}
				else {
					#line 171 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:170: characters 23-68)");
				}
				
				#line 172 "src/evtedor/modules/MapModule.hx"
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "upgrade" )) {
					#line 173 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("not in upgrade state");
				}
				
				#line 175 "src/evtedor/modules/MapModule.hx"
				// time equal to endTime counts as finished, so an abort needs time strictly before
				// endTime.
				if (( time >= global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true) )) {
					#line 176 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("can't abort, already upgraded");
				}
				
				#line 177 "src/evtedor/modules/MapModule.hx"
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))) )}));
				#line 178 "src/evtedor/modules/MapModule.hx"
				if (mapItemDef != null) {
				}
				else {
					#line 178 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:178: characters 19-67)");
				}
				
				#line 180 "src/evtedor/modules/MapModule.hx"
				// Uses the levels entry at the item's stored level and that entry's upgrade. A
				// level with no upgrade entry throws before anything is refunded.
				object upgrade = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(mapItemDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) )), "upgrade", 1664201884, true);
				#line 180 "src/evtedor/modules/MapModule.hx"
				if (upgrade != null) {
				}
				else {
					#line 180 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:179: characters 27-67)");
				}
				
				#line 181 "src/evtedor/modules/MapModule.hx"
				object cost = global::haxe.lang.Runtime.getField(upgrade, "cost", 1103412813, true);
				#line 182 "src/evtedor/modules/MapModule.hx"
				object actionMultipliersDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("actionMultipliers") )}));
				#line 184 "src/evtedor/modules/MapModule.hx"
				object tmp6 = actionMultipliersDef;
				#line 184 "src/evtedor/modules/MapModule.hx"
				// The refund is the upgrade cost passed through ResourceTools.mul, with
				// actionMultipliers.abortRefund.mapItemUpgradeAbortRefund as the factor, and is
				// credited under MapItemUpgradeAbort(defId).
				this.context.modules.player.addResources(global::evtedor.ResourceTools.mul(cost, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(tmp6, "abortRefund", 1814480968, true), "mapItemUpgradeAbortRefund", 1604728507, true)), global::evtedor.ResourceChangeReason.MapItemUpgradeAbort(global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))));
				#line 187 "src/evtedor/modules/MapModule.hx"
				// Returning to idle with startTime set to now also restarts the production clock
				// that collectResource measures from startTime.
				this.context.modules.mapStorage.setMapItemState(mapItem, ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{time, 0.0})) ));
				#line 188 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("upgrade aborted") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"abortUpgrade", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{188}))) );
			}
			#line default
		}
		
		
		/// <summary>
		/// Moves one item to new coordinates after checking that its rect at the target place
		/// overlaps no other item. It works on the mapStorage passed in, not the context's. Its
		/// only storage write, the coords _set, comes after every check, so a rejected move leaves
		/// the stored coords as they were.
		/// </summary>
		public virtual void moveItem(global::evtedor.MapStorage mapStorage, int itemId, int x, int y) {
			unchecked {
				#line 192 "src/evtedor/modules/MapModule.hx"
				object tmp = mapStorage.getRoot();
				#line 192 "src/evtedor/modules/MapModule.hx"
				object tmp1 = default(object);
				#line 192 "src/evtedor/modules/MapModule.hx"
				if (( tmp != null )) {
					#line 192 "src/evtedor/modules/MapModule.hx"
					object tmp2 = tmp;
					#line 192 "src/evtedor/modules/MapModule.hx"
					object tmp3 = ( (( tmp2 != null )) ? (global::haxe.lang.Runtime.getField(tmp2, "items", 1108126720, true)) : (default(object)) );
					#line 192 "src/evtedor/modules/MapModule.hx"
					tmp1 = ( (( tmp3 != null )) ? (global::haxe.root.Reflect.field(tmp3, global::haxe.root.Std.@string(((object) (itemId) )))) : (default(object)) );
				}
				else {
					#line 192 "src/evtedor/modules/MapModule.hx"
					tmp1 = default(object);
				}
				
				#line 192 "src/evtedor/modules/MapModule.hx"
				object mapItem = default(object);
				#line 192 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 192 "src/evtedor/modules/MapModule.hx"
					mapItem = tmp1;
				}
				else {
					#line 192 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:193: characters 20-56)");
				}
				
				#line 193 "src/evtedor/modules/MapModule.hx"
				// x and y are set on the object that getRect returned. That rect, now at the
				// target place, is what gets tested for overlap.
				object rect = ((object) (mapStorage.getRect(mapItem)) );
				#line 195 "src/evtedor/modules/MapModule.hx"
				global::haxe.lang.Runtime.setField_f(rect, "x", 120, ((double) (x) ));
				#line 196 "src/evtedor/modules/MapModule.hx"
				global::haxe.lang.Runtime.setField_f(rect, "y", 121, ((double) (y) ));
				#line 198 "src/evtedor/modules/MapModule.hx"
				object tmp4 = mapStorage.getRoot();
				#line 198 "src/evtedor/modules/MapModule.hx"
				object tmp5 = ( (( tmp4 != null )) ? (global::haxe.lang.Runtime.getField(tmp4, "items", 1108126720, true)) : (default(object)) );
				#line 198 "src/evtedor/modules/MapModule.hx"
				object items = default(object);
				#line 198 "src/evtedor/modules/MapModule.hx"
				if (tmp5 != null) {
					#line 198 "src/evtedor/modules/MapModule.hx"
					items = tmp5;
				}
				else {
					#line 198 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:199: characters 24-52)");
				}
				
				#line 199 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 199 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 199 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 199 "src/evtedor/modules/MapModule.hx"
					string id = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 199 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 200 "src/evtedor/modules/MapModule.hx"
					// The item is never tested against itself.
					if (( global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(id)) == itemId )) {
						#line 201 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 203 "src/evtedor/modules/MapModule.hx"
					object otherItemRect = ((object) (mapStorage.getRect(global::haxe.root.Reflect.field(items, id))) );
					#line 204 "src/evtedor/modules/MapModule.hx"
					// Items whose rect is 0 by 0 take up no room and are ignored.
					if (( ( (( ((int) (global::haxe.lang.Runtime.getField_f(otherItemRect, "w", 119, true)) ) == 0 )) && (( ((int) (global::haxe.lang.Runtime.getField_f(otherItemRect, "h", 104, true)) ) == 0 )) ) )) {
						#line 205 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 207 "src/evtedor/modules/MapModule.hx"
					// For example, moving item 7 onto a spot covered by item 3 throws "Error
					// moving item. Rect is occupied by 3".
					if (mapStorage.rectsIntersect(rect, otherItemRect)) {
						#line 208 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat("Error moving item. Rect is occupied by ", id));
					}
					
				}
				
				#line 211 "src/evtedor/modules/MapModule.hx"
				// coords is replaced by a new object holding only x and y.
				mapStorage._set(new global::haxe.root.Array<object>(new object[]{((object) ("items") ), ((object) (global::haxe.root.Std.@string(((object) (itemId) ))) ), ((object) ("coords") )}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{x, y})) ));
			}
			#line default
		}
		
		
		/// <summary>
		/// Places two items at new coordinates in one step. Both items must exist, the two new
		/// rects must not overlap each other, and neither may overlap any third item. The two
		/// coords writes come after all checks, so either both stored positions change or neither
		/// does.
		/// </summary>
		public virtual void swapItems(global::evtedor.MapStorage mapStorage, int itemId1, int x1, int y1, int itemId2, int x2, int y2) {
			unchecked {
				#line 216 "src/evtedor/modules/MapModule.hx"
				object tmp = mapStorage.getRoot();
				#line 216 "src/evtedor/modules/MapModule.hx"
				object tmp1 = default(object);
				#line 216 "src/evtedor/modules/MapModule.hx"
				if (( tmp != null )) {
					#line 216 "src/evtedor/modules/MapModule.hx"
					object tmp2 = tmp;
					#line 216 "src/evtedor/modules/MapModule.hx"
					object tmp3 = ( (( tmp2 != null )) ? (global::haxe.lang.Runtime.getField(tmp2, "items", 1108126720, true)) : (default(object)) );
					#line 216 "src/evtedor/modules/MapModule.hx"
					tmp1 = ( (( tmp3 != null )) ? (global::haxe.root.Reflect.field(tmp3, global::haxe.root.Std.@string(((object) (itemId1) )))) : (default(object)) );
				}
				else {
					#line 216 "src/evtedor/modules/MapModule.hx"
					tmp1 = default(object);
				}
				
				#line 216 "src/evtedor/modules/MapModule.hx"
				object mapItem1 = default(object);
				#line 216 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 216 "src/evtedor/modules/MapModule.hx"
					mapItem1 = tmp1;
				}
				else {
					#line 216 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:214: characters 21-58)");
				}
				
				#line 218 "src/evtedor/modules/MapModule.hx"
				object tmp4 = mapStorage.getRoot();
				#line 218 "src/evtedor/modules/MapModule.hx"
				object tmp5 = default(object);
				#line 218 "src/evtedor/modules/MapModule.hx"
				if (( tmp4 != null )) {
					#line 218 "src/evtedor/modules/MapModule.hx"
					object tmp6 = tmp4;
					#line 218 "src/evtedor/modules/MapModule.hx"
					object tmp7 = ( (( tmp6 != null )) ? (global::haxe.lang.Runtime.getField(tmp6, "items", 1108126720, true)) : (default(object)) );
					#line 218 "src/evtedor/modules/MapModule.hx"
					tmp5 = ( (( tmp7 != null )) ? (global::haxe.root.Reflect.field(tmp7, global::haxe.root.Std.@string(((object) (itemId2) )))) : (default(object)) );
				}
				else {
					#line 218 "src/evtedor/modules/MapModule.hx"
					tmp5 = default(object);
				}
				
				#line 218 "src/evtedor/modules/MapModule.hx"
				object mapItem2 = default(object);
				#line 218 "src/evtedor/modules/MapModule.hx"
				if (tmp5 != null) {
					#line 218 "src/evtedor/modules/MapModule.hx"
					mapItem2 = tmp5;
				}
				else {
					#line 218 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:215: characters 21-58)");
				}
				
				#line 220 "src/evtedor/modules/MapModule.hx"
				// Each rect gets its target position before any test, so the checks compare the
				// final layout rather than the current one.
				object rect1 = ((object) (mapStorage.getRect(mapItem1)) );
				#line 221 "src/evtedor/modules/MapModule.hx"
				global::haxe.lang.Runtime.setField_f(rect1, "x", 120, ((double) (x1) ));
				#line 222 "src/evtedor/modules/MapModule.hx"
				global::haxe.lang.Runtime.setField_f(rect1, "y", 121, ((double) (y1) ));
				#line 224 "src/evtedor/modules/MapModule.hx"
				object rect2 = ((object) (mapStorage.getRect(mapItem2)) );
				#line 225 "src/evtedor/modules/MapModule.hx"
				global::haxe.lang.Runtime.setField_f(rect2, "x", 120, ((double) (x2) ));
				#line 226 "src/evtedor/modules/MapModule.hx"
				global::haxe.lang.Runtime.setField_f(rect2, "y", 121, ((double) (y2) ));
				#line 228 "src/evtedor/modules/MapModule.hx"
				object tmp8 = mapStorage.getRoot();
				#line 228 "src/evtedor/modules/MapModule.hx"
				object tmp9 = ( (( tmp8 != null )) ? (global::haxe.lang.Runtime.getField(tmp8, "items", 1108126720, true)) : (default(object)) );
				#line 228 "src/evtedor/modules/MapModule.hx"
				object items = default(object);
				#line 228 "src/evtedor/modules/MapModule.hx"
				if (tmp9 != null) {
					#line 228 "src/evtedor/modules/MapModule.hx"
					items = tmp9;
				}
				else {
					#line 228 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:224: characters 24-52)");
				}
				
				#line 229 "src/evtedor/modules/MapModule.hx"
				// This runs before the loop because both moved items are skipped inside it, making
				// this the only check between the two.
				if (mapStorage.rectsIntersect(rect1, rect2)) {
					#line 230 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Error swapping items. Item rects overlap");
				}
				
				#line 233 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 233 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 233 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 233 "src/evtedor/modules/MapModule.hx"
					string id = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 233 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 235 "src/evtedor/modules/MapModule.hx"
					// Both swapped items are left out of the scan of other items.
					if (( ( (( global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(id)) == itemId1 )) || (( global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(id)) == itemId2 )) ) )) {
						#line 236 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 239 "src/evtedor/modules/MapModule.hx"
					object otherItemRect = ((object) (mapStorage.getRect(global::haxe.root.Reflect.field(items, id))) );
					#line 240 "src/evtedor/modules/MapModule.hx"
					if (( ( (( ((int) (global::haxe.lang.Runtime.getField_f(otherItemRect, "w", 119, true)) ) == 0 )) && (( ((int) (global::haxe.lang.Runtime.getField_f(otherItemRect, "h", 104, true)) ) == 0 )) ) )) {
						#line 241 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 243 "src/evtedor/modules/MapModule.hx"
					// The first overlap found throws, and the message names which of the two items
					// hit which other id.
					if (mapStorage.rectsIntersect(rect1, otherItemRect)) {
						#line 244 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Error swapping item ", global::haxe.lang.Runtime.toString(((object) (itemId1) ))), ". Rect is occupied by "), id));
					}
					
					#line 246 "src/evtedor/modules/MapModule.hx"
					if (mapStorage.rectsIntersect(rect2, otherItemRect)) {
						#line 247 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat(global::haxe.lang.Runtime.concat("Error swapping item ", global::haxe.lang.Runtime.toString(((object) (itemId2) ))), ". Rect is occupied by "), id));
					}
					
				}
				
				#line 251 "src/evtedor/modules/MapModule.hx"
				// The writes happen last and in order; nothing above them writes storage.
				mapStorage._set(new global::haxe.root.Array<object>(new object[]{((object) ("items") ), ((object) (global::haxe.root.Std.@string(((object) (itemId1) ))) ), ((object) ("coords") )}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{x1, y1})) ));
				#line 252 "src/evtedor/modules/MapModule.hx"
				mapStorage._set(new global::haxe.root.Array<object>(new object[]{((object) ("items") ), ((object) (global::haxe.root.Std.@string(((object) (itemId2) ))) ), ((object) ("coords") )}), ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{x2, y2})) ));
			}
			#line default
		}
		
		
		/// <summary>
		/// Collects what a resource generator has produced since state.startTime and credits it to
		/// the player. It returns quietly when the def is not a generator or the item is not idle,
		/// and throws when the item or def is missing. Each resource gets base output, any stored
		/// bonus, a perk share and hero skill bonuses. startTime then moves so that output beyond
		/// the player's storage stays pending.
		/// </summary>
		public virtual void collectResource(double time, int itemId) {
			unchecked {
				#line 245 "src/evtedor/modules/MapModule.hx"
				global::evtedor.modules.MapModule _gthis = this;
				#line 245 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 245 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 245 "src/evtedor/modules/MapModule.hx"
				object tmp2 = ( (( tmp1 != null )) ? (global::haxe.root.Reflect.field(tmp1, global::haxe.root.Std.@string(((object) (itemId) )))) : (default(object)) );
				#line 245 "src/evtedor/modules/MapModule.hx"
				object mapItem = default(object);
				#line 245 "src/evtedor/modules/MapModule.hx"
				if (tmp2 != null) {
					#line 245 "src/evtedor/modules/MapModule.hx"
					mapItem = tmp2;
				}
				else {
					#line 245 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:244: characters 23-68)");
				}
				
				#line 247 "src/evtedor/modules/MapModule.hx"
				string defId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true));
				#line 248 "src/evtedor/modules/MapModule.hx"
				object mapItemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (defId) )}));
				#line 249 "src/evtedor/modules/MapModule.hx"
				if (mapItemDef != null) {
				}
				else {
					#line 249 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:246: characters 19-59)");
				}
				
				#line 250 "src/evtedor/modules/MapModule.hx"
				// as_ResGeneratorDef gives null for defs that are not generators; such items have
				// nothing to collect.
				object resGeneratorDef = ((object) (global::evtedor.CastTools.as_ResGeneratorDef(mapItemDef)) );
				#line 251 "src/evtedor/modules/MapModule.hx"
				if (resGeneratorDef == default(object)) {
					#line 252 "src/evtedor/modules/MapModule.hx"
					return;
				}
				
				#line 255 "src/evtedor/modules/MapModule.hx"
				// Only idle generators pay out. A generator that is being built or upgraded is
				// left untouched, including its startTime.
				if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "idle" )) {
					#line 256 "src/evtedor/modules/MapModule.hx"
					return;
				}
				
				#line 259 "src/evtedor/modules/MapModule.hx"
				// Despite its name, this holds a time span: the smallest time that would have
				// produced a resource's overflow. It is used to set the new startTime.
				double additionalResources = ((double) (0) );
				#line 260 "src/evtedor/modules/MapModule.hx"
				object mapItemLevelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(resGeneratorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) ));
				#line 261 "src/evtedor/modules/MapModule.hx"
				// This is the elapsed time since the last collection; the same value is used for
				// every resource.
				double deltaTimeConst = ( time - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "startTime", 99632527, true) );
				#line 262 "src/evtedor/modules/MapModule.hx"
				// Gathers the amount per resource, all credited in one addResources call after the
				// loop.
				object additionalRate = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
				#line 264 "src/evtedor/modules/MapModule.hx"
				// Becomes true once any resource had remaining storage above zero and a positive
				// credited amount. It controls the sale-gem drop at the end.
				bool otherResourcesFull = false;
				#line 266 "src/evtedor/modules/MapModule.hx"
				global::evtedor.modules.perks.PerksQueries perksQueries = this.context.modules.perks.queries;
				#line 266 "src/evtedor/modules/MapModule.hx"
				// A new perk provider is built on each call from the perks queries' storage, defs
				// and ids provider.
				global::evtedor.modules.perks.SelfPerkProvider mapSelfPerkProvider = new global::evtedor.modules.perks.SelfPerkProvider(perksQueries.storage, perksQueries.defs, perksQueries.idsProvider);
				#line 268 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 268 "src/evtedor/modules/MapModule.hx"
				// The keys of the level's capacity drive the loop, so a resource that has a rate
				// but no capacity entry is never produced.
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(mapItemLevelDef, "capacity", 1136329018, true));
				#line 268 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 268 "src/evtedor/modules/MapModule.hx"
					string resource = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 268 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 269 "src/evtedor/modules/MapModule.hx"
					object rate = ((object) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mapItemLevelDef, "rate", 1269060320, true), resource)) );
					#line 270 "src/evtedor/modules/MapModule.hx"
					object capacity = ((object) (global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mapItemLevelDef, "capacity", 1136329018, true), resource)) );
					#line 272 "src/evtedor/modules/MapModule.hx"
					// accumulatedBonus is optional on the item. An absent bonus counts as an empty
					// object, and a resource missing from it counts as 0.
					object accumulatedBonus = global::haxe.lang.Runtime.getField(global::evtedor.CastTools.as_ResGenerator(mapItem), "accumulatedBonus", 1245937341, true);
					#line 272 "src/evtedor/modules/MapModule.hx"
					object accumulatedBonusDynamic = ( (( accumulatedBonus != null )) ? (accumulatedBonus) : (((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{}))) ) );
					#line 273 "src/evtedor/modules/MapModule.hx"
					// Base output is rate * elapsed / 3600000, so rates are per hour when times
					// are in milliseconds. The perk share is that same term times the perk value
					// for Building + Produce + _ + resource. For example, rate 600, elapsed
					// 1800000, bonus 20 and perk 0.1 give 300 + 20 + 30 = 350.
					double curResource = ( global::haxe.lang.Runtime.toDouble(global::haxe.lang.Runtime.plus(((object) (( global::haxe.lang.Runtime.toDouble(rate) * deltaTimeConst / 3600000 )) ), ( (global::haxe.root.Reflect.hasField(accumulatedBonusDynamic, resource)) ? (global::haxe.root.Reflect.field(accumulatedBonusDynamic, resource)) : (((object) (0) )) ))) + ( global::haxe.lang.Runtime.toDouble(rate) * mapSelfPerkProvider.getValue("Building" + "Produce" + "_" + resource) * deltaTimeConst / 3600000 ) );
					#line 275 "src/evtedor/modules/MapModule.hx"
					// The amount is capped by the level's capacity and then truncated: 350.7 with
					// capacity 1000 gives 350, and 1200 with capacity 1000 gives 1000.
					int produce = ((int) (global::System.Math.Min(curResource, global::haxe.lang.Runtime.toDouble(capacity))) );
					#line 296 "src/evtedor/modules/MapModule.hx"
					// heroBonus restarts for every resource. It is added on top of produce and is
					// not limited by capacity.
					int heroBonus = 0;
					#line 298 "src/evtedor/modules/MapModule.hx"
					object tmp4 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
					#line 298 "src/evtedor/modules/MapModule.hx"
					object tmp5 = ( (( tmp4 != null )) ? (global::haxe.lang.Runtime.getField(tmp4, "heroes", 138740456, true)) : (default(object)) );
					#line 298 "src/evtedor/modules/MapModule.hx"
					object heroes = default(object);
					#line 298 "src/evtedor/modules/MapModule.hx"
					// self.heroes must exist for every resource processed; a null value throws.
					if (tmp5 != null) {
						#line 298 "src/evtedor/modules/MapModule.hx"
						heroes = tmp5;
					}
					else {
						#line 298 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:272: characters 30-69)");
					}
					
					#line 299 "src/evtedor/modules/MapModule.hx"
					int _g2 = 0;
					#line 299 "src/evtedor/modules/MapModule.hx"
					global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
					#line 299 "src/evtedor/modules/MapModule.hx"
					while (( _g2 < _g3.length )) {
						#line 299 "src/evtedor/modules/MapModule.hx"
						string key = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
						#line 299 "src/evtedor/modules/MapModule.hx"
						 ++_g2;
						#line 300 "src/evtedor/modules/MapModule.hx"
						object hero = global::haxe.root.Reflect.field(heroes, key);
						#line 302 "src/evtedor/modules/MapModule.hx"
						object mapId = global::haxe.lang.Runtime.getField(hero, "mapId", 52439447, true);
						#line 304 "src/evtedor/modules/MapModule.hx"
						string tmp6 = global::haxe.lang.Runtime.toString(mapId);
						#line 304 "src/evtedor/modules/MapModule.hx"
						// Only heroes that have a mapId count, and only when that id equals
						// self.primaryMap. primaryMap is required once such a hero is found.
						if (tmp6 != default(string)) {
							#line 305 "src/evtedor/modules/MapModule.hx"
							object tmp7 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
							#line 305 "src/evtedor/modules/MapModule.hx"
							object tmp8 = ( (( tmp7 != null )) ? (global::haxe.lang.Runtime.getField(tmp7, "primaryMap", 1995130874, true)) : (default(object)) );
							#line 305 "src/evtedor/modules/MapModule.hx"
							string tmp9 = ( (( tmp8 != null )) ? (global::haxe.lang.Runtime.toString(tmp8)) : (default(string)) );
							#line 305 "src/evtedor/modules/MapModule.hx"
							string tmp10 = default(string);
							#line 305 "src/evtedor/modules/MapModule.hx"
							if (tmp9 != null) {
								#line 305 "src/evtedor/modules/MapModule.hx"
								tmp10 = tmp9;
							}
							else {
								#line 305 "src/evtedor/modules/MapModule.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:276: characters 34-77)");
							}
							
							#line 305 "src/evtedor/modules/MapModule.hx"
							if (( tmp6 == tmp10 )) {
								#line 306 "src/evtedor/modules/MapModule.hx"
								// The hero's main skill comes from its def at defs
								// heroes[defId].skillId, which must exist. It is scored with level
								// -1, as is the rare skill below; slot skills pass their own
								// level.
								string _g5 = global::haxe.lang.Runtime.toString(_gthis.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("heroes") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(heroes, key), "defId", 1461859584, true))) ), ((object) ("skillId") )})));
								#line 306 "src/evtedor/modules/MapModule.hx"
								string skillId = default(string);
								#line 306 "src/evtedor/modules/MapModule.hx"
								if (_g5 != null) {
									#line 306 "src/evtedor/modules/MapModule.hx"
									skillId = _g5;
								}
								else {
									#line 306 "src/evtedor/modules/MapModule.hx"
									throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:282: characters 43-108)");
								}
								
								#line 306 "src/evtedor/modules/MapModule.hx"
								// Each call receives the resource, the level's capacity and rate
								// as ints, and the window from the generator's startTime to time.
								// The returned amounts are summed.
								heroBonus += this.context.modules.heroes.calculateHeroSkillMineBonus(hero, skillId, -1, resource, global::haxe.lang.Runtime.toInt(capacity), global::haxe.lang.Runtime.toInt(rate), time, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "startTime", 99632527, true));
								#line 292 "src/evtedor/modules/MapModule.hx"
								string tmp11 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "rareSkillId", 1075329738, true));
								#line 292 "src/evtedor/modules/MapModule.hx"
								string rareSkillId = default(string);
								#line 292 "src/evtedor/modules/MapModule.hx"
								if (tmp11 != null) {
									#line 292 "src/evtedor/modules/MapModule.hx"
									rareSkillId = tmp11;
								}
								else {
									#line 292 "src/evtedor/modules/MapModule.hx"
									rareSkillId = default(string);
								}
								
								#line 292 "src/evtedor/modules/MapModule.hx"
								// rareSkillId is optional; when it is null this bonus is skipped.
								if (rareSkillId != default(string)) {
									#line 293 "src/evtedor/modules/MapModule.hx"
									heroBonus += this.context.modules.heroes.calculateHeroSkillMineBonus(hero, rareSkillId, -1, resource, global::haxe.lang.Runtime.toInt(capacity), global::haxe.lang.Runtime.toInt(rate), time, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "startTime", 99632527, true));
								}
								
								#line 296 "src/evtedor/modules/MapModule.hx"
								object tmp12 = global::haxe.lang.Runtime.getField(hero, "skillSlots", 1302228324, true);
								#line 296 "src/evtedor/modules/MapModule.hx"
								global::haxe.root.Array slots = ( (( tmp12 != null )) ? (((global::haxe.root.Array) (tmp12) )) : (default(global::haxe.root.Array)) );
								#line 297 "src/evtedor/modules/MapModule.hx"
								// skillSlots is optional; each slot adds one more bonus call with
								// its own skill id and level.
								if (slots != default(global::haxe.root.Array)) {
									#line 298 "src/evtedor/modules/MapModule.hx"
									int _g6 = 0;
									#line 298 "src/evtedor/modules/MapModule.hx"
									while (( _g6 < slots.length )) {
										#line 298 "src/evtedor/modules/MapModule.hx"
										object slot = slots.__get(_g6);
										#line 298 "src/evtedor/modules/MapModule.hx"
										 ++_g6;
										#line 299 "src/evtedor/modules/MapModule.hx"
										heroBonus += this.context.modules.heroes.calculateHeroSkillMineBonus(hero, global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slot, "skillId", 857480140, true)), ((int) (global::haxe.lang.Runtime.getField_f(slot, "level", 1919096196, true)) ), resource, global::haxe.lang.Runtime.toInt(capacity), global::haxe.lang.Runtime.toInt(rate), time, global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "startTime", 99632527, true));
									}
									
								}
								
							}
							
						}
						
					}
					
					#line 319 "src/evtedor/modules/MapModule.hx"
					// restCapacity is how much more of this resource the player can store right
					// now.
					int restCapacity = this.context.modules.player.getRemainStorageCapacity(resource);
					#line 320 "src/evtedor/modules/MapModule.hx"
					// overflow is the amount produced beyond that room. Only produce is compared
					// here; heroBonus is not.
					double overflow = ( produce - restCapacity );
					#line 321 "src/evtedor/modules/MapModule.hx"
					if (( overflow > 0 )) {
						#line 322 "src/evtedor/modules/MapModule.hx"
						// Converts the overflow back into the time that produced it. For example,
						// produce 350, room 250 and rate 600 give an overflow of 100, and 100 *
						// 3600000 / 600 = 600000.
						double timeForFullMineInHour = ( (overflow * 3600000) / global::haxe.lang.Runtime.toDouble(rate) );
						#line 324 "src/evtedor/modules/MapModule.hx"
						// Keeps the smallest such time across resources. A previous value of 0 is
						// read as none yet, so the first positive time is taken as is. The result
						// is truncated to an int.
						additionalResources = ((int) (( (( additionalResources > 0 )) ? (global::System.Math.Min(additionalResources, timeForFullMineInHour)) : (timeForFullMineInHour) )) );
					}
					
					#line 327 "src/evtedor/modules/MapModule.hx"
					// The full produce plus hero bonus is passed on, even when it exceeds
					// restCapacity. Any handling of the excess is left to addResources.
					global::haxe.root.Reflect.setField(additionalRate, resource, ((object) (( produce + heroBonus )) ));
					#line 328 "src/evtedor/modules/MapModule.hx"
					if (( ( ( restCapacity > 0 )) && (( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(additionalRate, resource)) > 0 )) )) {
						#line 329 "src/evtedor/modules/MapModule.hx"
						otherResourcesFull = true;
					}
					
				}
				
				#line 332 "src/evtedor/modules/MapModule.hx"
				// All resources are credited in one call tagged Production(defId).
				this.context.modules.player.addResources(additionalRate, global::evtedor.ResourceChangeReason.Production(defId));
				#line 335 "src/evtedor/modules/MapModule.hx"
				// The accumulated bonus has been included in this payout, so it is removed from
				// the stored item.
				this.context.storage._delete(new global::haxe.root.Array(new object[]{((object) ("map") ), ((object) ("items") ), ((object) (global::haxe.root.Std.@string(((object) (itemId) ))) ), ((object) ("accumulatedBonus") )}));
				#line 338 "src/evtedor/modules/MapModule.hx"
				object newState = default(object);
				#line 340 "src/evtedor/modules/MapModule.hx"
				{
					#line 340 "src/evtedor/modules/MapModule.hx"
					string stateId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true));
					#line 341 "src/evtedor/modules/MapModule.hx"
					double endTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true);
					#line 339 "src/evtedor/modules/MapModule.hx"
					// startTime becomes time minus the overflow span, while stateId and endTime
					// are kept. For example, time 10000000 and span 600000 give startTime 9400000,
					// so that much production stays uncollected. With no overflow the span is 0
					// and startTime becomes time.
					newState = ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{stateId}, new int[]{99632527, 790726024}, new double[]{( time - additionalResources ), endTime})) );
				}
				
				#line 343 "src/evtedor/modules/MapModule.hx"
				this.context.modules.mapStorage.setMapItemState(mapItem, newState);
				#line 345 "src/evtedor/modules/MapModule.hx"
				// tryDropSaleGem runs at most once per collection, after resources and state have
				// been written.
				if (otherResourcesFull) {
					#line 346 "src/evtedor/modules/MapModule.hx"
					this.context.modules.sales.tryDropSaleGem(time);
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the first map item, in orderedKeys order, whose defId is registered in
		/// CastTools.defTypeRegistry under MapItemDef.&lt;defId&gt; as TrainingCampDef, or null
		/// when none is. Items in any state match, including ones still being built. map.items must
		/// exist.
		/// </summary>
		public virtual object getTrainingCamp() {
			unchecked {
				#line 350 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 350 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 350 "src/evtedor/modules/MapModule.hx"
				object items = default(object);
				#line 350 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 350 "src/evtedor/modules/MapModule.hx"
					items = tmp1;
				}
				else {
					#line 350 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:332: characters 24-61)");
				}
				
				#line 351 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 351 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 351 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 351 "src/evtedor/modules/MapModule.hx"
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 351 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 352 "src/evtedor/modules/MapModule.hx"
					object m = global::haxe.root.Reflect.field(items, key);
					#line 353 "src/evtedor/modules/MapModule.hx"
					// The registry key is MapItemDef. followed by the item's defId, and the value
					// it holds is compared as text with a def type name.
					if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(m, "defId", 1461859584, true))))) == "TrainingCampDef" )) {
						#line 354 "src/evtedor/modules/MapModule.hx"
						return global::haxe.root.Reflect.field(items, key);
					}
					
				}
				
				#line 357 "src/evtedor/modules/MapModule.hx"
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// Same scan as getTrainingCamp, matching AirportDef. It returns the stored item, not its
		/// def, and null when no item matches.
		/// </summary>
		public virtual object getAirport() {
			unchecked {
				#line 361 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 361 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 361 "src/evtedor/modules/MapModule.hx"
				object items = default(object);
				#line 361 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 361 "src/evtedor/modules/MapModule.hx"
					items = tmp1;
				}
				else {
					#line 361 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:342: characters 24-61)");
				}
				
				#line 362 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 362 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 362 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 362 "src/evtedor/modules/MapModule.hx"
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 362 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 363 "src/evtedor/modules/MapModule.hx"
					object m = global::haxe.root.Reflect.field(items, key);
					#line 364 "src/evtedor/modules/MapModule.hx"
					if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(m, "defId", 1461859584, true))))) == "AirportDef" )) {
						#line 365 "src/evtedor/modules/MapModule.hx"
						return global::haxe.root.Reflect.field(items, key);
					}
					
				}
				
				#line 368 "src/evtedor/modules/MapModule.hx"
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// Same scan again, matching WorkshopDef. If there are several workshops, only the first
		/// key in orderedKeys order is returned.
		/// </summary>
		public virtual object getWorkshop() {
			unchecked {
				#line 372 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 372 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 372 "src/evtedor/modules/MapModule.hx"
				object items = default(object);
				#line 372 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 372 "src/evtedor/modules/MapModule.hx"
					items = tmp1;
				}
				else {
					#line 372 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:352: characters 24-61)");
				}
				
				#line 373 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 373 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(items);
				#line 373 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 373 "src/evtedor/modules/MapModule.hx"
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 373 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 374 "src/evtedor/modules/MapModule.hx"
					object m = global::haxe.root.Reflect.field(items, key);
					#line 375 "src/evtedor/modules/MapModule.hx"
					if (( global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(global::evtedor.CastTools.defTypeRegistry, global::haxe.lang.Runtime.concat("MapItemDef.", global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(m, "defId", 1461859584, true))))) == "WorkshopDef" )) {
						#line 376 "src/evtedor/modules/MapModule.hx"
						return global::haxe.root.Reflect.field(items, key);
					}
					
				}
				
				#line 379 "src/evtedor/modules/MapModule.hx"
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// The answer comes from mapStorage.queries; this module adds nothing to it.
		/// </summary>
		public virtual bool isPrimaryOwnedMap() {
			unchecked {
				#line 384 "src/evtedor/modules/MapModule.hx"
				return this.context.modules.mapStorage.queries.isPrimaryOwnedMap();
			}
			#line default
		}
		
		
		/// <summary>
		/// Chooses a location id in three steps. It starts from self.primaryLocation, which is
		/// required. It switches to the owner's primaryLocation when the map's owner id differs
		/// from self.userId. Then, if cellId is given, the global map cell def may override it.
		/// Cases that match no override keep the earlier value.
		/// </summary>
		public virtual string getLocationId(string cellId) {
			unchecked {
				#line 388 "src/evtedor/modules/MapModule.hx"
				global::evtedor.modules.MapModule _gthis = this;
				#line 388 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				#line 388 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "primaryLocation", 1648163863, true)) : (default(object)) );
				#line 388 "src/evtedor/modules/MapModule.hx"
				string tmp2 = ( (( tmp1 != null )) ? (global::haxe.lang.Runtime.toString(tmp1)) : (default(string)) );
				#line 388 "src/evtedor/modules/MapModule.hx"
				string location = default(string);
				#line 388 "src/evtedor/modules/MapModule.hx"
				if (tmp2 != null) {
					#line 388 "src/evtedor/modules/MapModule.hx"
					location = tmp2;
				}
				else {
					#line 388 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:370: characters 37-85)");
				}
				
				#line 390 "src/evtedor/modules/MapModule.hx"
				// storage.data.owner holds owner data; when it is absent, the player's own
				// location stands.
				object tmp3 = global::haxe.lang.Runtime.getField(this.context.storage.data, "owner", 947296307, true);
				#line 390 "src/evtedor/modules/MapModule.hx"
				if (tmp3 != null) {
					#line 390 "src/evtedor/modules/MapModule.hx"
					object tmp4 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "map", 5442204, true);
					#line 390 "src/evtedor/modules/MapModule.hx"
					// map.owner is compared with self.userId below. A different id, together with
					// a non-null owner primaryLocation, switches location to the owner's.
					object ownerId = ( (( tmp4 != null )) ? (global::haxe.lang.Runtime.getField(tmp4, "owner", 947296307, true)) : (default(object)) );
					#line 391 "src/evtedor/modules/MapModule.hx"
					string tmp5 = global::haxe.lang.Runtime.toString(ownerId);
					#line 391 "src/evtedor/modules/MapModule.hx"
					if (tmp5 != default(string)) {
						#line 392 "src/evtedor/modules/MapModule.hx"
						bool tmp6 = false;
						#line 392 "src/evtedor/modules/MapModule.hx"
						// An owner entry without a primaryLocation leaves the current location in
						// place.
						if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp3, "primaryLocation", 1648163863, true)) != default(string) )) {
							#line 394 "src/evtedor/modules/MapModule.hx"
							object tmp7 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
							#line 394 "src/evtedor/modules/MapModule.hx"
							// self.userId is read only in this branch, where a null value throws.
							object tmp8 = ( (( tmp7 != null )) ? (global::haxe.lang.Runtime.getField(tmp7, "userId", 1106197254, true)) : (default(object)) );
							#line 394 "src/evtedor/modules/MapModule.hx"
							string tmp9 = ( (( tmp8 != null )) ? (global::haxe.lang.Runtime.toString(tmp8)) : (default(string)) );
							#line 394 "src/evtedor/modules/MapModule.hx"
							string tmp10 = default(string);
							#line 394 "src/evtedor/modules/MapModule.hx"
							if (tmp9 != null) {
								#line 394 "src/evtedor/modules/MapModule.hx"
								tmp10 = tmp9;
							}
							else {
								#line 394 "src/evtedor/modules/MapModule.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:374: characters 66-105)");
							}
							
							#line 392 "src/evtedor/modules/MapModule.hx"
							tmp6 = ( tmp5 != tmp10 );
						}
						else {
							#line 392 "src/evtedor/modules/MapModule.hx"
							tmp6 = false;
						}
						
						#line 392 "src/evtedor/modules/MapModule.hx"
						if (tmp6) {
							#line 395 "src/evtedor/modules/MapModule.hx"
							location = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tmp3, "primaryLocation", 1648163863, true));
						}
						
					}
					
				}
				
				#line 399 "src/evtedor/modules/MapModule.hx"
				// A null cellId skips the cell step and returns the location chosen above.
				if (cellId != default(string)) {
					#line 400 "src/evtedor/modules/MapModule.hx"
					// The cell def and the player's openCells entry for the cell are both
					// required; if either is missing, the method throws.
					object mapCellDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("globalMap") ), ((object) ("cells") ), ((object) (cellId) )}));
					#line 401 "src/evtedor/modules/MapModule.hx"
					if (mapCellDef != null) {
					}
					else {
						#line 401 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:380: characters 27-75)");
					}
					
					#line 402 "src/evtedor/modules/MapModule.hx"
					object tmp11 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
					#line 402 "src/evtedor/modules/MapModule.hx"
					object tmp12 = ( (( tmp11 != null )) ? (global::haxe.lang.Runtime.getField(tmp11, "globalMap", 1487753465, true)) : (default(object)) );
					#line 402 "src/evtedor/modules/MapModule.hx"
					object tmp13 = ( (( tmp12 != null )) ? (global::haxe.lang.Runtime.getField(tmp12, "openCells", 921025639, true)) : (default(object)) );
					#line 402 "src/evtedor/modules/MapModule.hx"
					object tmp14 = ( (( tmp13 != null )) ? (global::haxe.root.Reflect.field(tmp13, cellId)) : (default(object)) );
					#line 402 "src/evtedor/modules/MapModule.hx"
					object playerMapCellState = default(object);
					#line 402 "src/evtedor/modules/MapModule.hx"
					if (tmp14 != null) {
						#line 402 "src/evtedor/modules/MapModule.hx"
						playerMapCellState = tmp14;
					}
					else {
						#line 402 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:381: characters 24-84)");
					}
					
					#line 403 "src/evtedor/modules/MapModule.hx"
					// A cell with a playerMapId counts as a player goal; otherwise it counts as an
					// npc goal.
					string goal = ( (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(playerMapCellState, "playerMapId", 167693942, true)) != default(string) )) ? ("player") : ("npc") );
					#line 405 "src/evtedor/modules/MapModule.hx"
					object location1 = global::haxe.lang.Runtime.getField(mapCellDef, "location", 1699114549, true);
					#line 406 "src/evtedor/modules/MapModule.hx"
					// For example, take a cell location {npc: a, player: b}. An npc goal gives a.
					// A player goal gives b only when the cell def is a GlobalMapCellMineDef; for
					// other cell defs the earlier location stays. A cell def with no location
					// changes nothing.
					if (location1 != null) {
						#line 407 "src/evtedor/modules/MapModule.hx"
						if (( goal == "npc" )) {
							#line 408 "src/evtedor/modules/MapModule.hx"
							location = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(location1, "npc"));
						}
						else if (( global::evtedor.CastTools.as_GlobalMapCellMineDef(mapCellDef) != null )) {
							#line 409 "src/evtedor/modules/MapModule.hx"
							location = global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(location1, goal));
						}
						
					}
					
				}
				
				#line 411 "src/evtedor/modules/MapModule.hx"
				return location;
			}
			#line default
		}
		
		
		/// <summary>
		/// Applies a plundering, recorded under reason BattleLoss, and returns what was taken per
		/// resource. An active shield ends it at once with an empty result. Otherwise it gathers
		/// protection from the safe box and from heroes on the primary map, cuts every built
		/// generator's uncollected output down to its protected share, and removes the unprotected
		/// part of stored resources. Losses reported by contracts and docks are then added to the
		/// returned totals.
		/// </summary>
		public virtual object applyPlundering(double time) {
			unchecked {
				#line 415 "src/evtedor/modules/MapModule.hx"
				global::evtedor.modules.MapModule _gthis = this;
				#line 417 "src/evtedor/modules/MapModule.hx"
				object totalPlundered = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
				#line 419 "src/evtedor/modules/MapModule.hx"
				// Any shield buff with time left at this moment cancels the whole plundering;
				// nothing further is read or written.
				if (( this.context.modules.buffs.getFirstActiveBuffOfTypeTimeLeft("shield", time) > 0 )) {
					#line 420 "src/evtedor/modules/MapModule.hx"
					return totalPlundered;
				}
				
				#line 422 "src/evtedor/modules/MapModule.hx"
				object safeBox = this.getSafeBox();
				#line 423 "src/evtedor/modules/MapModule.hx"
				// The protection fraction comes from the safe box level, so protection 30 gives
				// 0.3, and it is 0 without a built safe box. It sits in a one-element array so the
				// hero closure below can read it by reference.
				double[] safeBoxProtection = new double[]{( (( safeBox != default(object) )) ? (( ((int) (global::haxe.lang.Runtime.getField_f(safeBox, "protection", 1684155417, true)) ) / 100.0 )) : (0.0) )};
				#line 425 "src/evtedor/modules/MapModule.hx"
				// The safe box level's capacity per resource is kept out of reach in the
				// stored-resource step below.
				object safeBoxResources = ( (( safeBox != default(object) )) ? (global::haxe.lang.Runtime.getField(safeBox, "capacity", 1136329018, true)) : (default(object)) );
				#line 427 "src/evtedor/modules/MapModule.hx"
				// Holds per-resource protection added by hero skills. The closure fills it, and
				// both loops below read it.
				object totalGuardAmount = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
				#line 429 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				#line 429 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "heroes", 138740456, true)) : (default(object)) );
				#line 429 "src/evtedor/modules/MapModule.hx"
				object heroes = default(object);
				#line 429 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 429 "src/evtedor/modules/MapModule.hx"
					heroes = tmp1;
				}
				else {
					#line 429 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:412: characters 26-65)");
				}
				
				#line 430 "src/evtedor/modules/MapModule.hx"
				int _g = 0;
				#line 430 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(heroes);
				#line 430 "src/evtedor/modules/MapModule.hx"
				while (( _g < _g1.length )) {
					#line 430 "src/evtedor/modules/MapModule.hx"
					string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
					#line 430 "src/evtedor/modules/MapModule.hx"
					 ++_g;
					#line 431 "src/evtedor/modules/MapModule.hx"
					object hero = global::haxe.root.Reflect.field(heroes, key);
					#line 433 "src/evtedor/modules/MapModule.hx"
					object mapId = global::haxe.lang.Runtime.getField(hero, "mapId", 52439447, true);
					#line 435 "src/evtedor/modules/MapModule.hx"
					string tmp2 = global::haxe.lang.Runtime.toString(mapId);
					#line 435 "src/evtedor/modules/MapModule.hx"
					// As in collectResource, only heroes whose mapId equals self.primaryMap
					// contribute.
					if (tmp2 != default(string)) {
						#line 436 "src/evtedor/modules/MapModule.hx"
						object tmp3 = global::haxe.lang.Runtime.getField(_gthis.context.storage.data, "self", 1280347020, true);
						#line 436 "src/evtedor/modules/MapModule.hx"
						object tmp4 = ( (( tmp3 != null )) ? (global::haxe.lang.Runtime.getField(tmp3, "primaryMap", 1995130874, true)) : (default(object)) );
						#line 436 "src/evtedor/modules/MapModule.hx"
						string tmp5 = ( (( tmp4 != null )) ? (global::haxe.lang.Runtime.toString(tmp4)) : (default(string)) );
						#line 436 "src/evtedor/modules/MapModule.hx"
						string tmp6 = default(string);
						#line 436 "src/evtedor/modules/MapModule.hx"
						if (tmp5 != null) {
							#line 436 "src/evtedor/modules/MapModule.hx"
							tmp6 = tmp5;
						}
						else {
							#line 436 "src/evtedor/modules/MapModule.hx"
							throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:416: characters 30-73)");
						}
						
						#line 436 "src/evtedor/modules/MapModule.hx"
						if (( tmp2 == tmp6 )) {
							#line 437 "src/evtedor/modules/MapModule.hx"
							// The closure captures totalGuardAmount, safeBoxProtection, the hero
							// and this module. It is called once per skill, with a skill id and a
							// level.
							global::haxe.lang.Function func = ((global::haxe.lang.Function) (new global::evtedor.modules.MapModule_applyPlundering_419__Fun(totalGuardAmount, safeBoxProtection, hero, _gthis)) );
							#line 446 "src/evtedor/modules/MapModule.hx"
							string _g3 = global::haxe.lang.Runtime.toString(_gthis.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("heroes") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(heroes, key), "defId", 1461859584, true))) ), ((object) ("skillId") )})));
							#line 446 "src/evtedor/modules/MapModule.hx"
							string skillId = default(string);
							#line 446 "src/evtedor/modules/MapModule.hx"
							if (_g3 != null) {
								#line 446 "src/evtedor/modules/MapModule.hx"
								skillId = _g3;
							}
							else {
								#line 446 "src/evtedor/modules/MapModule.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:446: characters 39-104)");
							}
							
							#line 446 "src/evtedor/modules/MapModule.hx"
							// The main skill comes from the hero def with level -1. The rare skill
							// also uses -1, while slot skills pass their slot level.
							func.__hx_invoke2_o(((double) (0) ), ((object) (skillId) ), ((double) (-1) ), global::haxe.lang.Runtime.undefined);
							#line 446 "src/evtedor/modules/MapModule.hx"
							string tmp7 = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(hero, "rareSkillId", 1075329738, true));
							#line 446 "src/evtedor/modules/MapModule.hx"
							string rareSkillId = default(string);
							#line 446 "src/evtedor/modules/MapModule.hx"
							if (tmp7 != null) {
								#line 446 "src/evtedor/modules/MapModule.hx"
								rareSkillId = tmp7;
							}
							else {
								#line 446 "src/evtedor/modules/MapModule.hx"
								rareSkillId = default(string);
							}
							
							#line 446 "src/evtedor/modules/MapModule.hx"
							if (rareSkillId != default(string)) {
								#line 446 "src/evtedor/modules/MapModule.hx"
								func.__hx_invoke2_o(((double) (0) ), ((object) (rareSkillId) ), ((double) (-1) ), global::haxe.lang.Runtime.undefined);
							}
							
							#line 446 "src/evtedor/modules/MapModule.hx"
							object tmp8 = global::haxe.lang.Runtime.getField(hero, "skillSlots", 1302228324, true);
							#line 446 "src/evtedor/modules/MapModule.hx"
							global::haxe.root.Array slots = ( (( tmp8 != null )) ? (((global::haxe.root.Array) (tmp8) )) : (default(global::haxe.root.Array)) );
							#line 446 "src/evtedor/modules/MapModule.hx"
							if (slots != default(global::haxe.root.Array)) {
								#line 446 "src/evtedor/modules/MapModule.hx"
								global::haxe.root.Array _g4 = slots;
								#line 446 "src/evtedor/modules/MapModule.hx"
								int _g5 = 0;
								#line 446 "src/evtedor/modules/MapModule.hx"
								while (( _g5 < _g4.length )) {
									#line 446 "src/evtedor/modules/MapModule.hx"
									object slot = _g4.__get(_g5);
									#line 446 "src/evtedor/modules/MapModule.hx"
									 ++_g5;
									#line 446 "src/evtedor/modules/MapModule.hx"
									func.__hx_invoke2_o(((double) (0) ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(slot, "skillId", 857480140, true))) ), ((double) (((int) (global::haxe.lang.Runtime.getField_f(slot, "level", 1919096196, true)) )) ), global::haxe.lang.Runtime.undefined);
								}
								
							}
							
						}
						
					}
					
				}
				
				#line 452 "src/evtedor/modules/MapModule.hx"
				object tmp9 = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 452 "src/evtedor/modules/MapModule.hx"
				object tmp10 = ( (( tmp9 != null )) ? (global::haxe.lang.Runtime.getField(tmp9, "items", 1108126720, true)) : (default(object)) );
				#line 452 "src/evtedor/modules/MapModule.hx"
				object mapitems = default(object);
				#line 452 "src/evtedor/modules/MapModule.hx"
				if (tmp10 != null) {
					#line 452 "src/evtedor/modules/MapModule.hx"
					mapitems = tmp10;
				}
				else {
					#line 452 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:461: characters 24-61)");
				}
				
				#line 454 "src/evtedor/modules/MapModule.hx"
				int _g6 = 0;
				#line 454 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g7 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mapitems);
				#line 454 "src/evtedor/modules/MapModule.hx"
				while (( _g6 < _g7.length )) {
					#line 454 "src/evtedor/modules/MapModule.hx"
					// Reads the item at the current key and advances the index in one expression.
					object mapItem = global::haxe.root.Reflect.field(mapitems, global::haxe.lang.Runtime.toString(_g7.__get(_g6++)));
					#line 456 "src/evtedor/modules/MapModule.hx"
					object tmp11 = global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true);
					#line 456 "src/evtedor/modules/MapModule.hx"
					object tmp12 = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(tmp11)) )}));
					#line 456 "src/evtedor/modules/MapModule.hx"
					object mapItemDef = default(object);
					#line 456 "src/evtedor/modules/MapModule.hx"
					if (tmp12 != null) {
						#line 456 "src/evtedor/modules/MapModule.hx"
						mapItemDef = tmp12;
					}
					else {
						#line 456 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:466: characters 23-73)");
					}
					
					#line 457 "src/evtedor/modules/MapModule.hx"
					object resGeneratorDef = ((object) (global::evtedor.CastTools.as_ResGeneratorDef(mapItemDef)) );
					#line 459 "src/evtedor/modules/MapModule.hx"
					// Items that are not generators, or are still being built, keep their
					// production untouched.
					if (( ( (resGeneratorDef == default(object)) || (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) == "building" )) ) )) {
						#line 460 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 462 "src/evtedor/modules/MapModule.hx"
					object mapItemLevelDef = ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(resGeneratorDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) ));
					#line 463 "src/evtedor/modules/MapModule.hx"
					// This is only a starting value; the first resource pass overwrites it.
					double lastResourcesTime = global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "startTime", 99632527, true);
					#line 464 "src/evtedor/modules/MapModule.hx"
					// Stays 0 when the level's capacity lists no resources. startTime then becomes
					// time, which drops all pending output.
					double timeForFullMineInHour = ((double) (0) );
					int _g8 = 0;
					global::haxe.root.Array _g9 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(global::haxe.lang.Runtime.getField(mapItemLevelDef, "capacity", 1136329018, true));
					while (( _g8 < _g9.length )) {
						string resource = global::haxe.lang.Runtime.toString(_g9.__get(_g8));
						 ++_g8;
						// produced is the uncollected amount so far, capped by capacity and
						// truncated, like produce in collectResource but without any bonuses.
						int produced = ((int) (global::System.Math.Min(( ( ( time - global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "startTime", 99632527, true) ) * global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mapItemLevelDef, "rate", 1269060320, true), resource)) ) / 3600000 ), global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mapItemLevelDef, "capacity", 1136329018, true), resource)))) );
						// Per-resource protection is the safe box fraction plus any hero guard
						// amount for that resource, capped at 1 just below.
						double protection = safeBoxProtection[0];
						if (global::haxe.root.Reflect.hasField(totalGuardAmount, resource)) {
							protection += global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(totalGuardAmount, resource));
						}
						
						if (( protection > 1 )) {
							protection = 1;
						}
						
						// The protected share is converted back into time. For example, with rate
						// 600, one hour elapsed, produced 600 and protection 0.25: (int)(600 *
						// 0.25 * 3600000 / 600) = 900000.
						timeForFullMineInHour = ((int) (( ( ( produced * protection ) * 3600000 ) / global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(global::haxe.lang.Runtime.getField(mapItemLevelDef, "rate", 1269060320, true), resource)) )) );
						// lastResourcesTime keeps the smallest protected duration seen so far, and
						// timeForFullMineInHour ends the loop holding that minimum.
						if (( ( _g8 == 1 ) || ( timeForFullMineInHour < lastResourcesTime ) )) {
							lastResourcesTime = timeForFullMineInHour;
						}
						else {
							timeForFullMineInHour = lastResourcesTime;
						}
						
					}
					
					#line 831 "src/evtedor/modules/MapModule.hx"
					// startTime becomes time minus the smallest protected span, so only that much
					// output stays collectable and the rest is lost. A span of 900000 keeps 15
					// minutes' worth of output when times are in milliseconds.
					object newState = ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true))}, new int[]{99632527, 790726024}, new double[]{( time - timeForFullMineInHour ), global::haxe.lang.Runtime.getField_f(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "endTime", 790726024, true)})) );
					#line 836 "src/evtedor/modules/MapModule.hx"
					this.context.modules.mapStorage.setMapItemState(mapItem, newState);
				}
				
				#line 839 "src/evtedor/modules/MapModule.hx"
				// The player's stored resources are required; a null value throws before anything
				// is removed.
				object tmp15 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
				#line 839 "src/evtedor/modules/MapModule.hx"
				object tmp16 = ( (( tmp15 != null )) ? (global::haxe.lang.Runtime.getField(tmp15, "player", 934865761, true)) : (default(object)) );
				#line 839 "src/evtedor/modules/MapModule.hx"
				object resourcesTemp = ( (( tmp16 != null )) ? (global::haxe.lang.Runtime.getField(tmp16, "resources", 967890917, true)) : (default(object)) );
				#line 841 "src/evtedor/modules/MapModule.hx"
				object previousPlayerResources = default(object);
				#line 841 "src/evtedor/modules/MapModule.hx"
				if (resourcesTemp != null) {
					#line 841 "src/evtedor/modules/MapModule.hx"
					previousPlayerResources = resourcesTemp;
				}
				else {
					#line 841 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:495: characters 25-76)");
				}
				
				#line 843 "src/evtedor/modules/MapModule.hx"
				// Holds the exposed amount per resource: the stored amount minus the safe box
				// capacity for that resource, never below 0. real is skipped and can never be
				// plundered.
				object newPlayerResources = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
				#line 844 "src/evtedor/modules/MapModule.hx"
				int _g33 = 0;
				#line 844 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g34 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(previousPlayerResources);
				#line 844 "src/evtedor/modules/MapModule.hx"
				while (( _g33 < _g34.length )) {
					#line 844 "src/evtedor/modules/MapModule.hx"
					string resource = global::haxe.lang.Runtime.toString(_g34.__get(_g33));
					#line 844 "src/evtedor/modules/MapModule.hx"
					 ++_g33;
					#line 845 "src/evtedor/modules/MapModule.hx"
					if (( resource == "real" )) {
						#line 846 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 848 "src/evtedor/modules/MapModule.hx"
					int plunderedAmount = global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(previousPlayerResources, resource));
					#line 849 "src/evtedor/modules/MapModule.hx"
					// For example, gold 5000 with a safe box capacity of 2000 leaves 3000 exposed;
					// with capacity 6000 the exposed amount is 0.
					if (( ( safeBoxResources != default(object) ) && global::haxe.root.Reflect.hasField(safeBoxResources, resource) )) {
						#line 850 "src/evtedor/modules/MapModule.hx"
						plunderedAmount -= global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(safeBoxResources, resource));
					}
					
					#line 853 "src/evtedor/modules/MapModule.hx"
					global::haxe.root.Reflect.setField(newPlayerResources, resource, ((object) (( (( plunderedAmount > 0 )) ? (plunderedAmount) : (0) )) ));
				}
				
				#line 855 "src/evtedor/modules/MapModule.hx"
				object percents = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{}, new double[]{})) );
				#line 856 "src/evtedor/modules/MapModule.hx"
				int _g35 = 0;
				#line 856 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g36 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (newPlayerResources) ));
				#line 856 "src/evtedor/modules/MapModule.hx"
				while (( _g35 < _g36.length )) {
					#line 856 "src/evtedor/modules/MapModule.hx"
					string resource = global::haxe.lang.Runtime.toString(_g36.__get(_g35));
					#line 856 "src/evtedor/modules/MapModule.hx"
					 ++_g35;
					#line 857 "src/evtedor/modules/MapModule.hx"
					// The same capped fraction used in the generator loop is applied again, this
					// time to the exposed amount.
					double buffPercent = safeBoxProtection[0];
					#line 858 "src/evtedor/modules/MapModule.hx"
					if (global::haxe.root.Reflect.hasField(totalGuardAmount, resource)) {
						#line 859 "src/evtedor/modules/MapModule.hx"
						buffPercent += global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(totalGuardAmount, resource));
					}
					
					#line 862 "src/evtedor/modules/MapModule.hx"
					if (( buffPercent > 1 )) {
						#line 863 "src/evtedor/modules/MapModule.hx"
						buffPercent = 1;
					}
					
					#line 865 "src/evtedor/modules/MapModule.hx"
					// For example, 3000 exposed with 0.2 safe box and 0.1 guard protection loses
					// (int)(3000 * 0.7) = 2100.
					global::haxe.root.Reflect.setField(totalPlundered, resource, ((object) (((int) (( global::haxe.lang.Runtime.toDouble(global::haxe.root.Reflect.field(newPlayerResources, resource)) * ( 1 - buffPercent ) )) )) ));
					#line 866 "src/evtedor/modules/MapModule.hx"
					// percents records the protected fraction per resource and is handed on to
					// contracts and docks.
					global::haxe.root.Reflect.setField(percents, resource, ((object) (buffPercent) ));
				}
				
				#line 869 "src/evtedor/modules/MapModule.hx"
				// Only the amounts from stored resources are removed here, under BattleLoss.
				this.context.modules.player.removeResources(totalPlundered, global::evtedor.ResourceChangeReason.BattleLoss);
				#line 871 "src/evtedor/modules/MapModule.hx"
				// Contract losses are computed by the contracts module from percents. Here they
				// are only added into the returned totals, after removeResources has already run.
				object contractsPlunderings = this.context.modules.contracts.applyPlundering(percents);
				#line 872 "src/evtedor/modules/MapModule.hx"
				int _g37 = 0;
				#line 872 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g38 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (contractsPlunderings) ));
				#line 872 "src/evtedor/modules/MapModule.hx"
				while (( _g37 < _g38.length )) {
					#line 872 "src/evtedor/modules/MapModule.hx"
					string name = global::haxe.lang.Runtime.toString(_g38.__get(_g37));
					#line 872 "src/evtedor/modules/MapModule.hx"
					 ++_g37;
					#line 873 "src/evtedor/modules/MapModule.hx"
					// Entries with the same name are summed, and new names are added.
					if (global::haxe.root.Reflect.hasField(totalPlundered, name)) {
						#line 874 "src/evtedor/modules/MapModule.hx"
						string tmp18 = name;
						#line 874 "src/evtedor/modules/MapModule.hx"
						object tmp19 = totalPlundered;
						#line 874 "src/evtedor/modules/MapModule.hx"
						global::haxe.root.Reflect.setField(tmp19, tmp18, ((object) (( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(tmp19, tmp18)) + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(contractsPlunderings, name)) )) ));
					}
					else {
						#line 876 "src/evtedor/modules/MapModule.hx"
						global::haxe.root.Reflect.setField(totalPlundered, name, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(contractsPlunderings, name))) ));
					}
					
				}
				
				#line 880 "src/evtedor/modules/MapModule.hx"
				// Dock losses are merged into the totals the same way.
				object dockPlunderings = this.context.modules.player.applyDockPlundering(percents);
				#line 881 "src/evtedor/modules/MapModule.hx"
				int _g39 = 0;
				#line 881 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g40 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(((object) (dockPlunderings) ));
				#line 881 "src/evtedor/modules/MapModule.hx"
				while (( _g39 < _g40.length )) {
					#line 881 "src/evtedor/modules/MapModule.hx"
					string name = global::haxe.lang.Runtime.toString(_g40.__get(_g39));
					#line 881 "src/evtedor/modules/MapModule.hx"
					 ++_g39;
					#line 882 "src/evtedor/modules/MapModule.hx"
					if (global::haxe.root.Reflect.hasField(totalPlundered, name)) {
						#line 883 "src/evtedor/modules/MapModule.hx"
						string tmp21 = name;
						#line 883 "src/evtedor/modules/MapModule.hx"
						object tmp22 = totalPlundered;
						#line 883 "src/evtedor/modules/MapModule.hx"
						global::haxe.root.Reflect.setField(tmp22, tmp21, ((object) (( global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(tmp22, tmp21)) + global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(dockPlunderings, name)) )) ));
					}
					else {
						#line 885 "src/evtedor/modules/MapModule.hx"
						global::haxe.root.Reflect.setField(totalPlundered, name, ((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Reflect.field(dockPlunderings, name))) ));
					}
					
				}
				
				#line 889 "src/evtedor/modules/MapModule.hx"
				// The result combines stored-resource, contract and dock losses per resource name.
				return totalPlundered;
			}
			#line default
		}
		
		
		/// <summary>
		/// Returns the level entry, levels[item level], of the first safe box that is not being
		/// built, rather than the item itself, or null when there is none. Every item scanned
		/// before it must have a known def, because each def lookup throws when one is missing.
		/// </summary>
		public virtual object getSafeBox() {
			unchecked {
				#line 901 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 901 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "items", 1108126720, true)) : (default(object)) );
				#line 901 "src/evtedor/modules/MapModule.hx"
				object mapItems = default(object);
				#line 901 "src/evtedor/modules/MapModule.hx"
				if (tmp1 != null) {
					#line 901 "src/evtedor/modules/MapModule.hx"
					mapItems = tmp1;
				}
				else {
					#line 901 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:541: characters 24-61)");
				}
				
				#line 902 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(mapItems);
				#line 902 "src/evtedor/modules/MapModule.hx"
				int _g1 = 0;
				#line 902 "src/evtedor/modules/MapModule.hx"
				while (( _g1 < _g.length )) {
					#line 902 "src/evtedor/modules/MapModule.hx"
					object mapItem = global::haxe.root.Reflect.field(mapItems, global::haxe.lang.Runtime.toString(_g.__get(_g1++)));
					#line 903 "src/evtedor/modules/MapModule.hx"
					object tmp2 = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))) )}));
					#line 903 "src/evtedor/modules/MapModule.hx"
					object mapItemDef = default(object);
					#line 903 "src/evtedor/modules/MapModule.hx"
					if (tmp2 != null) {
						#line 903 "src/evtedor/modules/MapModule.hx"
						mapItemDef = tmp2;
					}
					else {
						#line 903 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:546: characters 23-73)");
					}
					
					#line 904 "src/evtedor/modules/MapModule.hx"
					object safeBoxDef = ((object) (global::evtedor.CastTools.as_SafeBoxDef(mapItemDef)) );
					#line 905 "src/evtedor/modules/MapModule.hx"
					if (( ( safeBoxDef != default(object) ) && ( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.lang.Runtime.getField(mapItem, "state", 67859985, true), "stateId", 912399436, true)) != "building" ) )) {
						#line 906 "src/evtedor/modules/MapModule.hx"
						return ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(safeBoxDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) ));
					}
					
				}
				
				#line 909 "src/evtedor/modules/MapModule.hx"
				return default(object);
			}
			#line default
		}
		
		
		/// <summary>
		/// Raises the mine level stored at map.mineLevel and reshapes the map's defence to fit
		/// minePowerTable. Without a stored level, it first tries to take the level from the owned
		/// global map cell and returns right away. Otherwise it adjusts outposts, deletes hero
		/// places and sums defence power. It then either adds a new defence at random or raises
		/// random defences one level each until power reaches the table's next minimum without
		/// passing its maximum. It returns the new level.
		/// </summary>
		public virtual int upgradeMine(double time) {
			unchecked {
				#line 914 "src/evtedor/modules/MapModule.hx"
				int mineLevel = 0;
				#line 915 "src/evtedor/modules/MapModule.hx"
				int newLevel = 0;
				#line 917 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 917 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "mineLevel", 206537201, true)) : (default(object)) );
				#line 917 "src/evtedor/modules/MapModule.hx"
				// With a stored level, newLevel is one above it.
				if (tmp1 != null) {
					#line 919 "src/evtedor/modules/MapModule.hx"
					object tmp2 = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
					#line 919 "src/evtedor/modules/MapModule.hx"
					object tmp3 = ( (( tmp2 != null )) ? (global::haxe.lang.Runtime.getField(tmp2, "mineLevel", 206537201, true)) : (default(object)) );
					#line 919 "src/evtedor/modules/MapModule.hx"
					if (tmp3 != null) {
						#line 919 "src/evtedor/modules/MapModule.hx"
						mineLevel = global::haxe.lang.Runtime.toInt(tmp3);
					}
					else {
						#line 919 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:559: characters 24-65)");
					}
					
					#line 920 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "map.mineLevel = " + mineLevel ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{560}))) );
					#line 922 "src/evtedor/modules/MapModule.hx"
					newLevel = ( mineLevel + 1 );
				}
				else {
					#line 995 "src/evtedor/modules/MapModule.hx"
					// Without map.mineLevel, the first open cell in orderedKeys order whose
					// playerMapId equals map.id sets the level from defs
					// globalMap.cells[key].mineLevel. That level is stored and returned with no
					// defence changes. If no cell matches, mineLevel and newLevel stay 0 and the
					// code below runs.
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("map.mineLevel doesnt exists ") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{564}))) );
					#line 999 "src/evtedor/modules/MapModule.hx"
					object tmp4 = global::haxe.lang.Runtime.getField(this.context.storage.data, "self", 1280347020, true);
					#line 999 "src/evtedor/modules/MapModule.hx"
					object tmp5 = ( (( tmp4 != null )) ? (global::haxe.lang.Runtime.getField(tmp4, "globalMap", 1487753465, true)) : (default(object)) );
					#line 999 "src/evtedor/modules/MapModule.hx"
					object tmp6 = ( (( tmp5 != null )) ? (global::haxe.lang.Runtime.getField(tmp5, "openCells", 921025639, true)) : (default(object)) );
					#line 999 "src/evtedor/modules/MapModule.hx"
					object openCells = default(object);
					#line 999 "src/evtedor/modules/MapModule.hx"
					if (tmp6 != null) {
						#line 999 "src/evtedor/modules/MapModule.hx"
						openCells = tmp6;
					}
					else {
						#line 999 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:566: characters 25-77)");
					}
					
					#line 1001 "src/evtedor/modules/MapModule.hx"
					object tmp7 = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
					#line 1001 "src/evtedor/modules/MapModule.hx"
					object tmp8 = ( (( tmp7 != null )) ? (global::haxe.lang.Runtime.getField(tmp7, "id", 23515, true)) : (default(object)) );
					#line 1001 "src/evtedor/modules/MapModule.hx"
					string tmp9 = ( (( tmp8 != null )) ? (global::haxe.lang.Runtime.toString(tmp8)) : (default(string)) );
					#line 1001 "src/evtedor/modules/MapModule.hx"
					string mapId = default(string);
					#line 1001 "src/evtedor/modules/MapModule.hx"
					if (tmp9 != null) {
						#line 1001 "src/evtedor/modules/MapModule.hx"
						mapId = tmp9;
					}
					else {
						#line 1001 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:567: characters 25-59)");
					}
					
					#line 1004 "src/evtedor/modules/MapModule.hx"
					int _g = 0;
					#line 1004 "src/evtedor/modules/MapModule.hx"
					global::haxe.root.Array _g1 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(openCells);
					#line 1004 "src/evtedor/modules/MapModule.hx"
					while (( _g < _g1.length )) {
						#line 1004 "src/evtedor/modules/MapModule.hx"
						string key = global::haxe.lang.Runtime.toString(_g1.__get(_g));
						#line 1004 "src/evtedor/modules/MapModule.hx"
						 ++_g;
						#line 1005 "src/evtedor/modules/MapModule.hx"
						bool haveOwner = false;
						#line 1006 "src/evtedor/modules/MapModule.hx"
						if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, key), "playerMapId", 167693942, true)) != default(string) )) {
							#line 1007 "src/evtedor/modules/MapModule.hx"
							string playerMapId = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(global::haxe.root.Reflect.field(openCells, key), "playerMapId", 167693942, true));
							#line 1007 "src/evtedor/modules/MapModule.hx"
							if (playerMapId != null) {
							}
							else {
								#line 1007 "src/evtedor/modules/MapModule.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:569: characters 58-90)");
							}
							
							#line 1007 "src/evtedor/modules/MapModule.hx"
							// A cell counts only if its playerMapId is present and equals this
							// map's id.
							haveOwner = ( playerMapId == mapId );
						}
						else {
							#line 1007 "src/evtedor/modules/MapModule.hx"
							haveOwner = false;
						}
						
						#line 1007 "src/evtedor/modules/MapModule.hx"
						if (haveOwner) {
							#line 1009 "src/evtedor/modules/MapModule.hx"
							object cellMineLevel = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("globalMap") ), ((object) ("cells") ), ((object) (key) ), ((object) ("mineLevel") )}));
							#line 1009 "src/evtedor/modules/MapModule.hx"
							if (cellMineLevel != null) {
								#line 1009 "src/evtedor/modules/MapModule.hx"
								newLevel = global::haxe.lang.Runtime.toInt(cellMineLevel);
							}
							else {
								#line 1009 "src/evtedor/modules/MapModule.hx"
								throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:570: characters 33-117)");
							}
							
							#line 1010 "src/evtedor/modules/MapModule.hx"
							global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "mine captured from npc. cur level is " + newLevel ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{571}))) );
							#line 1011 "src/evtedor/modules/MapModule.hx"
							this.context.storage._set(new global::haxe.root.Array(new object[]{((object) ("map") ), ((object) ("mineLevel") )}), ((object) (newLevel) ));
							#line 1012 "src/evtedor/modules/MapModule.hx"
							return newLevel;
						}
						
					}
					
				}
				
				#line 1014 "src/evtedor/modules/MapModule.hx"
				// After this decrement, mineLevel + 1 is the previously stored level. For example,
				// stored 3 gives newLevel 4, mineLevel 2, and limits from table[3]. With no stored
				// level and no matching cell, mineLevel becomes -1 and table[0] is used.
				--mineLevel;
				#line 1015 "src/evtedor/modules/MapModule.hx"
				int curMinePower = 0;
				#line 1017 "src/evtedor/modules/MapModule.hx"
				object tmp10 = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 1017 "src/evtedor/modules/MapModule.hx"
				object tmp11 = ( (( tmp10 != null )) ? (global::haxe.lang.Runtime.getField(tmp10, "items", 1108126720, true)) : (default(object)) );
				#line 1017 "src/evtedor/modules/MapModule.hx"
				object tempMapItems = default(object);
				#line 1017 "src/evtedor/modules/MapModule.hx"
				if (tmp11 != null) {
					#line 1017 "src/evtedor/modules/MapModule.hx"
					tempMapItems = tmp11;
				}
				else {
					#line 1017 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:580: characters 24-61)");
				}
				
				#line 1018 "src/evtedor/modules/MapModule.hx"
				// Holds candidate item ids with positive defence power, for the upgrade loop.
				global::haxe.root.Array tempDefenceKeys = new global::haxe.root.Array(new object[]{});
				#line 1019 "src/evtedor/modules/MapModule.hx"
				// Hero places found during the scan are deleted only after it, so map.items is not
				// changed while its keys are being walked.
				global::haxe.root.Array hideDefenceTemp = new global::haxe.root.Array(new object[]{});
				#line 1020 "src/evtedor/modules/MapModule.hx"
				int _g2 = 0;
				#line 1020 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array _g3 = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(tempMapItems);
				#line 1020 "src/evtedor/modules/MapModule.hx"
				while (( _g2 < _g3.length )) {
					#line 1020 "src/evtedor/modules/MapModule.hx"
					string key = global::haxe.lang.Runtime.toString(_g3.__get(_g2));
					#line 1020 "src/evtedor/modules/MapModule.hx"
					 ++_g2;
					#line 1021 "src/evtedor/modules/MapModule.hx"
					object mapItem = global::haxe.root.Reflect.field(tempMapItems, key);
					#line 1023 "src/evtedor/modules/MapModule.hx"
					object tmp12 = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItem, "defId", 1461859584, true))) )}));
					#line 1023 "src/evtedor/modules/MapModule.hx"
					object tempMapItemDef = default(object);
					#line 1023 "src/evtedor/modules/MapModule.hx"
					if (tmp12 != null) {
						#line 1023 "src/evtedor/modules/MapModule.hx"
						tempMapItemDef = tmp12;
					}
					else {
						#line 1023 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:585: characters 25-75)");
					}
					
					#line 1025 "src/evtedor/modules/MapModule.hx"
					// Outposts are levelled from the mine level and add nothing to curMinePower.
					if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tempMapItemDef, "type", 1292432058, true)) == "outpost" )) {
						#line 1027 "src/evtedor/modules/MapModule.hx"
						int maxLevel = ( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tempMapItemDef, "levels", 609205871, true)) ).length - 1 );
						#line 1029 "src/evtedor/modules/MapModule.hx"
						object tmp13 = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
						#line 1029 "src/evtedor/modules/MapModule.hx"
						object tmp14 = ( (( tmp13 != null )) ? (global::haxe.lang.Runtime.getField(tmp13, "items", 1108126720, true)) : (default(object)) );
						#line 1029 "src/evtedor/modules/MapModule.hx"
						object tmp15 = ( (( tmp14 != null )) ? (global::haxe.root.Reflect.field(tmp14, key)) : (default(object)) );
						#line 1029 "src/evtedor/modules/MapModule.hx"
						object tmp16 = ( (( tmp15 != null )) ? (((object) (global::haxe.lang.Runtime.getField_f(tmp15, "level", 1919096196, true)) )) : (default(object)) );
						#line 1029 "src/evtedor/modules/MapModule.hx"
						// A missing level reads as -1, which is below any maxLevel, so the outpost
						// gets set.
						int outpostLevel = ( (( tmp16 != null )) ? (global::haxe.lang.Runtime.toInt(tmp16)) : (-1) );
						#line 1031 "src/evtedor/modules/MapModule.hx"
						if (( outpostLevel < maxLevel )) {
							#line 1033 "src/evtedor/modules/MapModule.hx"
							// For example, mineLevel 2 gives 2 / 2 + 1 = 2, mineLevel 5 gives 3,
							// and mineLevel -1 gives 0 + 1 = 1 by integer division. The result is
							// capped at the def's last level index.
							int newOutpostLevel = ( ( mineLevel / 2 ) + 1 );
							#line 1035 "src/evtedor/modules/MapModule.hx"
							if (( newOutpostLevel > maxLevel )) {
								#line 1036 "src/evtedor/modules/MapModule.hx"
								newOutpostLevel = maxLevel;
							}
							
							#line 1038 "src/evtedor/modules/MapModule.hx"
							this.context.storage._set(new global::haxe.root.Array(new object[]{((object) ("map") ), ((object) ("items") ), ((object) (key) ), ((object) ("level") )}), ((object) (newOutpostLevel) ));
						}
						
					}
					else if (( global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(tempMapItemDef, "type", 1292432058, true)) == "heroPlace" )) {
						#line 1042 "src/evtedor/modules/MapModule.hx"
						hideDefenceTemp.push(((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(key))) ));
					}
					else {
						#line 1046 "src/evtedor/modules/MapModule.hx"
						// Other items add their current level's defensePower, or 0 when the level
						// has none. Only those with power above 0 become upgrade candidates.
						object tmp17 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tempMapItemDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItem, "level", 1919096196, true)) )), "defensePower", 1528160869, true);
						#line 1046 "src/evtedor/modules/MapModule.hx"
						int tempPower = ( (( tmp17 != null )) ? (global::haxe.lang.Runtime.toInt(tmp17)) : (0) );
						#line 1048 "src/evtedor/modules/MapModule.hx"
						if (( tempPower > 0 )) {
							#line 1049 "src/evtedor/modules/MapModule.hx"
							tempDefenceKeys.push(((object) (global::haxe.lang.Runtime.toInt(global::haxe.root.Std.parseInt(key))) ));
							#line 1051 "src/evtedor/modules/MapModule.hx"
							global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( ( key + "can be graded. cur power: " ) + tempPower ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{607}))) );
						}
						
						#line 1054 "src/evtedor/modules/MapModule.hx"
						curMinePower += tempPower;
					}
					
				}
				
				#line 1057 "src/evtedor/modules/MapModule.hx"
				// Hero places are removed whatever happens next, including when the table check
				// below returns early.
				int _g4 = 0;
				#line 1057 "src/evtedor/modules/MapModule.hx"
				while (( _g4 < hideDefenceTemp.length )) {
					#line 1057 "src/evtedor/modules/MapModule.hx"
					this.context.modules.mapStorage.deleteItem(global::haxe.lang.Runtime.toInt(hideDefenceTemp.__get(_g4)));
					#line 1057 "src/evtedor/modules/MapModule.hx"
					 ++_g4;
				}
				
				#line 1059 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array table = ((global::haxe.root.Array) (this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("minePowerTable") )}))) );
				#line 1061 "src/evtedor/modules/MapModule.hx"
				// If the table is too short for the next index, this returns newLevel without
				// writing map.mineLevel. The outpost and hero-place changes above have already
				// been applied.
				if (( table.length <= ( mineLevel + 1 ) )) {
					#line 1062 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("max level accured") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{619}))) );
					#line 1064 "src/evtedor/modules/MapModule.hx"
					return newLevel;
				}
				
				#line 1067 "src/evtedor/modules/MapModule.hx"
				// From here on, map.mineLevel holds newLevel.
				this.context.storage._set(new global::haxe.root.Array(new object[]{((object) ("map") ), ((object) ("mineLevel") )}), ((object) (newLevel) ));
				#line 1068 "src/evtedor/modules/MapModule.hx"
				// limits carries minPower and maxPower for the new level.
				object limits = table.__get(( mineLevel + 1 ));
				#line 1070 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( ( ( ( ( "cur level:" + mineLevel ) + " curPower: " ) + global::haxe.root.Std.@string(table.__get(mineLevel)) ) + " next power: " ) + global::haxe.root.Std.@string(limits) ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{627}))) );
				#line 1071 "src/evtedor/modules/MapModule.hx"
				// This is a roll from 0 to 99 when random() returns values in [0, 1). It is
				// compared with upgradeMineSettings.addDefensePercent, so a setting of 30 adds a
				// new defence for rolls 0 to 29.
				int tempTimerForAddNewDefence = ((int) ((this.context.modules.random.random() * 100)) );
				#line 1073 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "needAddNewOne:" + tempTimerForAddNewDefence ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{630}))) );
				#line 1074 "src/evtedor/modules/MapModule.hx"
				if (tempTimerForAddNewDefence < global::haxe.lang.Runtime.toDouble(this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("upgradeMineSettings") ), ((object) ("addDefensePercent") )})))) {
					#line 1075 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("+++") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{633}))) );
					#line 1076 "src/evtedor/modules/MapModule.hx"
					this.AddNewDefense(newLevel, curMinePower, ((int) (global::haxe.lang.Runtime.getField_f(limits, "minPower", 1037154579, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(limits, "maxPower", 1891081921, true)) ), time);
					#line 1077 "src/evtedor/modules/MapModule.hx"
					return newLevel;
				}
				
				#line 1079 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("---") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{638}))) );
				#line 1081 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array nodesForUpgrade = new global::haxe.root.Array(new object[]{});
				#line 1083 "src/evtedor/modules/MapModule.hx"
				// The upgrade loop runs while power is below minPower. Each pass picks one random
				// candidate and removes it from the list, so each defence is raised at most one
				// level per call.
				while (( curMinePower < ((int) (global::haxe.lang.Runtime.getField_f(limits, "minPower", 1037154579, true)) ) )) {
					#line 1084 "src/evtedor/modules/MapModule.hx"
					// If candidates run out before minPower is reached, a new defence is added
					// instead and the method returns.
					if (( tempDefenceKeys.length == 0 )) {
						#line 1085 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("not enought power. lets add new defence.") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{647}))) );
						#line 1086 "src/evtedor/modules/MapModule.hx"
						this.AddNewDefense(newLevel, curMinePower, ((int) (global::haxe.lang.Runtime.getField_f(limits, "minPower", 1037154579, true)) ), ((int) (global::haxe.lang.Runtime.getField_f(limits, "maxPower", 1891081921, true)) ), time);
						#line 1087 "src/evtedor/modules/MapModule.hx"
						return newLevel;
					}
					
					#line 1089 "src/evtedor/modules/MapModule.hx"
					int tempLength = tempDefenceKeys.length;
					#line 1090 "src/evtedor/modules/MapModule.hx"
					// The index is (int)(random() * count), a position in the candidate list; the
					// value stored there is an item id.
					int tempItemIndex = global::haxe.lang.Runtime.toInt(tempDefenceKeys.__get(((int) ((this.context.modules.random.random() * tempLength)) )));
					#line 1091 "src/evtedor/modules/MapModule.hx"
					nodesForUpgrade.push(((object) (tempItemIndex) ));
					#line 1093 "src/evtedor/modules/MapModule.hx"
					// remove drops the item id by value, so a candidate is never picked twice,
					// even when it is skipped below.
					tempDefenceKeys.@remove(((object) (tempItemIndex) ));
					#line 1094 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "item to grade : " + tempItemIndex ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{664}))) );
					#line 1096 "src/evtedor/modules/MapModule.hx"
					object mapItemDefForGrade = global::haxe.root.Reflect.field(tempMapItems, global::haxe.root.Std.@string(((object) (tempItemIndex) )));
					#line 1097 "src/evtedor/modules/MapModule.hx"
					object gradableMapItemDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(mapItemDefForGrade, "defId", 1461859584, true))) )}));
					#line 1103 "src/evtedor/modules/MapModule.hx"
					if (gradableMapItemDef != null) {
					}
					else {
						#line 1103 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:667: characters 23-73)");
					}
					
					#line 1104 "src/evtedor/modules/MapModule.hx"
					// A candidate already at its last level is skipped without changing power.
					if (( ((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(gradableMapItemDef, "levels", 609205871, true)) ).length <= ( ((int) (global::haxe.lang.Runtime.getField_f(mapItemDefForGrade, "level", 1919096196, true)) ) + 1 ) )) {
						#line 1105 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("max level occured") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{671}))) );
						#line 1108 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 1112 "src/evtedor/modules/MapModule.hx"
					object tmp19 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(gradableMapItemDef, "levels", 609205871, true)) ).__get(( ((int) (global::haxe.lang.Runtime.getField_f(mapItemDefForGrade, "level", 1919096196, true)) ) + 1 )), "defensePower", 1528160869, true);
					#line 1112 "src/evtedor/modules/MapModule.hx"
					int dDMG = ( (( tmp19 != null )) ? (global::haxe.lang.Runtime.toInt(tmp19)) : (0) );
					#line 1113 "src/evtedor/modules/MapModule.hx"
					object tmp21 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(gradableMapItemDef, "levels", 609205871, true)) ).__get(((int) (global::haxe.lang.Runtime.getField_f(mapItemDefForGrade, "level", 1919096196, true)) )), "defensePower", 1528160869, true);
					#line 1113 "src/evtedor/modules/MapModule.hx"
					int dDMGReduce = ( (( tmp21 != null )) ? (global::haxe.lang.Runtime.toInt(tmp21)) : (0) );
					#line 1113 "src/evtedor/modules/MapModule.hx"
					// powerDelta is the next level's defensePower minus the current one, with each
					// taken as 0 when absent. Going from 40 to 55 gives 15.
					int powerDelta = ( dDMG - dDMGReduce );
					#line 1114 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (dDMG) ), global::haxe.lang.Runtime.undefined, ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx", new global::haxe.root.Array(new object[]{((object) (dDMGReduce) ), ((object) (powerDelta) )})}, new int[]{1981972957}, new double[]{675}))) );
					#line 1115 "src/evtedor/modules/MapModule.hx"
					 curMinePower += powerDelta;
					#line 1117 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "curPower: " + curMinePower ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{677}))) );
					#line 1118 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "nextPower: " + global::haxe.root.Std.@string(limits) ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{678}))) );
					#line 1119 "src/evtedor/modules/MapModule.hx"
					// A step that would pass maxPower is undone, and the item keeps its level. For
					// example, with minPower 100, maxPower 140 and power 80, a delta of 70 gives
					// 150 and is undone, while a delta of 30 gives 110, so the item is raised and
					// the loop stops.
					if (( curMinePower > ((int) (global::haxe.lang.Runtime.getField_f(limits, "maxPower", 1891081921, true)) ) )) {
						#line 1120 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("too much") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{681}))) );
						#line 1121 "src/evtedor/modules/MapModule.hx"
						curMinePower -= powerDelta;
					}
					else {
						#line 1124 "src/evtedor/modules/MapModule.hx"
						int mapItemLevel = ((int) (global::haxe.lang.Runtime.getField_f(mapItemDefForGrade, "level", 1919096196, true)) );
						#line 1125 "src/evtedor/modules/MapModule.hx"
						// The level change goes through mapStorage.changeItemLevel, one level at a
						// time.
						this.context.modules.mapStorage.changeItemLevel(tempItemIndex, ( mapItemLevel + 1 ));
						#line 1126 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "increse map item level to : " + ( mapItemLevel + 1 ) ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{687}))) );
						#line 1128 "src/evtedor/modules/MapModule.hx"
						if (( curMinePower > ((int) (global::haxe.lang.Runtime.getField_f(limits, "minPower", 1037154579, true)) ) )) {
							#line 1129 "src/evtedor/modules/MapModule.hx"
							global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("it`s enought. lets stop.") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"upgradeMine", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{690}))) );
							#line 1130 "src/evtedor/modules/MapModule.hx"
							break;
						}
						
					}
					
				}
				
				#line 1134 "src/evtedor/modules/MapModule.hx"
				return newLevel;
			}
			#line default
		}
		
		
		/// <summary>
		/// Adds one defence item chosen at random from upgradeMineSettings.defenseDefs, whose
		/// values are the minimum mine level each def requires. It picks a level that lifts
		/// curPower toward nextMinPower without passing nextMaxPower. The item is placed at the
		/// nearest free rect from (0, 0) on the player location of the current cell, and the method
		/// returns after adding it. Defs that are rejected are dropped from the pick, and when all
		/// are dropped nothing is added.
		/// </summary>
		public virtual void AddNewDefense(int mineLevel, int curPower, int nextMinPower, int nextMaxPower, double time) {
			unchecked {
				#line 1137 "src/evtedor/modules/MapModule.hx"
				string newDefId = "machinegun";
				#line 1140 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("Add new defence function") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{700}))) );
				#line 1141 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "cur power     : " + curPower ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{701}))) );
				#line 1142 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "next min power: " + nextMinPower ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{702}))) );
				#line 1143 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "next max power: " + nextMaxPower ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{703}))) );
				#line 1145 "src/evtedor/modules/MapModule.hx"
				object tmp = global::haxe.lang.Runtime.getField(this.context.storage.data, "map", 5442204, true);
				#line 1145 "src/evtedor/modules/MapModule.hx"
				object tmp1 = ( (( tmp != null )) ? (global::haxe.lang.Runtime.getField(tmp, "cellId", 75664925, true)) : (default(object)) );
				#line 1145 "src/evtedor/modules/MapModule.hx"
				string tmp2 = ( (( tmp1 != null )) ? (global::haxe.lang.Runtime.toString(tmp1)) : (default(string)) );
				#line 1145 "src/evtedor/modules/MapModule.hx"
				string tempMapCellId = default(string);
				#line 1145 "src/evtedor/modules/MapModule.hx"
				if (tmp2 != null) {
					#line 1145 "src/evtedor/modules/MapModule.hx"
					tempMapCellId = tmp2;
				}
				else {
					#line 1145 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:705: characters 22-60)");
				}
				
				#line 1147 "src/evtedor/modules/MapModule.hx"
				// The current cell comes from map.cellId; the cell id and the cell def are both
				// required.
				object tempMapCellDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("globalMap") ), ((object) ("cells") ), ((object) (tempMapCellId) )}));
				#line 1148 "src/evtedor/modules/MapModule.hx"
				if (tempMapCellDef != null) {
				}
				else {
					#line 1148 "src/evtedor/modules/MapModule.hx"
					throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:706: characters 20-70)");
				}
				
				#line 1153 "src/evtedor/modules/MapModule.hx"
				// The keys of this object are candidate def ids, and each value is the mine level
				// that def needs.
				object defenceDefsTemp = global::evtedor.core.CopyObject.copyObjectDynamic(this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("upgradeMineSettings") ), ((object) ("defenseDefs") )})));
				#line 1155 "src/evtedor/modules/MapModule.hx"
				global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("defs to create") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx", new global::haxe.root.Array(new object[]{((object) (defenceDefsTemp) )})}, new int[]{1981972957}, new double[]{709}))) );
				#line 1156 "src/evtedor/modules/MapModule.hx"
				global::haxe.root.Array tempKeys = global::haxe.root._DynamicObject.DynamicObject_Impl_.orderedKeys(defenceDefsTemp);
				#line 1157 "src/evtedor/modules/MapModule.hx"
				while (( tempKeys.length > 0 )) {
					#line 1158 "src/evtedor/modules/MapModule.hx"
					int tempKeyLength = tempKeys.length;
					#line 1159 "src/evtedor/modules/MapModule.hx"
					// Random pick over the remaining keys, in the same way as in upgradeMine.
					newDefId = global::haxe.lang.Runtime.toString(tempKeys.__get(((int) ((this.context.modules.random.random() * tempKeyLength)) )));
					#line 1161 "src/evtedor/modules/MapModule.hx"
					object defLevel = global::haxe.root.Reflect.field(defenceDefsTemp, newDefId);
					#line 1162 "src/evtedor/modules/MapModule.hx"
					// For example, a def needing level 5 is dropped when mineLevel is 4, while one
					// needing level 4 is allowed.
					if (( global::haxe.lang.Runtime.toInt(defLevel) > mineLevel )) {
						#line 1163 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( ( ( "defence too powerfull for mine level " + mineLevel ) + ". def: " ) + newDefId ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{720}))) );
						#line 1165 "src/evtedor/modules/MapModule.hx"
						tempKeys.@remove(newDefId);
						#line 1166 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 1172 "src/evtedor/modules/MapModule.hx"
					// The chosen def must exist under mapItems; a missing one throws and ends the
					// whole call.
					object tempDef = this.context.defs._get(new global::haxe.root.Array(new object[]{((object) ("mapItems") ), ((object) (newDefId) )}));
					#line 1173 "src/evtedor/modules/MapModule.hx"
					if (tempDef != null) {
					}
					else {
						#line 1173 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:725: characters 23-63)");
					}
					
					#line 1174 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "selected: " + newDefId ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{726}))) );
					#line 1176 "src/evtedor/modules/MapModule.hx"
					global::evtedor.MapStorage mapStorage = this.context.modules.mapStorage;
					#line 1176 "src/evtedor/modules/MapModule.hx"
					int size = ((int) (global::haxe.lang.Runtime.getField_f(tempDef, "size", 1280549057, true)) );
					#line 1177 "src/evtedor/modules/MapModule.hx"
					object temp = ((object) (global::haxe.lang.Runtime.getField(tempMapCellDef, "location", 1699114549, true)) );
					#line 1177 "src/evtedor/modules/MapModule.hx"
					if (temp != null) {
					}
					else {
						#line 1177 "src/evtedor/modules/MapModule.hx"
						throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/MapModule.hx:728: characters 75-95)");
					}
					
					#line 1177 "src/evtedor/modules/MapModule.hx"
					// The search always starts at (0, 0) and uses the cell's location.player. The
					// rect is found before the level is chosen and is used for the new item.
					object freeRect = ((object) (mapStorage.getNearestFreeRect(0, 0, size, global::haxe.lang.Runtime.toString(global::haxe.root.Reflect.field(temp, "player")))) );
					#line 1180 "src/evtedor/modules/MapModule.hx"
					int newDefLevel = 0;
					#line 1181 "src/evtedor/modules/MapModule.hx"
					// Saved so curPower can be restored if this def is rejected and another one is
					// tried.
					int lvlCalcPowerTemp = curPower;
					#line 1182 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ((object) ("try to select defence level") ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{732}))) );
					#line 1183 "src/evtedor/modules/MapModule.hx"
					// Raises newDefLevel while power is below nextMinPower, stopping when the def
					// has no further level. If power is already at or above nextMinPower, the loop
					// is skipped and level 0 is used.
					while (( curPower < nextMinPower )) {
						#line 1184 "src/evtedor/modules/MapModule.hx"
						if (((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tempDef, "levels", 609205871, true)) ).length <= ( newDefLevel + 1 )) {
							#line 1185 "src/evtedor/modules/MapModule.hx"
							break;
						}
						
						#line 1187 "src/evtedor/modules/MapModule.hx"
						object tmp3 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tempDef, "levels", 609205871, true)) ).__get(newDefLevel), "defensePower", 1528160869, true);
						#line 1187 "src/evtedor/modules/MapModule.hx"
						int dDMG = ( (( tmp3 != null )) ? (global::haxe.lang.Runtime.toInt(tmp3)) : (0) );
						#line 1189 "src/evtedor/modules/MapModule.hx"
						if (( newDefLevel > 0 )) {
							#line 1190 "src/evtedor/modules/MapModule.hx"
							object tmp5 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tempDef, "levels", 609205871, true)) ).__get(( newDefLevel + 1 )), "defensePower", 1528160869, true);
							#line 1190 "src/evtedor/modules/MapModule.hx"
							object tmp7 = global::haxe.lang.Runtime.getField(((global::haxe.root.Array) (global::haxe.lang.Runtime.getField(tempDef, "levels", 609205871, true)) ).__get(newDefLevel), "defensePower", 1528160869, true);
							#line 1190 "src/evtedor/modules/MapModule.hx"
							dDMG = ( ( (( tmp5 != null )) ? (global::haxe.lang.Runtime.toInt(tmp5)) : (0) ) - ( (( tmp7 != null )) ? (global::haxe.lang.Runtime.toInt(tmp7)) : (0) ) );
						}
						
						#line 1193 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "curPower: " + curPower ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{740}))) );
						#line 1194 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "dDMG: " + dDMG ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{741}))) );
						#line 1195 "src/evtedor/modules/MapModule.hx"
						curPower += dDMG;
						#line 1197 "src/evtedor/modules/MapModule.hx"
						// A step past nextMaxPower is undone and the level is lowered by one. When
						// this happens on the first step, newDefLevel becomes -1.
						if (( curPower > nextMaxPower )) {
							#line 1198 "src/evtedor/modules/MapModule.hx"
							curPower -= dDMG;
							#line 1199 "src/evtedor/modules/MapModule.hx"
							newDefLevel--;
							#line 1200 "src/evtedor/modules/MapModule.hx"
							global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "final by max: " + newDefLevel ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{747}))) );
							#line 1201 "src/evtedor/modules/MapModule.hx"
							break;
						}
						else {
							#line 1202 "src/evtedor/modules/MapModule.hx"
							newDefLevel++;
						}
						
					}
					
					#line 1204 "src/evtedor/modules/MapModule.hx"
					// A rejected def has its power restored and its key removed, and then another
					// def is tried.
					if (( newDefLevel < 0 )) {
						#line 1205 "src/evtedor/modules/MapModule.hx"
						global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), ( "first level of defence too powerfull. def: " + newDefId ), ((double) (0) ), ((global::haxe.lang.DynamicObject) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx"}, new int[]{1981972957}, new double[]{755}))) );
						#line 1206 "src/evtedor/modules/MapModule.hx"
						curPower = lvlCalcPowerTemp;
						#line 1207 "src/evtedor/modules/MapModule.hx"
						tempKeys.@remove(newDefId);
						#line 1208 "src/evtedor/modules/MapModule.hx"
						continue;
					}
					
					#line 1214 "src/evtedor/modules/MapModule.hx"
					string tmp9 = ( "good defence accepted. DefId: " + newDefId );
					#line 1216 "src/evtedor/modules/MapModule.hx"
					object tmp10 = ((object) (new global::haxe.lang.DynamicObject(new int[]{302979532, 1547539107, 1648581351, 1830310359}, new object[]{"AddNewDefense", "evtedor.modules.MapModule", "MapModule.hx", new global::haxe.root.Array(new object[]{((object) (( "level: " + newDefLevel )) )})}, new int[]{1981972957}, new double[]{760})) );
					#line 1216 "src/evtedor/modules/MapModule.hx"
					global::haxe.Log.trace.__hx_invoke2_o(((double) (0) ), tmp9, ((double) (0) ), tmp10);
					#line 1220 "src/evtedor/modules/MapModule.hx"
					int newItemId = this.context.modules.mapStorage.getNextItemId();
					#line 1221 "src/evtedor/modules/MapModule.hx"
					object tmp11 = null;
					#line 1222 "src/evtedor/modules/MapModule.hx"
					int x = ((int) (global::haxe.lang.Runtime.getField_f(freeRect, "x", 120, true)) );
					#line 1222 "src/evtedor/modules/MapModule.hx"
					int y = ((int) (global::haxe.lang.Runtime.getField_f(freeRect, "y", 121, true)) );
					#line 1222 "src/evtedor/modules/MapModule.hx"
					object tmp12 = ((object) (new global::haxe.lang.DynamicObject(new int[]{}, new object[]{}, new int[]{120, 121}, new double[]{x, y})) );
					#line 1222 "src/evtedor/modules/MapModule.hx"
					// The new item starts idle with startTime and endTime both 0, unlike
					// createHeroTomb, which uses the call time.
					object tmp13 = ((object) (new global::haxe.lang.DynamicObject(new int[]{912399436}, new object[]{"idle"}, new int[]{99632527, 790726024}, new double[]{0.0, 0.0})) );
					#line 1222 "src/evtedor/modules/MapModule.hx"
					// The record holds state, coords taken from freeRect, and defId, plus the new
					// id and the chosen level.
					tmp11 = ((object) (new global::haxe.lang.DynamicObject(new int[]{67859985, 1216652318, 1461859584}, new object[]{tmp13, tmp12, newDefId}, new int[]{151629774, 1919096196}, new double[]{newItemId, newDefLevel})) );
					#line 1225 "src/evtedor/modules/MapModule.hx"
					this.context.modules.mapStorage.addItem(tmp11);
					#line 1232 "src/evtedor/modules/MapModule.hx"
					// Only one defence is added per call.
					return;
				}
				
			}
			#line default
		}
		
		
		/// <summary>
		/// Reflection setter. A hash match for context assigns it with a cast; every other field
		/// goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 1 "src/evtedor/modules/MapModule.hx"
				int __temp_hash156 = ((int) (hash) );
				#line 1 "src/evtedor/modules/MapModule.hx"
				if (( __temp_hash156 == 427267567 )) {
					#line 1 "src/evtedor/modules/MapModule.hx"
					this.context = ((global::evtedor.Context) (value) );
					#line 1 "src/evtedor/modules/MapModule.hx"
					return value;
				}
				
				#line 1 "src/evtedor/modules/MapModule.hx"
				return base.__hx_setField(field, hash, value, handleProperties);
			}
			#line default
		}
		
		
		/// <summary>
		/// Reflection getter. It returns context, or a new Closure bound to this for each public
		/// method, so each read of a method name yields a fresh function object. Unknown hashes
		/// fall through to the base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 1 "src/evtedor/modules/MapModule.hx"
				int __temp_hash157 = ((int) (hash) );
				#line 1 "src/evtedor/modules/MapModule.hx"
				if (( __temp_hash157 == 427267567 )) {
					#line 1 "src/evtedor/modules/MapModule.hx"
					return this.context;
				}
				else if (( __temp_hash157 == 1481475631 )) {
					#line 21 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "createItem", 1481475631)) );
				}
				else if (( __temp_hash157 == 567655377 )) {
					#line 43 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "createHeroPlace", 567655377)) );
				}
				else if (( __temp_hash157 == 750043590 )) {
					#line 49 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "createHeroTomb", 750043590)) );
				}
				else if (( __temp_hash157 == 162088831 )) {
					#line 69 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "collectHeroTombs", 162088831)) );
				}
				else if (( __temp_hash157 == 1912976971 )) {
					#line 84 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "spendUpgradeCost", 1912976971)) );
				}
				else if (( __temp_hash157 == 1819119819 )) {
					#line 121 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "spendCost", 1819119819)) );
				}
				else if (( __temp_hash157 == 1831506018 )) {
					#line 131 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "finishCreateItem", 1831506018)) );
				}
				else if (( __temp_hash157 == 858640895 )) {
					#line 135 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "abortCreateItem", 858640895)) );
				}
				else if (( __temp_hash157 == 420258526 )) {
					#line 139 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "deleteItem", 420258526)) );
				}
				else if (( __temp_hash157 == 1035783831 )) {
					#line 143 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "setUpgradeState", 1035783831)) );
				}
				else if (( __temp_hash157 == 801545353 )) {
					#line 147 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "finishUpgrade", 801545353)) );
				}
				else if (( __temp_hash157 == 1068159122 )) {
					#line 148 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "expireItem", 1068159122)) );
				}
				else if (( __temp_hash157 == 1266430067 )) {
					#line 160 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "removeExpiringItem", 1266430067)) );
				}
				else if (( __temp_hash157 == 701949644 )) {
					#line 170 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "abortUpgrade", 701949644)) );
				}
				else if (( __temp_hash157 == 1752641732 )) {
					#line 191 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "moveItem", 1752641732)) );
				}
				else if (( __temp_hash157 == 934919277 )) {
					#line 214 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "swapItems", 934919277)) );
				}
				else if (( __temp_hash157 == 1722775704 )) {
					#line 243 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "collectResource", 1722775704)) );
				}
				else if (( __temp_hash157 == 1241822833 )) {
					#line 332 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "getTrainingCamp", 1241822833)) );
				}
				else if (( __temp_hash157 == 2055671061 )) {
					#line 361 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "getAirport", 2055671061)) );
				}
				else if (( __temp_hash157 == 1092048381 )) {
					#line 372 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "getWorkshop", 1092048381)) );
				}
				else if (( __temp_hash157 == 344866959 )) {
					#line 382 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "isPrimaryOwnedMap", 344866959)) );
				}
				else if (( __temp_hash157 == 1926807974 )) {
					#line 387 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "getLocationId", 1926807974)) );
				}
				else if (( __temp_hash157 == 1333647316 )) {
					#line 413 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "applyPlundering", 1333647316)) );
				}
				else if (( __temp_hash157 == 1140329672 )) {
					#line 898 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "getSafeBox", 1140329672)) );
				}
				else if (( __temp_hash157 == 1976806735 )) {
					#line 913 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "upgradeMine", 1976806735)) );
				}
				else if (( __temp_hash157 == 228533857 )) {
					#line 1136 "src/evtedor/modules/MapModule.hx"
					return ((haxe.lang.Function) (new haxe.lang.Closure(this, "AddNewDefense", 228533857)) );
				}
				
				#line 1 "src/evtedor/modules/MapModule.hx"
				return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
			}
			#line default
		}
		
		
		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			unchecked {
				#line 1 "src/evtedor/modules/MapModule.hx"
				int __temp_hash158 = ((int) (hash) );
				#line 1 "src/evtedor/modules/MapModule.hx"
				if (( __temp_hash158 == 1481475631 )) {
					#line 22 "src/evtedor/modules/MapModule.hx"
					this.createItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toString(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toBool(dynargs[4]), global::haxe.lang.Runtime.toString(dynargs[5]));
					#line 22 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 567655377 )) {
					#line 43 "src/evtedor/modules/MapModule.hx"
					return this.createHeroPlace(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
				}
				else if (( __temp_hash158 == 750043590 )) {
					#line 49 "src/evtedor/modules/MapModule.hx"
					this.createHeroTomb(global::haxe.lang.Runtime.toDouble(dynargs[0]), dynargs[1], global::haxe.lang.Runtime.toInt(dynargs[2]));
					#line 49 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 162088831 )) {
					#line 69 "src/evtedor/modules/MapModule.hx"
					this.collectHeroTombs();
					#line 69 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1912976971 )) {
					#line 84 "src/evtedor/modules/MapModule.hx"
					this.spendUpgradeCost(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], ((global::evtedor.ResourceChangeReason) (dynargs[2]) ), global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toBool(dynargs[4]), global::haxe.lang.Runtime.toBool(dynargs[5]), global::haxe.lang.Runtime.toString(dynargs[6]), dynargs[7]);
					#line 84 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1819119819 )) {
					#line 121 "src/evtedor/modules/MapModule.hx"
					this.spendCost(global::haxe.lang.Runtime.toString(dynargs[0]), dynargs[1], ((global::evtedor.ResourceChangeReason) (dynargs[2]) ), global::haxe.lang.Runtime.toDouble(dynargs[3]), global::haxe.lang.Runtime.toBool(dynargs[4]), global::haxe.lang.Runtime.toBool(dynargs[5]), global::haxe.lang.Runtime.toString(dynargs[6]), dynargs[7]);
					#line 121 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1831506018 )) {
					#line 131 "src/evtedor/modules/MapModule.hx"
					this.finishCreateItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
					#line 131 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 858640895 )) {
					#line 135 "src/evtedor/modules/MapModule.hx"
					this.abortCreateItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					#line 135 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 420258526 )) {
					#line 139 "src/evtedor/modules/MapModule.hx"
					this.deleteItem(global::haxe.lang.Runtime.toInt(dynargs[0]));
					#line 139 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1035783831 )) {
					#line 143 "src/evtedor/modules/MapModule.hx"
					this.setUpgradeState(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]), global::haxe.lang.Runtime.toBool(dynargs[3]));
					#line 143 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 801545353 )) {
					#line 147 "src/evtedor/modules/MapModule.hx"
					this.finishUpgrade(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toBool(dynargs[2]));
					#line 147 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1068159122 )) {
					#line 148 "src/evtedor/modules/MapModule.hx"
					this.expireItem(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					#line 148 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1266430067 )) {
					#line 160 "src/evtedor/modules/MapModule.hx"
					this.removeExpiringItem(global::haxe.lang.Runtime.toInt(dynargs[0]));
					#line 160 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 701949644 )) {
					#line 170 "src/evtedor/modules/MapModule.hx"
					this.abortUpgrade(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					#line 170 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1752641732 )) {
					#line 191 "src/evtedor/modules/MapModule.hx"
					this.moveItem(((global::evtedor.MapStorage) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					#line 191 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 934919277 )) {
					#line 214 "src/evtedor/modules/MapModule.hx"
					this.swapItems(((global::evtedor.MapStorage) (dynargs[0]) ), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]), global::haxe.lang.Runtime.toInt(dynargs[5]), global::haxe.lang.Runtime.toInt(dynargs[6]));
					#line 214 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1722775704 )) {
					#line 243 "src/evtedor/modules/MapModule.hx"
					this.collectResource(global::haxe.lang.Runtime.toDouble(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
					#line 243 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				else if (( __temp_hash158 == 1241822833 )) {
					#line 332 "src/evtedor/modules/MapModule.hx"
					return this.getTrainingCamp();
				}
				else if (( __temp_hash158 == 2055671061 )) {
					#line 361 "src/evtedor/modules/MapModule.hx"
					return this.getAirport();
				}
				else if (( __temp_hash158 == 1092048381 )) {
					#line 372 "src/evtedor/modules/MapModule.hx"
					return this.getWorkshop();
				}
				else if (( __temp_hash158 == 344866959 )) {
					#line 382 "src/evtedor/modules/MapModule.hx"
					return this.isPrimaryOwnedMap();
				}
				else if (( __temp_hash158 == 1926807974 )) {
					#line 387 "src/evtedor/modules/MapModule.hx"
					return this.getLocationId(global::haxe.lang.Runtime.toString(dynargs[0]));
				}
				else if (( __temp_hash158 == 1333647316 )) {
					#line 413 "src/evtedor/modules/MapModule.hx"
					return this.applyPlundering(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				else if (( __temp_hash158 == 1140329672 )) {
					#line 898 "src/evtedor/modules/MapModule.hx"
					return this.getSafeBox();
				}
				else if (( __temp_hash158 == 1976806735 )) {
					#line 913 "src/evtedor/modules/MapModule.hx"
					return this.upgradeMine(global::haxe.lang.Runtime.toDouble(dynargs[0]));
				}
				else if (( __temp_hash158 == 228533857 )) {
					#line 1136 "src/evtedor/modules/MapModule.hx"
					this.AddNewDefense(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toDouble(dynargs[4]));
					#line 1136 "src/evtedor/modules/MapModule.hx"
					return null;
				}
				
				#line 1 "src/evtedor/modules/MapModule.hx"
				return base.__hx_invokeField(field, hash, dynargs);
			}
			#line default
		}
		
		
		/// <summary>
		/// Adds this class's reflected field names, mapStorage and context, to baseArr before the
		/// base class appends its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 1 "src/evtedor/modules/MapModule.hx"
				baseArr.push(((object) ("mapStorage") ));
				#line 1 "src/evtedor/modules/MapModule.hx"
				baseArr.push(((object) ("context") ));
				#line 1 "src/evtedor/modules/MapModule.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
		/// <summary>
		/// Set by the constructor or by __hx_setField, and read by nearly every method. moveItem
		/// and swapItems use their mapStorage argument instead.
		/// </summary>
		public global::evtedor.Context context;
		
	}
}
