/*
 * Keeps the seed of the core Random in data storage at self.randomSeed, instead of in a field.
 * getSeed reads the current stored value each time, and setSeed writes it back through storage.
 * The storage constructor sets storage, while the EmptyObject constructor leaves it null until it
 * is assigned, for example through __hx_setField.
 */
namespace evtedor.modules {
	public class RandomModule : global::evtedor.core.Random {
		
		public RandomModule(global::haxe.lang.EmptyObject empty) : base(global::haxe.lang.EmptyObject.EMPTY) {
		}
		
		
		public RandomModule(global::evtedor.core.DataStorage storage) {
			global::evtedor.modules.RandomModule.__hx_ctor_evtedor_modules_RandomModule(this, storage);
		}
		
		
		protected static void __hx_ctor_evtedor_modules_RandomModule(global::evtedor.modules.RandomModule __hx_this, global::evtedor.core.DataStorage storage) {
			__hx_this.storage = storage;
		}
		
		
		/// <summary>
		/// seed is null only when self is missing, and in that case this throws instead of
		/// returning a default seed.
		/// </summary>
		public override double getSeed() {
			object self = global::haxe.lang.Runtime.getField(this.storage.data, "self", 1280347020, true);
			object seed = ( (self != null) ? ((object) (global::haxe.lang.Runtime.getField_f(self, "randomSeed", 1009094932, true)) ) : null );
			if ((seed == null)) {
				throw global::haxe.lang.HaxeException.wrap("Value is null! (at src/evtedor/modules/RandomModule.hx:5: characters 40-75)");
			}
			
			return global::haxe.lang.Runtime.toDouble(seed);
		}
		
		
		/// <summary>
		/// Writes the seed through storage._set at the same path that getSeed reads.
		/// </summary>
		public override void setSeed(double seed) {
			this.storage._set(new global::haxe.root.Array(new object[]{"self", "randomSeed"}), ((object) (seed) ));
		}
		
		
		/// <summary>
		/// Only the storage field is handled here. Every other field goes to the base class.
		/// </summary>
		public override object __hx_setField(string field, int hash, object @value, bool handleProperties) {
			if ((hash == 1151917883)) {
				this.storage = ((global::evtedor.core.DataStorage) (@value) );
				return @value;
			}
			
			return base.__hx_setField(field, hash, @value, handleProperties);
		}
		
		
		/// <summary>
		/// Returns storage, or a bound Closure for setSeed or getSeed. Any other hash goes to the
		/// base class.
		/// </summary>
		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 1151917883:{
					return this.storage;
				}
				
				
				case 299157043:{
					return new global::haxe.lang.Closure(this, "setSeed", 299157043);
				}
				
				
				case 517158183:{
					return new global::haxe.lang.Closure(this, "getSeed", 517158183);
				}
				
				
				default:{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Lists storage ahead of the base class fields.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("storage");
			base.__hx_getFields(baseArr);
		}
		
		
		public global::evtedor.core.DataStorage storage;
		
	}
}
