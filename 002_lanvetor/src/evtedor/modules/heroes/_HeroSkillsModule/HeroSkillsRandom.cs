/*
 * Random source whose seed is kept in the player's storage, in the skillSlotRandomSeed field of
 * one hero's record. It overrides getSeed and setSeed of evtedor.core.Random, so the seed is read
 * from and written back to that hero's data rather than held in memory. Both overrides resolve the
 * hero through storage and heroId each time, so they see the latest stored value.
 */
using System;
using haxe.lang;
using haxe.root;

namespace evtedor.modules.heroes._HeroSkillsModule {
	public class HeroSkillsRandom : global::evtedor.core.Random {

		/// <summary>
		/// Storage that holds the seed; it must be set before getSeed or setSeed is called.
		/// </summary>
		public global::evtedor.core.DataStorage storage;

		/// <summary>
		/// Id of the hero whose record holds the seed, used as a string key under self.heroes.
		/// </summary>
		public int heroId;

		/// <summary>
		/// Empty-marker constructor; storage and heroId stay unset until they are assigned, for
		/// example through __hx_setField.
		/// </summary>
		public HeroSkillsRandom(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}

		public HeroSkillsRandom(global::evtedor.core.DataStorage storage, int heroId) {
			global::evtedor.modules.heroes._HeroSkillsModule.HeroSkillsRandom.__hx_ctor_evtedor_modules_heroes__HeroSkillsModule_HeroSkillsRandom(this, storage, heroId);
		}

		protected static void __hx_ctor_evtedor_modules_heroes__HeroSkillsModule_HeroSkillsRandom(global::evtedor.modules.heroes._HeroSkillsModule.HeroSkillsRandom __hx_this, global::evtedor.core.DataStorage storage, int heroId) {
			__hx_this.storage = storage;
			__hx_this.heroId = heroId;
		}

		public override double getSeed() {
			object selfData = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object ownedHeroes = ((selfData != null) ? global::haxe.lang.Runtime.getField(selfData, "heroes", 138740456, true) : null);
			object hero = ((ownedHeroes != null) ? global::haxe.root.Reflect.@field(ownedHeroes, global::haxe.root.Std.@string(this.heroId)) : null);
			// getField_f yields a double, so seed is null only when the self data, the heroes map
			// or the hero record is missing. Only that case throws below.
			object seed = ((hero != null) ? ((object) (global::haxe.lang.Runtime.getField_f(hero, "skillSlotRandomSeed", 841318947, true)) ) : null);
			if ((seed == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/HeroSkillsModule.hx:298: characters 40-99)");
			}

			return global::haxe.lang.Runtime.toDouble(seed);
		}

		public override void setSeed(double __temp_seed5) {
			object seed = ((object) (__temp_seed5) );
			// Stores the seed by path through storage._set, so the next getSeed for this hero
			// reads the new value.
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "heroes", global::haxe.root.Std.@string(this.heroId), "skillSlotRandomSeed"}), seed);
		}

		/// <summary>
		/// Float reflective write; only heroId is handled here, truncated to int, and other names
		/// go to the base class.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 138734197:
					{
						this.heroId = ((int) (value) );
						return value;
					}
					
					default:
					{
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
			}
		}

		/// <summary>
		/// Object reflective write for heroId and storage; other names go to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 138734197:
					{
						this.heroId = global::haxe.lang.Runtime.toInt(value);
						return value;
					}
					
					case 1151917883:
					{
						this.storage = ((global::evtedor.core.DataStorage) (value) );
						return value;
					}
					
					default:
					{
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
			}
		}

		/// <summary>
		/// Reflective read by name hash: fields return their values, and setSeed and getSeed return
		/// closures bound to this instance.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 138734197:
					{
						return this.heroId;
					}
					
					case 1151917883:
					{
						return this.storage;
					}
					
					case 299157043:
					{
						return new global::haxe.lang.Closure(this, "setSeed", 299157043);
					}
					
					case 517158183:
					{
						return new global::haxe.lang.Closure(this, "getSeed", 517158183);
					}
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
			}
		}

		/// <summary>
		/// Float reflective read; only heroId is answered here, as a double.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 138734197:
					{
						return ((double) (this.heroId) );
					}
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
			}
		}

		/// <summary>
		/// Adds both fields to the reflected field names before the base class adds its own.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("heroId");
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}

	}

}
