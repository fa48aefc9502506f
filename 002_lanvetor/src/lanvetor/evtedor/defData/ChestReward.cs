/*
 * Holds six optional parts of a chest reward, each left null when its field is missing from the
 * source object. Dispatch walks a change path given as a stack, with the outermost name on top.
 * The first name picks the part. If more names follow, the rest of the stack goes to that part's
 * own Dispatch; otherwise the value replaces the part and that part's event fires. For example, a
 * stack of resource over amount pops resource here, and ChestReward_resource.Dispatch then pops
 * amount and sets it.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;
using Reflect = haxe.root.Reflect;

namespace lanvetor.evtedor.defData {
	public class ChestReward : IDispatcher {
		public ChestReward( Object value ) {
			// Each part is built only when its field exists, so callers must check every getter
			// for null.
			if ( Reflect.hasField( value, "hero" ) ) {
				this._hero = new HeroBoostRewardDef( Runtime.getField( value, "hero", 1158363130, true ) );
			}
			if ( Reflect.hasField( value, "heroAbilityCard" ) ) {
				this._heroAbilityCard = new HeroAbilityCardRewardDef( Runtime.getField( value, "heroAbilityCard", 693999296, true ) );
			}
			if ( Reflect.hasField( value, "heroBoostConsumable" ) ) {
				this._heroBoostConsumable = new ConsumableRewardDef( Runtime.getField( value, "heroBoostConsumable", 1380487884, true ) );
			}
			if ( Reflect.hasField( value, "heroPart" ) ) {
				this._heroPart = new HeroPartRewardDef( Runtime.getField( value, "heroPart", 1472908557, true ) );
			}
			if ( Reflect.hasField( value, "lotteryReward" ) ) {
				this._lotteryReward = new ChestReward_lotteryReward( Runtime.getField( value, "lotteryReward", 247813336, true ) );
			}
			if ( Reflect.hasField( value, "resource" ) ) {
				this._resource = new ChestReward_resource( Runtime.getField( value, "resource", 312499406, true ) );
			}
		}
		
		protected HeroBoostRewardDef _hero;
		public HeroBoostRewardDef hero {
			get { return this._get_hero(); }
		}
		
		protected HeroBoostRewardDef _get_hero() { return this._hero; }
		
		protected HeroAbilityCardRewardDef _heroAbilityCard;
		public HeroAbilityCardRewardDef heroAbilityCard {
			get { return this._get_heroAbilityCard(); }
		}
		
		protected HeroAbilityCardRewardDef _get_heroAbilityCard() { return this._heroAbilityCard; }
		
		protected ConsumableRewardDef _heroBoostConsumable;
		public ConsumableRewardDef heroBoostConsumable {
			get { return this._get_heroBoostConsumable(); }
		}
		
		protected ConsumableRewardDef _get_heroBoostConsumable() { return this._heroBoostConsumable; }
		
		protected HeroPartRewardDef _heroPart;
		public HeroPartRewardDef heroPart {
			get { return this._get_heroPart(); }
		}
		
		protected HeroPartRewardDef _get_heroPart() { return this._heroPart; }
		
		protected ChestReward_lotteryReward _lotteryReward;
		public ChestReward_lotteryReward lotteryReward {
			get { return this._get_lotteryReward(); }
		}
		
		protected ChestReward_lotteryReward _get_lotteryReward() { return this._lotteryReward; }
		
		protected ChestReward_resource _resource;
		public ChestReward_resource resource {
			get { return this._get_resource(); }
		}
		
		protected ChestReward_resource _get_resource() { return this._resource; }
		
		/// <summary>
		/// Each event fires after its field is assigned, so a handler reading the getter sees the
		/// new part, and handlers run inside Dispatch. A change forwarded into a part raises none
		/// of these events.
		/// </summary>
		public event Action<ChestReward_resource> resourceChanged;
		public event Action<ChestReward_lotteryReward> lotteryRewardChanged;
		public event Action<HeroPartRewardDef> heroPartChanged;
		public event Action<ConsumableRewardDef> heroBoostConsumableChanged;
		public event Action<HeroAbilityCardRewardDef> heroAbilityCardChanged;
		public event Action<HeroBoostRewardDef> heroChanged;
		
		/// <summary>
		/// Returns true once the popped name matches one of the six parts. An unknown name is
		/// pushed back and false is returned, so a caller sees the stack unchanged.
		/// </summary>
		public virtual bool Dispatch( Stack<string> path, Object value ) {
			var field = path.Pop();
			var leftover = path.Count > 0;
			switch ( field ) {
				case "hero": {
					// A deeper path needs the part to exist already, because it is reached through
					// the getter. The part's own result is not checked.
					if ( leftover ) {
						this.hero.Dispatch( path, value );
					} else {
						// A null value clears the part, and heroChanged still fires, with null.
						this._hero = value == null ? null : new HeroBoostRewardDef( value );
						if ( this.heroChanged != null ) {
							this.heroChanged( this._hero );
						}
					}
					break;
				}
				case "heroAbilityCard": {
					if ( leftover ) {
						this.heroAbilityCard.Dispatch( path, value );
					} else {
						this._heroAbilityCard = value == null ? null : new HeroAbilityCardRewardDef( value );
						if ( this.heroAbilityCardChanged != null ) {
							this.heroAbilityCardChanged( this._heroAbilityCard );
						}
					}
					break;
				}
				case "heroBoostConsumable": {
					if ( leftover ) {
						this.heroBoostConsumable.Dispatch( path, value );
					} else {
						this._heroBoostConsumable = value == null ? null : new ConsumableRewardDef( value );
						if ( this.heroBoostConsumableChanged != null ) {
							this.heroBoostConsumableChanged( this._heroBoostConsumable );
						}
					}
					break;
				}
				case "heroPart": {
					if ( leftover ) {
						this.heroPart.Dispatch( path, value );
					} else {
						this._heroPart = value == null ? null : new HeroPartRewardDef( value );
						if ( this.heroPartChanged != null ) {
							this.heroPartChanged( this._heroPart );
						}
					}
					break;
				}
				case "lotteryReward": {
					if ( leftover ) {
						this.lotteryReward.Dispatch( path, value );
					} else {
						this._lotteryReward = value == null ? null : new ChestReward_lotteryReward( value );
						if ( this.lotteryRewardChanged != null ) {
							this.lotteryRewardChanged( this._lotteryReward );
						}
					}
					break;
				}
				case "resource": {
					if ( leftover ) {
						this.resource.Dispatch( path, value );
					} else {
						// Same rule as hero: null clears the resource, and otherwise a fresh
						// ChestReward_resource replaces it. Subscribers to the old object's events
						// are not moved to the new one.
						this._resource = value == null ? null : new ChestReward_resource( value );
						if ( this.resourceChanged != null ) {
							this.resourceChanged( this._resource );
						}
					}
					break;
				}
				default: {
					path.Push( field );
					return false;
				}
			}
			return true;
		}
	}
}
