/*
 * Tracks crowding over a battle area on a row-major grid of 4-by-4 world-unit cells and picks free
 * spots near a target. The constructor sizes the grid from a contour's bounds.
 * occupyRect/releaseRect add or remove 16 per covered cell, and occupyPoint/releasePoint add or
 * remove 4 at a cell, widened to a weighted 3x3 stamp when size exceeds 1, so each release must
 * mirror an earlier occupy with the same arguments to bring cells back to zero. findSpaceAt scores
 * cells of a ring or disk pattern, built once per range by getPattern and initPattern and cached,
 * against that grid. The remaining overrides expose fields and methods to the Haxe runtime by name
 * hash.
 */
namespace evtedor.battle {
	public class OccupancyMap : global::haxe.lang.HxObject {
		static OccupancyMap() {
			// The pattern cache starts empty and is filled lazily by getPattern, one entry per
			// distinct range value.
			global::evtedor.battle.OccupancyMap.occPatterns = new global::haxe.ds.IntMap<global::evtedor.battle.PatternCell[]>();
		}
		
		
		public OccupancyMap(global::haxe.lang.EmptyObject empty) {
		}
		
		
		public OccupancyMap(global::evtedor.battle.ContourDef defContour) {
			global::evtedor.battle.OccupancyMap.__hx_ctor_evtedor_battle_OccupancyMap(this, defContour);
		}
		
		
		/// <summary>
		/// The origin is snapped down to a multiple of 4 and the size rounded to cover the span.
		/// Example: min 10..max 50 gives base 8 and size (42/4)+1 = 11 cells.
		/// </summary>
		protected static void __hx_ctor_evtedor_battle_OccupancyMap(global::evtedor.battle.OccupancyMap __hx_this, global::evtedor.battle.ContourDef defContour) {
			__hx_this.baseX = ((int) (global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt(defContour.min.x) / 4)) * 4) );
			__hx_this.baseY = ((int) (global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt(defContour.min.y) / 4)) * 4) );
			__hx_this.sizeX = ((int) (global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt(defContour.max.x) - global::haxe.lang.Runtime.toInt(__hx_this.baseX))) / 4)) + 1) );
			__hx_this.sizeY = ((int) (global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt(defContour.max.y) - global::haxe.lang.Runtime.toInt(__hx_this.baseY))) / 4)) + 1) );
			__hx_this.cells = new int[(( global::haxe.lang.Runtime.toInt(__hx_this.sizeY) ) * ( global::haxe.lang.Runtime.toInt(__hx_this.sizeX) ))];
			int _g = 0;
			int _g1 = ((int) ((( global::haxe.lang.Runtime.toInt(__hx_this.sizeY) ) * ( global::haxe.lang.Runtime.toInt(__hx_this.sizeX) ))) );
			while (( _g < _g1 )) {
				__hx_this.cells[_g++] = ((int) (0) );
			}
			
		}
		
		
		/// <summary>
		/// Returns the cached pattern for a signed range, building it on first request. A positive
		/// range gives a ring from max(0, range-8) out to range, whose penalty grows with distance
		/// from the outer edge; zero or a negative range gives a full disk of radius -range, whose
		/// penalty grows with distance from the centre. Example: range 12 keeps cells offset 4 to
		/// 12 units from the centre cell; range -8 keeps offsets 0 to 8.
		/// </summary>
		public static global::evtedor.battle.PatternCell[] getPattern(int range) {
			global::evtedor.battle.PatternCell[] p = global::evtedor.battle.OccupancyMap.occPatterns.get(range);
			if (( p == default(global::evtedor.battle.PatternCell[]) )) {
				if (( range > 0 )) {
					// The inner radius is clamped at 0, so a small range such as 5 yields a full
					// disk rather than a ring.
					global::evtedor.battle.PatternCell[] v = global::evtedor.battle.OccupancyMap.initPattern(range, ((int) (global::System.Math.Max(0.0, ((double) (( global::haxe.lang.Runtime.toInt(range) - 8 )) ))) ));
					global::evtedor.battle.OccupancyMap.occPatterns.set(range, v);
					p = v;
				}
				else {
					global::evtedor.battle.PatternCell[] v1 = global::evtedor.battle.OccupancyMap.initPattern(0, -range);
					global::evtedor.battle.OccupancyMap.occPatterns.set(range, v1);
					p = v1;
				}
				
			}
			
			return p;
		}
		
		
		/// <summary>
		/// Collects the cells of a (2*side+1)-square around the origin whose squared offset lies
		/// between the two radii squared, both bounds inclusive, after ordering the radii so the
		/// larger is the outer one. Trace for initPattern(12, 4): side is 3; cell (1,0) has offset
		/// 4, so md2 16 is kept with proxPM |12-4|*24 = 192; (3,0) has md2 144 and proxPM 0; (0,0)
		/// is dropped because 0 &lt; 16; (3,1) is dropped because 160 &gt; 144.
		/// </summary>
		public static global::evtedor.battle.PatternCell[] initPattern(int rangeNear, int rangeFar) {
			int rangeNear1 = rangeNear;
			int rangeFar1 = rangeFar;
			if (( rangeFar1 > rangeNear1 )) {
				rangeFar1 = rangeNear;
				rangeNear1 = rangeFar;
			}
			
			int rn2 = ((int) (rangeNear1 * rangeNear1) );
			int rf2 = ((int) (rangeFar1 * rangeFar1) );
			// The square's half-width in cells is the outer radius divided by 4 and truncated,
			// e.g. radius 10 gives 2 cells, so offsets reach at most 8 units.
			int side = ((int) (global::haxe.lang.Runtime.toInt(rangeNear1) / 4) );
			global::haxe.root.Array<object> p = new global::haxe.root.Array<object>(new object[]{});
			{
				int _g1 = ((int) (-side) );
				int _g = ((int) (( ((int) (side) ) + 1 )) );
				while (( _g1 < _g )) {
					int dy = _g1++;
					int oy = ((int) (( ((int) (dy) ) * 4 )) );
					{
						int _g11 = ((int) (-side) );
						int _g2 = ((int) (( ((int) (side) ) + 1 )) );
						while (( _g11 < _g2 )) {
							int dx = _g11++;
							int ox = ((int) (( ((int) (dx) ) * 4 )) );
							int md2 = ((int) ((( ((int) (ox) ) * ((int) (ox) )) + ( ((int) (oy) ) * ((int) (oy) )) )) );
							if (( ( md2 > ((int) (rn2) ) ) || ( md2 < ((int) (rf2) ) ) )) {
								continue;
							}
							
							// Adding 2 places the stored world offset at the cell's centre, since
							// cells are 4 units wide. proxPM uses the unswapped rangeNear
							// argument: getPattern's disk call passes 0, making the penalty 24 per
							// unit of distance from the centre, while its ring call passes the
							// outer radius, making the penalty 24 per unit short of the rim. The
							// square root is truncated before subtracting.
							p.push(new global::evtedor.battle.PatternCell(((int) (( ((int) (ox) ) + 2 )) ), ((int) (( ((int) (oy) ) + 2 )) ), dx, dy, ((int) ((global::System.Math.Abs(((double) (rangeNear - ((int) (global::System.Math.Sqrt(((double) (md2)))))))) * 24.0)))));
						}
						
					}
					
				}
				
			}
			
			// The pushed cells are copied into a typed array, which findSpaceAt walks on every
			// query.
			global::evtedor.battle.PatternCell[] result = new global::evtedor.battle.PatternCell[p.length];
			{
				int _g3 = 0;
				int _g4 = p.length;
				while (( _g3 < _g4 )) {
					int i = _g3++;
					result[i] = ((global::evtedor.battle.PatternCell) (p[i]) );
				}
				
			}
			
			return result;
		}
		
		
		/// <summary>
		/// Adds val to one cell addressed in cell coordinates, not world units. Coordinates outside
		/// the grid are ignored without error, which lets the stamps from modifyPoint and
		/// modifyRect overhang the map edge.
		/// </summary>
		public virtual void modify(int cellX, int cellY, int val) {
			if (( ( ( ( ( cellX >= 0 ) && ( cellX < this.sizeX ) ) && ( cellY >= 0 ) ) && ( cellY < this.sizeY ) ) )) {
				int i = ((int) ((( ( global::haxe.lang.Runtime.toInt(this.sizeX) * global::haxe.lang.Runtime.toInt(cellY) ) + global::haxe.lang.Runtime.toInt(cellX) ))) );
				int[] expr_72 = this.cells;
				int expr_79 = ((int) (i) );
				expr_72[expr_79] = ((int) ((expr_72[expr_79] + val)) );
			}
			
		}
		
		
		/// <summary>
		/// Converts a world-space rectangle into the cells it overlaps and adds val to each. Each
		/// edge is first pulled 1 unit inward, so an edge lying on a cell boundary does not spill
		/// into the next cell: with baseX 0, minX 8 and maxX 16, the columns run from 9/4 = 2 to
		/// 15/4 = 3, covering exactly 8 to 16.
		/// </summary>
		public virtual void modifyRect(int minX, int minY, int maxX, int maxY, int val) {
			int cornerMinX = ((int) (global::haxe.lang.Runtime.toInt((( ( global::haxe.lang.Runtime.toInt(minX) + 1 ) - global::haxe.lang.Runtime.toInt(this.baseX) ))) / 4) );
			int cornerMaxX = ((int) (global::haxe.lang.Runtime.toInt((( ( global::haxe.lang.Runtime.toInt(maxX) - 1 ) - global::haxe.lang.Runtime.toInt(this.baseX) ))) / 4) );
			int cornerMinY = ((int) (global::haxe.lang.Runtime.toInt((( ( global::haxe.lang.Runtime.toInt(minY) + 1 ) - global::haxe.lang.Runtime.toInt(this.baseY) ))) / 4) );
			// The +1 turns the Y bound into an exclusive limit, while the X loop adds its +1
			// below, so both ranges include the cell holding the max corner.
			int cornerMaxY = ((int) (( global::haxe.lang.Runtime.toInt((global::haxe.lang.Runtime.toInt((( ( global::haxe.lang.Runtime.toInt(maxY) - 1 ) - global::haxe.lang.Runtime.toInt(this.baseY) ))) / 4)) + 1 )) );
			{
				int _g1 = cornerMinY;
				int _g = cornerMaxY;
				while (( _g1 < _g )) {
					int cy = _g1++;
					{
						int _g3 = cornerMinX;
						int _g2 = ((int) (( ((int) (cornerMaxX) ) + 1 )) );
						while (( _g3 < _g2 )) {
							int cx = _g3++;
							this.modify(cx, cy, val);
						}
						
					}
					
				}
				
			}
			
		}
		
		
		public virtual void occupyRect(int minX, int minY, int maxX, int maxY) {
			// The weight 16 equals the limit findSpaceAt tolerates, so a cell under one rectangle
			// stays selectable but heavily penalized.
			this.modifyRect(minX, minY, maxX, maxY, ((int) (16) ));
		}
		
		
		public virtual void releaseRect(int minX, int minY, int maxX, int maxY) {
			this.modifyRect(minX, minY, maxX, maxY, ((int) (-16) ));
		}
		
		
		/// <summary>
		/// Converts a world position to its cell and adds val there. For size above 1 it also adds
		/// a signed unit of sign(val)*(size-1), twice to each of the four edge neighbours and once
		/// to each of the four diagonals. Example: occupyPoint with size 3 adds 4 to the centre, 4
		/// to each edge neighbour and 2 to each diagonal. val must be non-zero when size exceeds 1,
		/// because the sign is computed as val/|val|.
		/// </summary>
		public virtual void modifyPoint(int posX, int posY, int size, int val) {
			posX = ((int) (global::haxe.lang.Runtime.toInt((( global::haxe.lang.Runtime.toInt(posX) - global::haxe.lang.Runtime.toInt(this.baseX) ))) / 4) );
			posY = ((int) (global::haxe.lang.Runtime.toInt((( global::haxe.lang.Runtime.toInt(posY) - global::haxe.lang.Runtime.toInt(this.baseY) ))) / 4) );
			this.modify(posX, posY, val);
			if (( size > 1 )) {
				int unit = ((int) (( ((int) (global::haxe.lang.Runtime.toInt(val) / global::System.Math.Abs(((int) (val) ))) ) * ( global::haxe.lang.Runtime.toInt(size) - 1 )) ));
				this.modify(((int) ((global::haxe.lang.Runtime.toInt(posX) - 1)) ), ((int) ((global::haxe.lang.Runtime.toInt(posY) + 1)) ), ((int) (unit) ));
				this.modify(posX, ((int) ((global::haxe.lang.Runtime.toInt(posY) + 1)) ), ((int) ((global::haxe.lang.Runtime.toInt(unit) * 2)) ));
				this.modify(((int) ((global::haxe.lang.Runtime.toInt(posX) + 1)) ), ((int) ((global::haxe.lang.Runtime.toInt(posY) + 1)) ), ((int) (unit) ));
				this.modify(((int) ((global::haxe.lang.Runtime.toInt(posX) - 1)) ), posY, ((int) ((global::haxe.lang.Runtime.toInt(unit) * 2)) ));
				this.modify(((int) ((global::haxe.lang.Runtime.toInt(posX) + 1)) ), posY, ((int) ((global::haxe.lang.Runtime.toInt(unit) * 2)) ));
				this.modify(((int) ((global::haxe.lang.Runtime.toInt(posX) - 1)) ), ((int) ((global::haxe.lang.Runtime.toInt(posY) - 1)) ), ((int) (unit) ));
				this.modify(posX, ((int) ((global::haxe.lang.Runtime.toInt(posY) - 1)) ), ((int) ((global::haxe.lang.Runtime.toInt(unit) * 2)) ));
				this.modify(((int) ((global::haxe.lang.Runtime.toInt(posX) + 1)) ), ((int) ((global::haxe.lang.Runtime.toInt(posY) - 1)) ), ((int) (unit) ));
			}
			
		}
		
		
		public virtual void occupyPoint(int posX, int posY, int size) {
			this.modifyPoint(posX, posY, size, ((int) (4) ));
		}
		
		
		public virtual void releasePoint(int posX, int posY, int size) {
			this.modifyPoint(posX, posY, size, ((int) (-4) ));
		}
		
		
		/// <summary>
		/// Reports whether the cell holding a world position has a total of exactly zero. The
		/// position must lie inside the grid, because this index is not range-checked the way
		/// modify's is.
		/// </summary>
		public virtual bool checkCell(int posX, int posY) {
			posX = ((int) (global::haxe.lang.Runtime.toInt((( global::haxe.lang.Runtime.toInt(posX) - global::haxe.lang.Runtime.toInt(this.baseX) ))) / 4) );
			posY = ((int) (global::haxe.lang.Runtime.toInt((( global::haxe.lang.Runtime.toInt(posY) - global::haxe.lang.Runtime.toInt(this.baseY) ))) / 4) );
			return ( this.cells[(( ( global::haxe.lang.Runtime.toInt(this.sizeX) * global::haxe.lang.Runtime.toInt(posY) ) + global::haxe.lang.Runtime.toInt(posX) ))] == 0 );
		}
		
		
		/// <summary>
		/// Picks the lowest-cost cell of the range's pattern, centred on the target's cell, and
		/// returns that cell's centre in world units. The cost is the truncated distance from
		/// (posX, posY) to the cell centre times 12, plus occupancy times 100, plus the pattern's
		/// proxPM, so crowding outweighs several units of travel. It returns (0,0) when no cell
		/// qualifies. With a negative range, when the centre cell wins, it returns the exact target
		/// point instead of the cell centre.
		/// </summary>
		public virtual global::evtedor.battle.Vec2 findSpaceAt(int posX, int posY, int range, int targetX, int targetY) {
			global::evtedor.battle.PatternCell[] pattern = global::evtedor.battle.OccupancyMap.getPattern(range);
			int cornerX = ((int) (global::haxe.lang.Runtime.toInt((( global::haxe.lang.Runtime.toInt(targetX) - global::haxe.lang.Runtime.toInt(this.baseX) ))) / 4) );
			int cornerY = ((int) (global::haxe.lang.Runtime.toInt((( global::haxe.lang.Runtime.toInt(targetY) - global::haxe.lang.Runtime.toInt(this.baseY) ))) / 4) );
			// This is the vector from the target cell's corner to pos in world units; subtracting
			// a pattern cell's offs later yields pos minus that cell's centre.
			int toContourX = ((int) (( ( posX - ( cornerX * 4 ) ) - this.baseX )) );
			int toContourY = ((int) (( ( posY - ( cornerY * 4 ) ) - this.baseY )) );
			int dX = ((int) (( posX - targetX )) );
			int dY = ((int) (( posY - targetY )) );
			int bestCost = ((int) (1000000) );
			global::evtedor.battle.PatternCell bestCell = default(global::evtedor.battle.PatternCell);
			{
				int _g = 0;
				int _g1 = pattern.Length;
				while (( _g < _g1 )) {
					global::evtedor.battle.PatternCell cell = pattern[_g++];
					int x = ((int) (( cornerX + cell.posX )) );
					int y = ((int) (( cornerY + cell.posY )) );
					if (( ( ( ( y < 0 ) || ( y >= global::haxe.lang.Runtime.toInt(this.sizeY) ) ) || ( x < 0 ) ) || ( x >= global::haxe.lang.Runtime.toInt(this.sizeX) ) )) {
						continue;
					}
					
					// For rings, a negative dot product between (pos - target) and the cell's
					// offset means the cell lies on the far side of the target, so only the half
					// facing pos is searched. Example: with pos due east, dX > 0 and dY = 0, so
					// cells with posX < 0 are dropped and posX = 0 is kept.
					if (( ( range > 0 ) && ( ( dX * cell.posX ) < ( -dY * cell.posY ) ) )) {
						continue;
					}
					
					int cellCost = ((int) (this.cells[(( ( global::haxe.lang.Runtime.toInt(y) * global::haxe.lang.Runtime.toInt(this.sizeX) ) + global::haxe.lang.Runtime.toInt(x) ))]) );
					// A cell is excluded only once its total exceeds 16: a rectangle alone (16) is
					// still a candidate at a 1600 penalty, but a rectangle plus one point (20) is
					// not.
					if (( cellCost > 16 )) {
						continue;
					}
					
					int toCellX = ((int) (( toContourX - cell.offsX )) );
					int toCellY = ((int) (( toContourY - cell.offsY )) );
					int cost = ((int) (( ((int) (global::System.Math.Sqrt(((double) (( toCellX * toCellX ) + ( toCellY * toCellY ))) ))) * 12 ) + ( cellCost * 100 ) + cell.proxPM) );
					// The strict comparison means that on a tie the earlier pattern cell wins, in
					// row order from the top (dy = -side) down.
					if (( cost < ((int) (bestCost) ) )) {
						bestCost = ((int) (cost) );
						bestCell = cell;
					}
					
				}
				
			}
			
			if (( bestCell == default(global::evtedor.battle.PatternCell) )) {
				return new global::evtedor.battle.Vec2(((int) (0) ), ((int) (0) ));
			}
			else {
				// In a disk pattern, proxPM is 0 only for the centre cell, since neighbours sit at
				// least 4 units away (penalty 96 or more).
				if (( ( ( range < 0 ) && ( bestCell.proxPM == 0 ) ) )) {
					return new global::evtedor.battle.Vec2(targetX, targetY);
				}
				
				return new global::evtedor.battle.Vec2(((int) (( ( this.baseX + ( cornerX * 4 ) ) + bestCell.offsX )) ), ((int) (( ( this.baseY + ( cornerY * 4 ) ) + bestCell.offsY )) ));
			}
			
		}
		
		
		/// <summary>
		/// Numeric setter for the four int fields, chosen by field-name hash; values are truncated
		/// to int, and unknown hashes fall through to the base class.
		/// </summary>
		public override double __hx_setField_f(string @field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 2094598264:
				{
					this.sizeY = ((int) (value) );
					return value;
				}
				
				
				case 2094598263:
				{
					this.sizeX = ((int) (value) );
					return value;
				}
				
				
				case 767174440:
				{
					this.baseY = ((int) (value) );
					return value;
				}
				
				
				case 767174439:
				{
					this.baseX = ((int) (value) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Boxed setter: it handles the same ints plus the cells array, converting values with
		/// toInt.
		/// </summary>
		public override object __hx_setField(string @field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 1136675985:
				{
					this.cells = ((int[]) (value) );
					return value;
				}
				
				
				case 2094598264:
				{
					this.sizeY = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 2094598263:
				{
					this.sizeX = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 767174440:
				{
					this.baseY = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				case 767174439:
				{
					this.baseX = ((int) (global::haxe.lang.Runtime.toInt(value)) );
					return value;
				}
				
				
				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Methods are returned as closures bound to this instance, and fields by value; other
		/// hashes go to the base class.
		/// </summary>
		public override object __hx_getField(string @field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 295879712:
				{
					return new global::haxe.lang.Closure(this, "findSpaceAt", 295879712);
				}
				
				
				case 362605194:
				{
					return new global::haxe.lang.Closure(this, "checkCell", 362605194);
				}
				
				
				case 229788937:
				{
					return new global::haxe.lang.Closure(this, "releasePoint", 229788937);
				}
				
				
				case 1626759553:
				{
					return new global::haxe.lang.Closure(this, "occupyPoint", 1626759553);
				}
				
				
				case 1735693686:
				{
					return new global::haxe.lang.Closure(this, "modifyPoint", 1735693686);
				}
				
				
				case 1775365771:
				{
					return new global::haxe.lang.Closure(this, "releaseRect", 1775365771);
				}
				
				
				case 1030492435:
				{
					return new global::haxe.lang.Closure(this, "occupyRect", 1030492435);
				}
				
				
				case 1724338878:
				{
					return new global::haxe.lang.Closure(this, "modifyRect", 1724338878);
				}
				
				
				case 1086985338:
				{
					return new global::haxe.lang.Closure(this, "modify", 1086985338);
				}
				
				
				case 1136675985:
				{
					return this.cells;
				}
				
				
				case 2094598264:
				{
					return this.sizeY;
				}
				
				
				case 2094598263:
				{
					return this.sizeX;
				}
				
				
				case 767174440:
				{
					return this.baseY;
				}
				
				
				case 767174439:
				{
					return this.baseX;
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		public override double __hx_getField_f(string @field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 2094598264:
				{
					return ((double) (this.sizeY) );
				}
				
				
				case 2094598263:
				{
					return ((double) (this.sizeX) );
				}
				
				
				case 767174440:
				{
					return ((double) (this.baseY) );
				}
				
				
				case 767174439:
				{
					return ((double) (this.baseX) );
				}
				
				
				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// Dynamic call entry: it converts each argument with toInt. The void methods break out and
		/// return null, while findSpaceAt and checkCell return their result.
		/// </summary>
		public override object __hx_invokeField(string @field, int hash, object[] dynargs) {
			switch (hash) {
				case 295879712:
				{
					return this.findSpaceAt(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]));
				}
				
				
				case 362605194:
				{
					return this.checkCell(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]));
				}
				
				
				case 229788937:
				{
					this.releasePoint(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				case 1626759553:
				{
					this.occupyPoint(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				case 1735693686:
				{
					this.modifyPoint(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					break;
				}
				
				
				case 1775365771:
				{
					this.releaseRect(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					break;
				}
				
				
				case 1030492435:
				{
					this.occupyRect(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]));
					break;
				}
				
				
				case 1724338878:
				{
					this.modifyRect(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]), global::haxe.lang.Runtime.toInt(dynargs[3]), global::haxe.lang.Runtime.toInt(dynargs[4]));
					break;
				}
				
				
				case 1086985338:
				{
					this.modify(global::haxe.lang.Runtime.toInt(dynargs[0]), global::haxe.lang.Runtime.toInt(dynargs[1]), global::haxe.lang.Runtime.toInt(dynargs[2]));
					break;
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
		/// <summary>
		/// Adds this class's field names, then the base class's, to the reflection list.
		/// </summary>
		public override void __hx_getFields(global::haxe.root.Array<object> baseArr) {
			baseArr.push("cells");
			baseArr.push("sizeY");
			baseArr.push("sizeX");
			baseArr.push("baseY");
			baseArr.push("baseX");
			base.__hx_getFields(baseArr);
		}
		
		
		/// <summary>
		/// Keyed by signed range, so range n and range -n cache different shapes (ring versus
		/// disk).
		/// </summary>
		public static global::haxe.ds.IntMap<global::evtedor.battle.PatternCell[]> occPatterns;
		
		/// <summary>
		/// World coordinate of the grid's first column: min.x divided by 4 in integer arithmetic,
		/// then multiplied by 4.
		/// </summary>
		public int baseX;
		
		public int baseY;
		
		/// <summary>
		/// Number of cells per row; together with sizeY it fixes the length of cells.
		/// </summary>
		public int sizeX;
		
		public int sizeY;
		
		/// <summary>
		/// Row-major totals, indexed sizeX*y + x, where 0 means free and each occupy call raises
		/// the total by its weight.
		/// </summary>
		public int[] cells;
		
	}
}
