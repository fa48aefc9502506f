/*
 * Holds one precomputed candidate cell of an OccupancyMap search pattern: its offset from the
 * pattern centre in cells, the world-unit offset from the centre cell's corner to its own centre,
 * and a proximity penalty that findSpaceAt adds to its cost. The remaining overrides let the Haxe
 * runtime read and write these five int fields by name hash.
 */
namespace evtedor.battle {
	public class PatternCell : global::haxe.lang.HxObject {
		
		public PatternCell(global::haxe.lang.EmptyObject empty) {
		}
		
		
		/// <summary>
		/// The arguments run offsX, offsY, posX, posY, proxPM, which differs from the order the
		/// fields are declared in; swapping the pairs would mix world units with cell counts
		/// without any error.
		/// </summary>
		public PatternCell(int offsX, int offsY, int posX, int posY, int proxPM) {
			global::evtedor.battle.PatternCell.__hx_ctor_evtedor_battle_PatternCell(this, offsX, offsY, posX, posY, proxPM);
		}
		
		
		protected static void __hx_ctor_evtedor_battle_PatternCell(global::evtedor.battle.PatternCell __hx_this, int offsX, int offsY, int posX, int posY, int proxPM) {
			__hx_this.posX = posX;
			__hx_this.posY = posY;
			__hx_this.offsX = offsX;
			__hx_this.offsY = offsY;
			__hx_this.proxPM = proxPM;
		}
		
		
		/// <summary>
		/// Numeric writes truncate the value to int before storing it; unmatched hashes go to the
		/// base class.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 895520360:
				{
					this.proxPM = ((int) (value) );
					return value;
				}
				
				
				case 758378933:
				{
					this.offsY = ((int) (value) );
					return value;
				}
				
				
				case 758378932:
				{
					this.offsX = ((int) (value) );
					return value;
				}
				
				
				case 1247577157:
				{
					this.posY = ((int) (value) );
					return value;
				}
				
				
				case 1247577156:
				{
					this.posX = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Boxed writes convert with toInt; the same five fields are handled.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 895520360:
				{
					this.proxPM = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 758378933:
				{
					this.offsY = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 758378932:
				{
					this.offsX = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1247577157:
				{
					this.posY = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 1247577156:
				{
					this.posX = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Reads return the boxed int field, or defer to the base class for other hashes.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 895520360:
				{
					return this.proxPM;
				}
				
				
				case 758378933:
				{
					return this.offsY;
				}
				
				
				case 758378932:
				{
					return this.offsX;
				}
				
				
				case 1247577157:
				{
					return this.posY;
				}
				
				
				case 1247577156:
				{
					return this.posX;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 895520360:
				{
					return ((double) (this.proxPM) );
				}
				
				
				case 758378933:
				{
					return ((double) (this.offsY) );
				}
				
				
				case 758378932:
				{
					return ((double) (this.offsX) );
				}
				
				
				case 1247577157:
				{
					return ((double) (this.posY) );
				}
				
				
				case 1247577156:
				{
					return ((double) (this.posX) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Field names are listed in reverse declaration order, followed by the base class's.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("proxPM");
			baseArr.push("offsY");
			baseArr.push("offsX");
			baseArr.push("posY");
			baseArr.push("posX");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Column offset from the pattern's centre cell, between -side and side.
		/// </summary>
		public int posX;
		
		public int posY;
		
		/// <summary>
		/// World offset, posX*4 + 2, from the centre cell's corner to this cell's centre.
		/// </summary>
		public int offsX;
		
		public int offsY;
		
		/// <summary>
		/// Penalty of 24 per whole unit of distance from the pattern's preferred radius; 0 at that
		/// radius.
		/// </summary>
		public int proxPM;
		
	}
}
