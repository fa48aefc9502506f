/*
 * Reads clan matchmaking parameters from a raw object. They are integer limits, two percent ranges
 * paired as initial and retry values, and a list of rating multipliers. Values are stored as read:
 * the constructor does no range checks and does not relate the initial values to the retry ones.
 */
namespace lanvetor.evtedor.defData {
	using System;
	public class ClanMatchmakingDef {
		public ClanMatchmakingDef(object value) {
			// Integer parameters are cast from the double the reader returns, which truncates
			// toward zero.
			this._blacklistLength        =                     ( (int)(haxe.lang.Runtime.getField_f(value, "blacklistLength", 1657657955, true)) );
			this._initialMemberCountSpread               =                     ( (int)(haxe.lang.Runtime.getField_f(value, "initialMemberCountSpread", 224189252, true)) );
			// Kept as the raw double with no scaling, so callers apply the range in whatever unit
			// the data uses.
			this._initialRatingPercentRange                    =                          ( haxe.lang.Runtime.getField_f(value, "initialRatingPercentRange", 27565593, true) );
			this._maxTries  =                     ( (int)(haxe.lang.Runtime.getField_f(value, "maxTries", 1078129941, true)) );
			{
				// Multipliers are read by position. The reverse fill keeps source order, so
				// ratingHqLevelMultipliers[i] is the i-th number in the data, and an empty list
				// gives an empty array.
				var value1 = ( (haxe.root.Array)(haxe.lang.Runtime.getField(value, "ratingHqLevelMultipliers", 1517031252, true)) );
				var len = value1.length;
				var res = new double[len];
				while (--len > -1) {
					var val = value1.__get(len);
					var val1 =                           ( haxe.lang.Runtime.toDouble(val) );
					res[len] = val1;
				}
				this._ratingHqLevelMultipliers = res;
			}
			
			// These retry values are stored separately from the initial ones, and nothing here
			// compares the two.
			this._retryMemberCountSpread                  =                     ( (int)(haxe.lang.Runtime.getField_f(value, "retryMemberCountSpread", 2072826848, true)) );
			this._retryRatingPercentRange        =                          ( haxe.lang.Runtime.getField_f(value, "retryRatingPercentRange", 2104372733, true) );
		}
		
		
		protected int _blacklistLength;
		
		protected int _initialMemberCountSpread;
		
		protected double _initialRatingPercentRange;
		
		protected int _maxTries;
		
		protected double[] _ratingHqLevelMultipliers;
		
		protected int _retryMemberCountSpread;
		
		protected double _retryRatingPercentRange;

		public double retryRatingPercentRange {
			get {
				return this._get_retryRatingPercentRange();
			}
			
		}
		
		
		public int retryMemberCountSpread {
			get {
				return this._get_retryMemberCountSpread();
			}
			
		}
		
		
		/// <summary>
		/// Returns the stored array itself, so writing into it changes the multipliers for every
		/// reader.
		/// </summary>
		public double[] ratingHqLevelMultipliers {
			get {
				return this._get_ratingHqLevelMultipliers();
			}
			
		}
		
		
		public int maxTries {
			get {
				return this._get_maxTries();
			}
			
		}
		
		
		public double initialRatingPercentRange {
			get {
				return this._get_initialRatingPercentRange();
			}
			
		}
		
		
		public int initialMemberCountSpread {
			get {
				return this._get_initialMemberCountSpread();
			}
			
		}
		
		
		public int blacklistLength {
			get {
				return this._get_blacklistLength();
			}
			
		}
		
		
		protected int _get_blacklistLength() {
			return this._blacklistLength;
		}
		
		
		protected int _get_initialMemberCountSpread() {
			return this._initialMemberCountSpread;
		}
		
		
		protected double _get_initialRatingPercentRange() {
			return this._initialRatingPercentRange;
		}
		
		
		protected int _get_maxTries() {
			return this._maxTries;
		}
		
		
		protected double[] _get_ratingHqLevelMultipliers() {
			return this._ratingHqLevelMultipliers;
		}
		
		
		protected int _get_retryMemberCountSpread() {
			return this._retryMemberCountSpread;
		}
		
		
		protected double _get_retryRatingPercentRange() {
			return this._retryRatingPercentRange;
		}
		
	}
}
