/*
 * Holds the result of opening a chest, read from a loosely typed source object: a base resource, a
 * hero number, a hero ability card, a consumable reward, a hero parts result and a lottery reward,
 * each filled only when present in the source. Dispatch applies one change addressed by a stack of
 * field names. For the five object fields a longer path goes on to that object's own Dispatch,
 * while the hero number accepts only a direct replacement. Each replacement raises the field's
 * event with the new value.
 */
namespace lanvetor.evtedor.gameData {
	public class OpenChestResult : global::lanvetor.IDispatcher {
		public OpenChestResult(object value) {
			unchecked {
				// Each present field is wrapped in its own class, whose constructor reads the
				// nested object; fields missing from the source stay null.
				if (global::haxe.root.Reflect.hasField(value, "baseResource")) {
					this._baseResource = new global::lanvetor.evtedor.gameData.OpenChestResult_baseResource(global::haxe.lang.Runtime.getField(value, "baseResource", 110295551, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "hero")) {
					// hero is a nullable int, so an absent or cleared value stays distinct from 0.
					this._hero = global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "hero", 1158363130, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "heroAbilityCard")) {
					this._heroAbilityCard = new global::lanvetor.evtedor.gameData.HeroAbilityData(global::haxe.lang.Runtime.getField(value, "heroAbilityCard", 693999296, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "heroBoostConsumable")) {
					this._heroBoostConsumable = new global::lanvetor.evtedor.defData.ConsumableRewardDef(global::haxe.lang.Runtime.getField(value, "heroBoostConsumable", 1380487884, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "heroPart")) {
					this._heroPart = new global::lanvetor.evtedor.gameData.AddHeroPartsClientResult(global::haxe.lang.Runtime.getField(value, "heroPart", 1472908557, true));
				}
				
				if (global::haxe.root.Reflect.hasField(value, "lotteryReward")) {
					this._lotteryReward = new global::lanvetor.evtedor.gameData.OpenChestResult_lotteryReward(global::haxe.lang.Runtime.getField(value, "lotteryReward", 247813336, true));
				}
				
			}
		}
		
		
		/// <summary>
		/// These events fire only when a field is replaced outright, after the new value is stored;
		/// changes passed down into a nested object raise none of them.
		/// </summary>
		public event global::System.Action<global::lanvetor.evtedor.gameData.OpenChestResult_lotteryReward> lotteryRewardChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.gameData.AddHeroPartsClientResult> heroPartChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.defData.ConsumableRewardDef> heroBoostConsumableChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.gameData.HeroAbilityData> heroAbilityCardChanged;
		
		public event global::System.Action<global::System.Nullable<int>> heroChanged;
		
		public event global::System.Action<global::lanvetor.evtedor.gameData.OpenChestResult_baseResource> baseResourceChanged;
		
		
		/// <summary>
		/// Uses the same stack protocol as the other data classes. A stack with heroPart on top and
		/// one more name beneath it sends the rest to heroPart.Dispatch; a stack holding only hero
		/// with a value of 5 sets _hero to 5 and raises heroChanged with 5. The top name must be
		/// present, because Pop throws on an empty stack.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			unchecked {
				string _g = path.Pop();
				bool hasMore = ((int) (path.Count) ) > 0;
				switch (_g) {
					case "baseResource":
					{
						if (hasMore) {
							// Edits the existing object in place, so the field must already be
							// non-null, and the result of the nested call is not checked.
							this.baseResource.Dispatch(path, value);
						}
						else {
							// A null value clears the field; otherwise a new wrapper replaces the
							// old one, so listeners holding the previous instance no longer see
							// updates made here.
							this._baseResource = ((value == null) ? null : new global::lanvetor.evtedor.gameData.OpenChestResult_baseResource(value));
							if (baseResourceChanged != null) {
								this.baseResourceChanged(this._baseResource);
							}
							
						}
						
						break;
					}
					
					
					case "hero":
					{
						if (hasMore) {
							// hero is a plain number with no children, so any deeper path raises
							// an exception.
							throw new global::System.Exception("Invalid change dispatch: " + "hero");
						}
						else {
							this._hero = (value == null) ? default(global::System.Nullable<int>) : global::haxe.lang.Runtime.toInt(value);
							if (heroChanged != null) {
								this.heroChanged(this._hero);
							}
							
						}
						
						break;
					}
					
					
					case "heroAbilityCard":
					{
						if (hasMore) {
							this.heroAbilityCard.Dispatch(path, value);
						}
						else {
							this._heroAbilityCard = ((value == null) ? null : new global::lanvetor.evtedor.gameData.HeroAbilityData(value));
							if (heroAbilityCardChanged != null) {
								this.heroAbilityCardChanged(this._heroAbilityCard);
							}
							
						}
						
						break;
					}
					
					
					case "heroBoostConsumable":
					{
						if (hasMore) {
							this.heroBoostConsumable.Dispatch(path, value);
						}
						else {
							this._heroBoostConsumable = ((value == null) ? null : new global::lanvetor.evtedor.defData.ConsumableRewardDef(value));
							if (heroBoostConsumableChanged != null) {
								this.heroBoostConsumableChanged(this._heroBoostConsumable);
							}
							
						}
						
						break;
					}
					
					
					case "heroPart":
					{
						if (hasMore) {
							this.heroPart.Dispatch(path, value);
						}
						else {
							this._heroPart = ((value == null) ? null : new global::lanvetor.evtedor.gameData.AddHeroPartsClientResult(value));
							if (heroPartChanged != null) {
								this.heroPartChanged(this._heroPart);
							}
							
						}
						
						break;
					}
					
					
					case "lotteryReward":
					{
						if (hasMore) {
							this.lotteryReward.Dispatch(path, value);
						}
						else {
							this._lotteryReward = ((value == null) ? null : new global::lanvetor.evtedor.gameData.OpenChestResult_lotteryReward(value));
							if (lotteryRewardChanged != null) {
								this.lotteryRewardChanged(this._lotteryReward);
							}
							
						}
						
						break;
					}
					
					
					default:
					{
						// Pushes the name back and returns false, leaving the stack as it was for
						// the caller.
						path.Push(_g);
						return false;
					}
					
				}
				
				// Reached after every matched case, whether the change was applied here or passed
				// down.
				return true;
			}
		}
		
		
		/// <summary>
		/// Each backing field stays null until the constructor finds its key or Dispatch assigns
		/// it.
		/// </summary>
		protected global::lanvetor.evtedor.gameData.OpenChestResult_baseResource _baseResource;
		
		protected global::System.Nullable<int> _hero;
		
		protected global::lanvetor.evtedor.gameData.HeroAbilityData _heroAbilityCard;
		
		protected global::lanvetor.evtedor.defData.ConsumableRewardDef _heroBoostConsumable;
		
		protected global::lanvetor.evtedor.gameData.AddHeroPartsClientResult _heroPart;
		
		protected global::lanvetor.evtedor.gameData.OpenChestResult_lotteryReward _lotteryReward;
		
		/// <summary>
		/// Each property forwards to a protected _get_ method that returns the backing field
		/// unchanged.
		/// </summary>
		public global::lanvetor.evtedor.gameData.OpenChestResult_lotteryReward lotteryReward {
			get {
				return this._get_lotteryReward();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.AddHeroPartsClientResult heroPart {
			get {
				return this._get_heroPart();
			}
		}
		
		
		public global::lanvetor.evtedor.defData.ConsumableRewardDef heroBoostConsumable {
			get {
				return this._get_heroBoostConsumable();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.HeroAbilityData heroAbilityCard {
			get {
				return this._get_heroAbilityCard();
			}
		}
		
		
		public global::System.Nullable<int> hero {
			get {
				return this._get_hero();
			}
		}
		
		
		public global::lanvetor.evtedor.gameData.OpenChestResult_baseResource baseResource {
			get {
				return this._get_baseResource();
			}
		}
		
		
		protected global::lanvetor.evtedor.gameData.OpenChestResult_lotteryReward _get_lotteryReward() {
			unchecked {
				return this._lotteryReward;
			}
		}
		
		
		protected global::lanvetor.evtedor.gameData.AddHeroPartsClientResult _get_heroPart() {
			unchecked {
				return this._heroPart;
			}
		}
		
		
		protected global::lanvetor.evtedor.defData.ConsumableRewardDef _get_heroBoostConsumable() {
			unchecked {
				return this._heroBoostConsumable;
			}
		}
		
		
		protected global::lanvetor.evtedor.gameData.HeroAbilityData _get_heroAbilityCard() {
			unchecked {
				return this._heroAbilityCard;
			}
		}
		
		
		protected global::System.Nullable<int> _get_hero() {
			unchecked {
				return this._hero;
			}
		}
		
		
		protected global::lanvetor.evtedor.gameData.OpenChestResult_baseResource _get_baseResource() {
			unchecked {
				return this._baseResource;
			}
		}
		
		
	}
}
