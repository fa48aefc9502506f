/*
 * Keeps the random seed for a hero's skill slots in the shared DataStorage rather than in this
 * object. getSeed and setSeed override evtedor.core.Random, and both read and write the number at
 * self.heroes.<heroId as string>.skillSlotRandomSeed. Because they use the same path, a value
 * written by setSeed is the value the next getSeed finds. The remaining overrides route the
 * haxe.lang runtime's by-name field access to storage, heroId and the two seed methods, and send
 * other keys to the base class.
 */
namespace evtedor.modules.heroes._RareHeroModule {
	public class RareSkillsRandom : evtedor.core.Random {
		static RareSkillsRandom() {
		}
		/// <summary>
		/// Runtime-only constructor: it passes EMPTY to the base and sets nothing, so storage stays
		/// null and heroId stays 0 until they are assigned.
		/// </summary>
		public RareSkillsRandom(haxe.lang.EmptyObject empty) : base(haxe.lang.EmptyObject.EMPTY) {unchecked {
		}}
		/// <summary>
		/// Forwards to the static helper, which only stores the two arguments; storage is not read
		/// until getSeed or setSeed runs.
		/// </summary>
		public RareSkillsRandom(evtedor.core.DataStorage storage, int heroId) {
			unchecked {
				evtedor.modules.heroes._RareHeroModule.RareSkillsRandom.__hx_ctor_evtedor_modules_heroes__RareHeroModule_RareSkillsRandom(this, storage, heroId);
			}
		}
		protected static void __hx_ctor_evtedor_modules_heroes__RareHeroModule_RareSkillsRandom(evtedor.modules.heroes._RareHeroModule.RareSkillsRandom __hx_this, evtedor.core.DataStorage storage, int heroId) {
			__hx_this.storage = storage;
			__hx_this.heroId = heroId;
		}
		/// <summary>
		/// The seed is never cached here, so every getSeed reads the current stored value.
		/// </summary>
		public evtedor.core.DataStorage storage;
		/// <summary>
		/// Used as a string key through Std.string, so hero 12 is looked up under "12".
		/// </summary>
		public int heroId;
		public override double getSeed() {
			unchecked {
				#line 162 "src/evtedor/modules/heroes/RareHeroModule.hx"
				// Walks self, then heroes, then the hero entry, turning any missing link into null
				// instead of failing partway.
				object _this = haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
				object _this1 = ( (_this != null) ? haxe.lang.Runtime.getField(_this, "heroes", 138740456, true) : null );
				object _this2 = ( (_this1 != null) ? haxe.root.Reflect.field(_this1, haxe.root.Std.@string(((object) (this.heroId) )) ) : null );
				// The seed is read as a double and then boxed, and a boxed double is never null,
				// so this value is non-null whenever the hero entry exists.
				object _this3 = ( (_this2 != null) ? ((object) (haxe.lang.Runtime.getField_f(_this2, "skillSlotRandomSeed", 841318947, true))) : default(object) );
				// A null here means self, heroes or the hero entry is absent, and the call throws
				// rather than returning a default seed.
				if (( _this3 != null )) {
					return haxe.lang.Runtime.toDouble(_this3);
				}
				else {
					#line 162 "src/evtedor/modules/heroes/RareHeroModule.hx"
					throw haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/heroes/RareHeroModule.hx:162: characters 40-99)");
				}
			}
		}
		public override void setSeed(double seed) {
			unchecked {
				#line 165 "src/evtedor/modules/heroes/RareHeroModule.hx"
				object v = ((object) (seed) );
				// Writes to the same four-key path that getSeed reads, with the id turned into a
				// string the same way.
				this.storage._set(new haxe.root.Array<object>(new object[]{"self", "heroes", haxe.root.Std.@string(((object) (this.heroId) )), "skillSlotRandomSeed"}), v);
			}
		}
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				// Numeric setter for dynamic access: only the case that writes heroId is handled
				// here, and any other key goes to the base.
				switch (hash) {
					case 138734197:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						// The cast truncates toward zero, so 4.9 stores 4, while the call still
						// returns the original double.
						this.heroId = ((int) (value) );
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return value;
					}
					
					default:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return base.__hx_setField_f(field, hash, value, handleProperties);
					}
					
				}
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
			}
		}
		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				switch (hash) {
					case 1151917883:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						this.storage = ((evtedor.core.DataStorage) (value) );
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return value;
					}
					
					case 138734197:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						// Boxed values go through Runtime.toInt before they are stored.
						this.heroId = ((int) (haxe.lang.Runtime.toInt(value)) );
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return value;
					}
					
					default:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return base.__hx_setField(field, hash, value, handleProperties);
					}
					
				}
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
			}
		}
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				// Returns the field values, or a Closure bound to this instance for getSeed and
				// setSeed, so a method fetched by name still runs these overrides.
				switch (hash) {
					case 1151917883:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return this.storage;
					}
					
					case 138734197:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return this.heroId;
					}
					
					case 517158183:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return new haxe.lang.Closure(this, "getSeed", 517158183);
					}
					
					case 299157043:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return new haxe.lang.Closure(this, "setSeed", 299157043);
					}
					
					default:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
			}
		}
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				switch (hash) {
					case 138734197:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return ((double) (this.heroId) );
					}
					
					default:
					{
						#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
			}
		}
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				// Adds this class's two field names first, then lets the base add its own.
				baseArr.push("heroId");
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				baseArr.push("storage");
				#line 145 "src/evtedor/modules/heroes/RareHeroModule.hx"
				base.__hx_getFields(baseArr);
			}
		}
	}
}
