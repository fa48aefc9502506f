/*
 * Two hero checks, each holding one integer threshold and passing a hero whose matching field is
 * at least that threshold. Each passes method reads one field from the hero by name through the
 * haxe runtime, so any object carrying that field can be checked. Each class also routes reads,
 * writes and calls that arrive by field name and hash through switches onto its own threshold
 * field and its passes method, and defers every other name to the base object. The two
 * constructors differ: the integer one sets the threshold, the EmptyObject one leaves it at zero
 * until a field write sets it.
 */
using System;
namespace evtedor.modules.npcChains.heroRestrictions {
	/// <summary>
	/// Passes heroes whose level field is at least the stored level.
	/// </summary>
	public class HeroLevelGreaterThanRestriction : haxe.lang.HxObject, global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction {
		
		/// <summary>
		/// Threshold compared against the hero's level; a hero with exactly this level passes.
		/// </summary>
		public int level;
		
		/// <summary>
		/// Sets no field, so level stays 0 and every hero with a level of zero or more passes until
		/// level is assigned.
		/// </summary>
		public HeroLevelGreaterThanRestriction(haxe.lang.EmptyObject empty) {
		}
		#line default
		
		
		/// <summary>
		/// Delegates to the static initializer, which stores the threshold.
		/// </summary>
		public HeroLevelGreaterThanRestriction(int level) {
			unchecked {
				#line 5 "Modules/OldModules/HeroRestrictions.hx"
				global::evtedor.modules.npcChains.heroRestrictions.HeroLevelGreaterThanRestriction.__hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroLevelGreaterThanRestriction(this, level);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroLevelGreaterThanRestriction(global::evtedor.modules.npcChains.heroRestrictions.HeroLevelGreaterThanRestriction __hx_this, int level) {
			unchecked {
				#line 5 "Modules/OldModules/HeroRestrictions.hx"
				__hx_this.@level = level;
			}
			#line default
		}
		
		
		public virtual bool passes(object hero) {
			unchecked {
				#line 9 "Modules/OldModules/HeroRestrictions.hx"
				// Inclusive test: with level 10, a hero at level 10 passes and one at 9 fails. The
				// field read may give a non-integer, which toInt converts before the comparison.
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "level", (int) 1919096196, true))) ) >= this.@level;
			}
			#line default
		}
		
		
		/// <summary>
		/// A numeric write to this class's own field is cast to int, so a value of 4.9 stores 4
		/// while the original 4.9 is handed back to the caller.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1919096196:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						this.@level = ((int) (value) );
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return value;
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_setField_f(@field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1919096196:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						// Object writes are converted through toInt rather than cast, so boxed
						// numbers of any type are accepted.
						this.@level = global::haxe.lang.Runtime.toInt(value);
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return value;
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					// Reading passes by name returns a closure bound to this instance, so it can
					// be stored and invoked later.
					case 1848759167:
					{
						#line 9 "Modules/OldModules/HeroRestrictions.hx"
						return new global::haxe.lang.Closure(this, "passes", (int) (1848759167) );
					}
					
					
					case 1919096196:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return this.@level;
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		/// <summary>
		/// Numeric reads of level return it as a double; any other name falls through to the base.
		/// </summary>
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1919096196:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return ((double) (this.@level) );
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1848759167:
					{
						#line 9 "Modules/OldModules/HeroRestrictions.hx"
						// Only the first dynamic argument is passed on as the hero.
						return this.passes(dynargs[0]);
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
			}
			#line default
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 4 "Modules/OldModules/HeroRestrictions.hx"
				// Adds level before the base fields are appended to the same list.
				baseArr.push("level");
				#line 4 "Modules/OldModules/HeroRestrictions.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
	}
}
namespace evtedor.modules.npcChains.heroRestrictions {
	/// <summary>
	/// Passes heroes whose fusionCounter is at least the stored rank; the hero field read is
	/// fusionCounter, not rank.
	/// </summary>
	public class HeroRankGreaterThanRestriction : haxe.lang.HxObject, global::evtedor.modules.npcChains.heroRestrictions.HeroRestriction {
		
		public int rank;
		
		/// <summary>
		/// Leaves rank at 0, so any hero with a fusionCounter of zero or more passes until rank is
		/// set.
		/// </summary>
		public HeroRankGreaterThanRestriction(haxe.lang.EmptyObject empty) {
		}
		#line default
		
		
		public HeroRankGreaterThanRestriction(int rank) {
			unchecked {
				#line 5 "Modules/OldModules/HeroRestrictions.hx"
				global::evtedor.modules.npcChains.heroRestrictions.HeroRankGreaterThanRestriction.__hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroRankGreaterThanRestriction(this, rank);
			}
			#line default
		}
		
		
		protected static void __hx_ctor_evtedor_modules_npcChains_heroRestrictions_HeroRankGreaterThanRestriction(global::evtedor.modules.npcChains.heroRestrictions.HeroRankGreaterThanRestriction __hx_this, int rank) {
			unchecked {
				#line 5 "Modules/OldModules/HeroRestrictions.hx"
				__hx_this.@rank = rank;
			}
			#line default
		}
		
		
		public virtual bool passes(object hero) {
			unchecked {
				#line 9 "Modules/OldModules/HeroRestrictions.hx"
				// Example: rank 2 lets through a hero with fusionCounter 2 or 3 and rejects one
				// with fusionCounter 1.
				return ((int) (global::haxe.lang.Runtime.toInt(global::haxe.lang.Runtime.getField(hero, "fusionCounter", (int) 245947224, true))) ) >= this.@rank;
			}
			#line default
		}
		
		
		/// <summary>
		/// The case here is rank's own hash; a non-integer value is truncated on the way in.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1269058988:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						this.@rank = ((int) (value) );
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return value;
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_setField_f(@field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1269058988:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						// Converted with toInt so that boxed values of any numeric type can be
						// stored.
						this.@rank = global::haxe.lang.Runtime.toInt(value);
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return value;
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_setField(@field, hash, value, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					// The closure case comes first so that passes is found by name before the
					// field case is tried.
					case 1848759167:
					{
						#line 9 "Modules/OldModules/HeroRestrictions.hx"
						return new global::haxe.lang.Closure(this, "passes", (int) (1848759167) );
					}
					
					
					case 1269058988:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return this.@rank;
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_getField(@field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1269058988:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return ((double) (this.@rank) );
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_getField_f(@field, hash, throwErrors, handleProperties);
					}
					
				}
			}
			#line default
		}
		
		
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			unchecked {
				switch (hash) {
					case 1848759167:
					{
						#line 9 "Modules/OldModules/HeroRestrictions.hx"
						// Runs passes on dynargs[0]; the array must hold at least one element.
						return this.passes(dynargs[0]);
					}
					
					
					default:
					{
						#line 4 "Modules/OldModules/HeroRestrictions.hx"
						return base.__hx_invokeField(@field, hash, dynargs);
					}
					
				}
			}
			#line default
		}
		
		
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			unchecked {
				#line 4 "Modules/OldModules/HeroRestrictions.hx"
				// Lists rank ahead of the base fields.
				baseArr.push("rank");
				#line 4 "Modules/OldModules/HeroRestrictions.hx"
				base.__hx_getFields(baseArr);
			}
			#line default
		}
		
		
	}
}
