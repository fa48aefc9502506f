/*
 * Reads two jagged integer tables, win and loss, from a raw object. Each outer entry is itself a
 * list, converted element by element with toInt.
 */
namespace lanvetor.evtedor.defData {
	using System;
	public class ClanWarDef_freeSpeedUpsPerWar {
		public ClanWarDef_freeSpeedUpsPerWar(object value) {
			unchecked {
				{
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "loss", 1203218915, true)) );
					var len = value1.length;
					var res = new int[len][];
					// The outer and inner loops both fill from the last index down, which keeps
					// source order: raw [[1,2],[3]] becomes rows {1,2} and {3}.
					while (--len > -1) {
						var val = value1.__get(len);
						// This empty array is always replaced by res1 below, so every row ends up
						// with its own array. An empty inner list gives a zero-length row.
						var ar = new int[]{};
						{
							var value2 = ( (haxe.root.Array)(val) );
							var len1 = value2.length;
							var res1 = new int[len1];
							while (--len1 > -1) {
								var item = value2.__get(len1);
								var val2 =                           ( haxe.lang.Runtime.toInt(item) );
								res1[len1] = val2;
							}
							ar = res1;
						}
						
						var val1 = ar;
						res[len] = val1;
					}
					this._loss = res;
				}
				
				{
					// Built exactly like loss, from the win key.
					var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "win", 5941276, true)) );
					var len = value1.length;
					var res = new int[len][];
					while (--len > -1) {
						var val = value1.__get(len);
						var ar = new int[]{};
						{
							var value2 = ( (haxe.root.Array)(val) );
							var len1 = value2.length;
							var res1 = new int[len1];
							while (--len1 > -1) {
								var item = value2.__get(len1);
								var val2 =                           ( haxe.lang.Runtime.toInt(item) );
								res1[len1] = val2;
							}
							ar = res1;
						}
						
						var val1 = ar;
						res[len] = val1;
					}
					this._win = res;
				}
				
			}
			
		}
		
		
		protected int[][] _loss;
		
		protected int[][] _win;

		/// <summary>
		/// Returns the stored table itself, and the rows are not copied.
		/// </summary>
		public int[][] win {
			get {
				return this._get_win();
			}
			
		}
		
		
		public int[][] loss {
			get {
				return this._get_loss();
			}
			
		}
		
		
		protected int[][] _get_loss() {
			return this._loss;
		}
		
		
		protected int[][] _get_win() {
			return this._win;
		}
		
	}
}
