/*
 * Builds tournament rules from one settings object. excludeCooldown, maxExcludes and
 * minPlayerLevel become truncated ints; the two league position percentages and timeOffset stay
 * doubles; leagues becomes an ordered array of TournamentLeagueDef, one per input entry. Each
 * league entry is handed to TournamentLeagueDef, which in turn builds its rewards. Every property
 * here is read without a presence check.
 */
namespace lanvetor.evtedor.defData {
	public class TournamentDef {
		public TournamentDef( object value ) {
			// The int cast truncates toward zero, so an excludeCooldown of 59.9 is stored as 59.
			this._excludeCooldown = (int)haxe.lang.Runtime.getField_f(value, "excludeCooldown", 1309159589, true);
			// Both percentages stay doubles; this code does not fix whether their scale is 0–1 or
			// 0–100.
			this._leaguePromoteMaxPositionPercent = haxe.lang.Runtime.getField_f(value, "leaguePromoteMaxPositionPercent", 1589326665, true);
			this._leagueRelegateMinPositionPercent = haxe.lang.Runtime.getField_f(value, "leagueRelegateMinPositionPercent", 202123536, true);
			{
				// A leagues value that is not a haxe.root.Array makes this cast throw
				// InvalidCastException.
				haxe.root.Array @__temp_unsafeCast9 = ((haxe.root.Array) (haxe.lang.Runtime.getField(value, "leagues", 191228388, true)) );
				int _g = @__temp_unsafeCast9.length;
				lanvetor.evtedor.defData.TournamentLeagueDef[] @__temp_unsafeCast10 = ((lanvetor.evtedor.defData.TournamentLeagueDef[]) (new lanvetor.evtedor.defData.TournamentLeagueDef[_g]) );
				// Indices are filled from last to first, so leagues[0] is still built from the
				// first input entry; array index is the only league order kept.
				while (_g-- > 0) {
					@__temp_unsafeCast10[_g] = new lanvetor.evtedor.defData.TournamentLeagueDef(@__temp_unsafeCast9.__get(_g));
				}
				
				this._leagues = @__temp_unsafeCast10;
			}
			
			this._maxExcludes = (int)haxe.lang.Runtime.getField_f(value, "maxExcludes", 385501981, true);
			this._minPlayerLevel = (int)haxe.lang.Runtime.getField_f(value, "minPlayerLevel", 494233073, true);
			// Kept as a double, unlike the integer fields read before it.
			this._timeOffset = haxe.lang.Runtime.getField_f(value, "timeOffset", 2114510720, true);
		}
		
		
		public double timeOffset { get {
			return this._get_timeOffset();
		} }
		
		
		public int minPlayerLevel { get {
			return this._get_minPlayerLevel();
		} }
		
		
		public int maxExcludes { get {
			return this._get_maxExcludes();
		} }
		
		
		/// <summary>
		/// Returns the stored array itself, so changes made to its elements are seen by every
		/// reader.
		/// </summary>
		public lanvetor.evtedor.defData.TournamentLeagueDef[] leagues { get {
			return this._get_leagues();
		} }
		
		
		public double leagueRelegateMinPositionPercent { get {
			return this._get_leagueRelegateMinPositionPercent();
		} }
		
		
		public double leaguePromoteMaxPositionPercent { get {
			return this._get_leaguePromoteMaxPositionPercent();
		} }
		
		
		public int excludeCooldown { get {
			return this._get_excludeCooldown();
		} }
		
		
		protected int _get_excludeCooldown( ) {
			return this._excludeCooldown;
		}
		
		
		protected double _get_leaguePromoteMaxPositionPercent( ) {
			return this._leaguePromoteMaxPositionPercent;
		}
		
		
		protected double _get_leagueRelegateMinPositionPercent( ) {
			return this._leagueRelegateMinPositionPercent;
		}
		
		
		protected lanvetor.evtedor.defData.TournamentLeagueDef[] _get_leagues( ) {
			return this._leagues;
		}
		
		
		protected int _get_maxExcludes( ) {
			return this._maxExcludes;
		}
		
		
		protected int _get_minPlayerLevel( ) {
			return this._minPlayerLevel;
		}
		
		
		protected double _get_timeOffset( ) {
			return this._timeOffset;
		}
		
		
		protected int _excludeCooldown;
		
		protected double _leaguePromoteMaxPositionPercent;
		
		protected double _leagueRelegateMinPositionPercent;
		
		protected lanvetor.evtedor.defData.TournamentLeagueDef[] _leagues;
		
		protected int _maxExcludes;
		
		protected int _minPlayerLevel;
		
		protected double _timeOffset;
		
	}
}
