/*
 * Adds a time window, duration and startTime as doubles, to a reward category that also carries
 * the base reward and weight. Dispatch offers each path to the base first. The two time fields are
 * tried only when reward and weight do not match, and any other name is restored on the stack.
 */
using haxe.lang;
using System;
using System.Collections.Generic;
using System.Collections;

namespace lanvetor.evtedor.defData {
	public class ChestRewardCategoryLimited : ChestRewardCategoryBase, IDispatcher {
		public ChestRewardCategoryLimited( Object value ) : base( value ) {
			this._duration = Runtime.getField_f( value, "duration", 344854356, true );
			this._startTime = Runtime.getField_f( value, "startTime", 99632527, true );
		}
		
		protected double _duration;
		public double duration {
			get { return this._get_duration(); }
		}
		
		protected double _get_duration() { return this._duration; }
		
		protected double _startTime;
		public double startTime {
			get { return this._get_startTime(); }
		}
		
		protected double _get_startTime() { return this._startTime; }
		
		public event Action<double> startTimeChanged;
		public event Action<double> durationChanged;
		
		public override bool Dispatch( Stack<string> path, Object value ) {
			if ( base.Dispatch( path, value ) ) {
				return true;
			}
			// Reached only after the base returned false with the name pushed back, so this pop
			// sees the same name.
			var field = path.Pop();
			var leftover = path.Count > 0;
			switch ( field ) {
				case "duration": {
					if ( ! leftover ) {
						this._duration = Runtime.toDouble( value );
						if ( this.durationChanged != null ) {
							this.durationChanged( this._duration );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: duration" );
					}
				}
				case "startTime": {
					if ( ! leftover ) {
						this._startTime = Runtime.toDouble( value );
						if ( this.startTimeChanged != null ) {
							this.startTimeChanged( this._startTime );
						}
						break;
					} else {
						throw new Exception( "Invalid change dispatch: startTime" );
					}
				}
				default: {
					path.Push( field );
					return false;
				}
			}
			return true;
		}
	}
}
