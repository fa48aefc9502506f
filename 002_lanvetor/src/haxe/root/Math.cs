/*
 * Numeric helpers kept as static members, with one shared Random instance created for the whole
 * process.
 */
using System;

namespace haxe.root {
	public class Math {
		public static readonly System.Random rand = new System.Random();


		public static readonly double NaN = global::System.Double.NaN;


		public static readonly double NEGATIVE_INFINITY = global::System.Double.NegativeInfinity;


		public static readonly double POSITIVE_INFINITY = global::System.Double.PositiveInfinity;


		public static readonly double PI = 3.141592653589793;


		public static int floor(double v) { return (int) global::System.Math.Floor(v); }


		/// <summary>
		/// Truncates toward zero, then adjusts by the fraction, so halves round up: 2.5 gives 3,
		/// -2.5 gives -2, and -2.6 gives -3.
		/// </summary>
		public static int round(double v) {
			int x = ((int) (v) );
			double d = v - x;
			if (( ( d >= 1 ) || ( d <= -1 ) ))
			{
				return x;
			}
			
			if (( d >= 0.5 ))
			{
				x++;
			}
			else if (( d < -0.5 ))
			{
				x--;
			}
			
			return x;
		}

	}

}
