/*
 * Builds three optional tables from a loosely typed object. For each of the fields league, perUrn
 * and urns, an array of objects becomes an array of string-to-int dictionaries, one dictionary per
 * element. The three blocks repeat the same loop and run independently, so any subset of the
 * fields may be present. There is no Dispatch method and there are no change events, so picking up
 * changed data means building a new instance.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using Reflect = haxe.root.Reflect;

namespace lanvetor.evtedor.defData {
	public class ChestDef_rewardLogic {
		public ChestDef_rewardLogic( Object value ) {
			// A missing field leaves the matching array null rather than empty, while an empty
			// source array gives a zero-length array.
			if ( Reflect.hasField( value, "league" ) ) {
				var leagueArray = ( haxe.root.Array ) Runtime.getField( value, "league", 376426415, true );
				var leagueLength = leagueArray.length;
				var _league = new Dictionary<string, int>[ leagueLength ];
				// Fills from the last index down. With a length of 3, the test sees 3, 2 and 1 and
				// writes indices 2, 1 and 0, so the order matches the source array.
				while ( leagueLength-- > 0 ) {
					var leagueEntry = leagueArray.__get( leagueLength );
					var dict = new Dictionary<string, int>();
					var leagueEntryFields = Reflect.fields( leagueEntry );
					for ( var k = 0; k < leagueEntryFields.length; ) {
						var f = Runtime.toString( leagueEntryFields.__get( k++ ) );
						// Every field of the element becomes a key, and its value is converted
						// with Runtime.toInt.
						dict[ f ] = Runtime.toInt( Reflect.field( leagueEntry, f ) );
					}
					_league[ leagueLength ] = dict;
				}
				this._league = _league;
			}
			if ( Reflect.hasField( value, "perUrn" ) ) {
				var perUrnArray = ( haxe.root.Array ) Runtime.getField( value, "perUrn", 990656148, true );
				var perUrnLength = perUrnArray.length;
				var _perUrn = new Dictionary<string, int>[ perUrnLength ];
				while ( perUrnLength-- > 0 ) {
					var perUrnEntry = perUrnArray.__get( perUrnLength );
					var dict = new Dictionary<string, int>();
					var perUrnEntryFields = Reflect.fields( perUrnEntry );
					for ( var k = 0; k < perUrnEntryFields.length; ) {
						var f = Runtime.toString( perUrnEntryFields.__get( k++ ) );
						dict[ f ] = Runtime.toInt( Reflect.field( perUrnEntry, f ) );
					}
					_perUrn[ perUrnLength ] = dict;
				}
				this._perUrn = _perUrn;
			}
			if ( Reflect.hasField( value, "urns" ) ) {
				var urnsArray = ( haxe.root.Array ) Runtime.getField( value, "urns", 1303173090, true );
				var urnsLength = urnsArray.length;
				var _urns = new Dictionary<string, int>[ urnsLength ];
				while ( urnsLength-- > 0 ) {
					var urnsEntry = urnsArray.__get( urnsLength );
					var dict = new Dictionary<string, int>();
					var urnsEntryFields = Reflect.fields( urnsEntry );
					for ( var k = 0; k < urnsEntryFields.length; ) {
						var f = Runtime.toString( urnsEntryFields.__get( k++ ) );
						dict[ f ] = Runtime.toInt( Reflect.field( urnsEntry, f ) );
					}
					_urns[ urnsLength ] = dict;
				}
				this._urns = _urns;
			}
		}
		
		protected Dictionary<string, int>[] _league;
		public Dictionary<string, int>[] league {
			get { return this._get_league(); }
		}
		
		protected Dictionary<string, int>[] _get_league() { return this._league; }
		
		protected Dictionary<string, int>[] _perUrn;
		public Dictionary<string, int>[] perUrn {
			get { return this._get_perUrn(); }
		}
		
		protected Dictionary<string, int>[] _get_perUrn() { return this._perUrn; }
		
		protected Dictionary<string, int>[] _urns;
		public Dictionary<string, int>[] urns {
			get { return this._get_urns(); }
		}
		
		protected Dictionary<string, int>[] _get_urns() { return this._urns; }
	}
}
