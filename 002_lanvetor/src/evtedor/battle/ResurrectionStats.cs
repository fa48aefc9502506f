using System;
namespace evtedor.battle{
	public class ResurrectionStats : global::haxe.lang.HxObject {
		/// <summary>
		/// All three fields remain 0.
		/// </summary>
		public ResurrectionStats(global::haxe.lang.EmptyObject empty) {
		}
		public ResurrectionStats(int selfHealPercent, int otherHealPercent, int range) {
			unchecked {
				global::evtedor.battle.ResurrectionStats.__hx_ctor_evtedor_battle_ResurrectionStats(this, selfHealPercent, otherHealPercent, range);
			}
		}
		/// <summary>
		/// Protected static so a subclass constructor can reuse it; it stores the arguments without
		/// range checks.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_ResurrectionStats(global::evtedor.battle.ResurrectionStats __hx_this, int selfHealPercent, int otherHealPercent, int range) {
			unchecked {
				__hx_this.selfHealPercent = selfHealPercent;
				__hx_this.otherHealPercent = otherHealPercent;
				__hx_this.range = range;
			}
		}
		public int selfHealPercent;
		public int otherHealPercent;
		public int range;
		/// <summary>
		/// Setting range to 4.8 keeps 4 and returns 4.8.
		/// </summary>
		public override   double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1679795645:
					{
						this.range = ((int) (value) );
						return value;
					}
					
					
					case 861708685:
					{
						this.otherHealPercent = ((int) (value) );
						return value;
					}
					
					
					case 1270971985:
					{
						this.selfHealPercent = ((int) (value) );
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
		/// Applies Runtime.toInt to the boxed value and hands that same value straight back.
		/// </summary>
		public override   object __hx_setField(string field, int hash, object value, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1679795645:
					{
						this.range = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 861708685:
					{
						this.otherHealPercent = ((int) (global::haxe.lang.Runtime.toInt(value)) );
						return value;
					}
					
					
					case 1270971985:
					{
						this.selfHealPercent = ((int) (global::haxe.lang.Runtime.toInt(value)) );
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
		/// throwErrors and isCheck only reach the base, because each of the three known hashes
		/// returns directly.
		/// </summary>
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1679795645:
					{
						return this.range;
					}
					
					
					case 861708685:
					{
						return this.otherHealPercent;
					}
					
					
					case 1270971985:
					{
						return this.selfHealPercent;
					}
					
					
					default:
					{
						return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Each int widens to double exactly.
		/// </summary>
		public override   double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			unchecked {
				switch (hash) {
					case 1679795645:
					{
						return ((double) (this.range) );
					}
					
					
					case 861708685:
					{
						return ((double) (this.otherHealPercent) );
					}
					
					
					case 1270971985:
					{
						return ((double) (this.selfHealPercent) );
					}
					
					
					default:
					{
						return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
					}
					
				}
				
			}
		}
		
		
		/// <summary>
		/// Pushes three names before the base adds its own.
		/// </summary>
		public override   void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			unchecked {
				baseArr.push("range");
				baseArr.push("otherHealPercent");
				baseArr.push("selfHealPercent");
				{
					base.__hx_getFields(baseArr);
				}
				
			}
		}
		
		
	}
}
