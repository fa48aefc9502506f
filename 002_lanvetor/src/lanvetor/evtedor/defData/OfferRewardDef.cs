/*
 * Holds the reward part of an offer and lets it be changed later through path-addressed updates.
 * The constructor fills only the sections present in the source and leaves the rest null; array
 * sections are converted element by element into typed arrays. Dispatch pops the top name from a
 * stack of names. It then either replaces that whole section, rebuilding it from the new raw value
 * and raising the matching Changed event, or passes the rest of the path to the nested builders or
 * heroAbilityCardSet object. Names it does not know are pushed back and reported with false.
 */
using System;
using System.Collections.Generic;
using haxe.lang;
using haxe.root;

namespace lanvetor.evtedor.defData
{
	public class OfferRewardDef : IDispatcher
	{
		public OfferRewardDef(object value) : base()
		{
			// Created through ChildClassFactory by type name and then cast, so the cast throws
			// InvalidCastException if a different type comes back.
			if (global::haxe.root.Reflect.hasField(value, "builders"))
			{
				this._builders = ((global::lanvetor.evtedor.defData.CommonOfferRewardDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonOfferRewardDef", global::haxe.lang.Runtime.getField(value, "builders", 1405410552, true))) );
			}
			
			if (global::haxe.root.Reflect.hasField(value, "chests"))
			{
				// Each array element becomes a ChestOfferRewardDef. The count-down loop writes
				// index length-1 first and finishes at 0, so source order is kept.
				global::haxe.root.Array<object> value1 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "chests", 974865042, true)) );
				int length = value1.length;
				global::lanvetor.evtedor.defData.ChestOfferRewardDef[] result = new global::lanvetor.evtedor.defData.ChestOfferRewardDef[length];
				while (( length-- > 0 ))
				{
					result[((int) (length) )] = new global::lanvetor.evtedor.defData.ChestOfferRewardDef(value1[((int) (length) )]);
				}
				
				this._chests = result;
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroAbilityCardSet"))
			{
				this._heroAbilityCardSet = new global::lanvetor.evtedor.defData.HeroAbilityBonusData(global::haxe.lang.Runtime.getField(value, "heroAbilityCardSet", 1944876226, true));
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroBoostConsumables"))
			{
				// Same element-by-element conversion as chests, producing
				// HeroBoostConsumableOfferRewardDef entries.
				global::haxe.root.Array<object> value2 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "heroBoostConsumables", 758636583, true)) );
				int length1 = value2.length;
				global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] result1 = new global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[length1];
				while (( length1-- > 0 ))
				{
					result1[((int) (length1) )] = new global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef(value2[((int) (length1) )]);
				}
				
				this._heroBoostConsumables = result1;
			}
			
			if (global::haxe.root.Reflect.hasField(value, "heroes"))
			{
				// Same conversion again, producing HeroOfferRewardDef entries.
				global::haxe.root.Array<object> value3 = ((global::haxe.root.Array<object>) (global::haxe.lang.Runtime.getField(value, "heroes", 138740456, true)) );
				int length2 = value3.length;
				global::lanvetor.evtedor.defData.HeroOfferRewardDef[] result2 = new global::lanvetor.evtedor.defData.HeroOfferRewardDef[length2];
				while (( length2-- > 0 ))
				{
					result2[((int) (length2) )] = new global::lanvetor.evtedor.defData.HeroOfferRewardDef(value3[((int) (length2) )]);
				}
				
				this._heroes = result2;
			}
			
			if (global::haxe.root.Reflect.hasField(value, "realBonus"))
			{
				// Nullable, so a missing realBonus stays null and can be told apart from an
				// explicit 0.
				this._realBonus = ((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(value, "realBonus", 985241185, true))) );
			}
			
		}
		
		
		/// <summary>
		/// Raised only from Dispatch after the matching field has been replaced, with the new
		/// value, which may be null. The constructor raises none of these events.
		/// </summary>
		public event System.Action<System.Nullable<int>> realBonusChanged;
		
		public event System.Action<lanvetor.evtedor.defData.HeroOfferRewardDef[]> heroesChanged;
		
		public event System.Action<lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[]> heroBoostConsumablesChanged;
		
		public event System.Action<lanvetor.evtedor.defData.HeroAbilityBonusData> heroAbilityCardSetChanged;
		
		public event System.Action<lanvetor.evtedor.defData.ChestOfferRewardDef[]> chestsChanged;
		
		public event System.Action<lanvetor.evtedor.defData.CommonOfferRewardDef> buildersChanged;
		
		/// <summary>
		/// Each section field is null when the source lacked that name, and Dispatch can set it
		/// back to null later.
		/// </summary>
		protected global::lanvetor.evtedor.defData.CommonOfferRewardDef _builders;
		
		protected global::lanvetor.evtedor.defData.ChestOfferRewardDef[] _chests;
		
		protected global::lanvetor.evtedor.defData.HeroAbilityBonusData _heroAbilityCardSet;
		
		protected global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] _heroBoostConsumables;
		
		protected global::lanvetor.evtedor.defData.HeroOfferRewardDef[] _heroes;
		
		protected global::System.Nullable<int> _realBonus;
		
		public global::System.Nullable<int> realBonus
		{
			get
			{
				return this._get_realBonus();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.HeroOfferRewardDef[] heroes
		{
			get
			{
				return this._get_heroes();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] heroBoostConsumables
		{
			get
			{
				return this._get_heroBoostConsumables();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.HeroAbilityBonusData heroAbilityCardSet
		{
			get
			{
				return this._get_heroAbilityCardSet();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.ChestOfferRewardDef[] chests
		{
			get
			{
				return this._get_chests();
			}
			
		}
		
		
		public global::lanvetor.evtedor.defData.CommonOfferRewardDef builders
		{
			get
			{
				return this._get_builders();
			}
			
		}
		
		
		protected global::lanvetor.evtedor.defData.CommonOfferRewardDef _get_builders()
		{
			return this._builders;
		}
		
		
		protected global::lanvetor.evtedor.defData.ChestOfferRewardDef[] _get_chests()
		{
			return this._chests;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroAbilityBonusData _get_heroAbilityCardSet()
		{
			return this._heroAbilityCardSet;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] _get_heroBoostConsumables()
		{
			return this._heroBoostConsumables;
		}
		
		
		protected global::lanvetor.evtedor.defData.HeroOfferRewardDef[] _get_heroes()
		{
			return this._heroes;
		}
		
		
		protected global::System.Nullable<int> _get_realBonus()
		{
			return this._realBonus;
		}
		
		
		/// <summary>
		/// The top of the path stack is the name at this level. To reach a name inside builders, a
		/// caller pushes the inner name first and builders last, so Pop here yields builders and
		/// one name remains. The method returns true whenever this object handled the name,
		/// including when it only forwarded the rest.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value)
		{
			string name = path.Pop();
			// Shows whether the popped name was the last one. If nothing remains, the whole
			// section is replaced; if names remain, only the nested objects accept them.
			bool hasNext = path.Count > default(int);
			switch (name)
			{
				case "builders":
				{
					if (( ! (hasNext) ))
					{
						// A null value clears the section; otherwise the factory builds a fresh
						// object, and the old reference is replaced, not edited.
						this._builders = ( (value == null) ? default(global::lanvetor.evtedor.defData.CommonOfferRewardDef) : ((global::lanvetor.evtedor.defData.CommonOfferRewardDef) (global::lanvetor.ChildClassFactory.create<object>("lanvetor.evtedor.defData.CommonOfferRewardDef", value))) );
						// Subscribers are checked first, because invoking a null delegate would
						// throw.
						if (( this.buildersChanged != null )) {
							this.buildersChanged(( (global::lanvetor.evtedor.defData.CommonOfferRewardDef) (this._builders) ));
						}
						
					}
					else
					{
						// Forwarding reads the builders property, so a current object must exist.
						// The child receives the same stack, now one name shorter, and its return
						// value is not passed back.
						this.builders.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "chests":
				{
					if (( ! (hasNext) ))
					{
						// value2 starts as null and stays null when value is null, which clears
						// the chests section.
						global::lanvetor.evtedor.defData.ChestOfferRewardDef[] value2 = default(global::lanvetor.evtedor.defData.ChestOfferRewardDef[]);
						if (( value == null )) {
							value2 = default(global::lanvetor.evtedor.defData.ChestOfferRewardDef[]);
						}
						else
						{
							global::haxe.root.Array<object> value1 = ((global::haxe.root.Array<object>) (value) );
							int length = value1.length;
							global::lanvetor.evtedor.defData.ChestOfferRewardDef[] result = new global::lanvetor.evtedor.defData.ChestOfferRewardDef[length];
							while (( length-- > 0 ))
							{
								result[((int) (length) )] = new global::lanvetor.evtedor.defData.ChestOfferRewardDef(value1[((int) (length) )]);
							}
							
							value2 = result;
						}
						
						this._chests = value2;
						if (( this.chestsChanged != null )) {
							this.chestsChanged(( (global::lanvetor.evtedor.defData.ChestOfferRewardDef[]) (this._chests) ));
						}
						
					}
					else
					{
						// Array sections are replaced only as a whole, so a deeper path throws.
						// The popped name is not pushed back first.
						throw new global::System.Exception("Invalid change dispatch: chests");
					}
					
					break;
				}
				
				
				case "heroAbilityCardSet":
				{
					if (( ! (hasNext) ))
					{
						// Same replace-or-clear rule as builders, but the object is built with the
						// HeroAbilityBonusData constructor directly.
						this._heroAbilityCardSet = ( (value == null) ? (((global::lanvetor.evtedor.defData.HeroAbilityBonusData) (default(global::lanvetor.evtedor.defData.HeroAbilityBonusData))) ) : (((global::lanvetor.evtedor.defData.HeroAbilityBonusData) (new global::lanvetor.evtedor.defData.HeroAbilityBonusData(value))) ) );
						if (( this.heroAbilityCardSetChanged != null )) {
							this.heroAbilityCardSetChanged(( (global::lanvetor.evtedor.defData.HeroAbilityBonusData) (this._heroAbilityCardSet) ));
						}
						
					}
					else
					{
						// Names below heroAbilityCardSet go to the current object, which must not
						// be null.
						this.heroAbilityCardSet.Dispatch(path, value);
					}
					
					break;
				}
				
				
				case "heroBoostConsumables":
				{
					if (( ! (hasNext) ))
					{
						// Same rebuild as chests: null clears the section, and an array becomes a
						// new typed array in the same order.
						global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] value3 = default(global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[]);
						if (( value == null )) {
							value3 = default(global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[]);
						}
						else
						{
							global::haxe.root.Array<object> value4 = ((global::haxe.root.Array<object>) (value) );
							int length1 = value4.length;
							global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[] result1 = new global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[length1];
							while (( length1-- > 0 ))
							{
								result1[((int) (length1) )] = new global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef(value4[((int) (length1) )]);
							}
							
							value3 = result1;
						}
						
						this._heroBoostConsumables = value3;
						if (( this.heroBoostConsumablesChanged != null )) {
							this.heroBoostConsumablesChanged(( (global::lanvetor.evtedor.defData.HeroBoostConsumableOfferRewardDef[]) (this._heroBoostConsumables) ));
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: heroBoostConsumables");
					}
					
					break;
				}
				
				
				case "heroes":
				{
					if (( ! (hasNext) ))
					{
						// Same rebuild again, producing HeroOfferRewardDef entries.
						global::lanvetor.evtedor.defData.HeroOfferRewardDef[] value5 = default(global::lanvetor.evtedor.defData.HeroOfferRewardDef[]);
						if (( value == null )) {
							value5 = default(global::lanvetor.evtedor.defData.HeroOfferRewardDef[]);
						}
						else
						{
							global::haxe.root.Array<object> value6 = ((global::haxe.root.Array<object>) (value) );
							int length2 = value6.length;
							global::lanvetor.evtedor.defData.HeroOfferRewardDef[] result2 = new global::lanvetor.evtedor.defData.HeroOfferRewardDef[length2];
							while (( length2-- > 0 ))
							{
								result2[((int) (length2) )] = new global::lanvetor.evtedor.defData.HeroOfferRewardDef(value6[((int) (length2) )]);
							}
							
							value5 = result2;
						}
						
						this._heroes = value5;
						if (( this.heroesChanged != null )) {
							this.heroesChanged(( (global::lanvetor.evtedor.defData.HeroOfferRewardDef[]) (this._heroes) ));
						}
						
					}
					else
					{
						throw new global::System.Exception("Invalid change dispatch: heroes");
					}
					
					break;
				}
				
				
				case "realBonus":
				{
					if (( ! (hasNext) ))
					{
						// A null value gives an empty Nullable; otherwise Runtime.toInt converts
						// the raw value. Subscribers may therefore receive null.
						this._realBonus = ( (value == null) ? (((global::System.Nullable<int>) (default(global::System.Nullable<int>))) ) : (((global::System.Nullable<int>) (global::haxe.lang.Runtime.toInt(value))) ) );
						if (( this.realBonusChanged != null )) {
							this.realBonusChanged(( (global::System.Nullable<int>) (this._realBonus) ));
						}
						
					}
					else
					{
						// realBonus is a plain number, so a longer path is refused.
						throw new global::System.Exception("Invalid change dispatch: realBonus");
					}
					
					break;
				}
				
				
				default:
				{
					// Pushing the name back leaves the stack exactly as it was received, so a
					// caller trying another target sees the original path.
					path.Push(name);
					return false;
				}
				
			}
			
			return true;
		}
		
		
	} // end OfferRewardDef
	
} // end namespace lanvetor.evtedor.defData
