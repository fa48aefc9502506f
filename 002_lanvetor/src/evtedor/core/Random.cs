/*
 * Implements RandomProvider with a linear congruential step in random() and a weighted pick in
 * weightedRandom, which draws one number from random(). The seed is read and written only through
 * getSeed and setSeed, and both throw here. Both random methods therefore work only in a subclass
 * that overrides that pair to hold the state.
 */
using System;
using global::System.Globalization;
using global::System.Text;

namespace evtedor.core
{
	public class Random : global::haxe.lang.HxObject, global::haxe.lang.IHxObject, global::evtedor.core.RandomProvider
	{
		public Random(global::haxe.lang.EmptyObject empty)
		{
		}
		
		
		public Random()
		{
			global::evtedor.core.Random.__hx_ctor_evtedor_core_Random(this);
		}
		
		
		protected static void __hx_ctor_evtedor_core_Random(global::evtedor.core.Random __hx_this)
		{
		}
		
		
		public virtual   double getSeed()
		{
			throw global::haxe.lang.HaxeException.wrap("Not implemented");
		}
		
		
		public virtual   void setSeed(double seed)
		{
			throw global::haxe.lang.HaxeException.wrap("Not implemented");
		}
		
		
		/// <summary>
		/// Advances the seed and scales it by 233280. From seed 0, the next seed is 49297 and the
		/// result is 49297 / 233280, about 0.2113. For a non-negative seed, the new seed stays in
		/// [0, 233280), so the result stays in [0, 1).
		/// </summary>
		public virtual   double random()
		{
			double seed = (this.getSeed() * 9301 + 49297) % 233280;
			this.setSeed(seed);
			return seed / 233280;
		}
		
		
		/// <summary>
		/// Sums every item's weight, truncated to int, then scales random() to a target in [0,
		/// total). It walks the items a second time, keeping the last item reached before the
		/// running sum passes the target. With weights A=1 and B=3, a target of 0 returns A, and
		/// targets 1 to 3 return B. The items are iterated twice, so both passes must yield the
		/// same sequence.
		/// </summary>
		public virtual   object weightedRandom(object items, global::haxe.lang.Function getWeightFunc)
		{
			int totalWeight = 0;
			{
				object iterator = global::haxe.lang.Runtime.callField(items, "iterator", 328878574, default(object[]));
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(iterator, "hasNext", 407283053, default(object[]))))
				{
					totalWeight += (int)getWeightFunc.__hx_invoke1_f(default(double), global::haxe.lang.Runtime.callField(iterator, "next", 1224901875, default(object[])));
				}
			}
			object result = default(object);
			// Truncating the product gives an integer target; with a total of 0 the target is 0.
			int weight = ( (int)(this.random() * totalWeight) );
			int sum = 0;
			{
				object iterator1 = global::haxe.lang.Runtime.callField(items, "iterator", 328878574, default(object[]));
				while (global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.callField(iterator1, "hasNext", 407283053, default(object[]))))
				{
					object item = global::haxe.lang.Runtime.callField(iterator1, "next", 1224901875, default(object[]));
					if (( sum > weight ))
					{
						break;
					}
					result = item;
					sum += (int)getWeightFunc.__hx_invoke1_f(default(double), item);
				}
			}
			// An empty collection leaves result null, so the call ends with this exception.
			if (( result == default(object) ))
			{
				throw global::haxe.lang.HaxeException.wrap("Не удалось получить весовой рандом, проверьте валидность передаваемых данных");
			}
			return result;
		}
		
		
		public override   object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			switch (hash)
			{
				case 1133881658:
				{
					return new global::haxe.lang.Closure(this, "weightedRandom", 1133881658);
				}
				
				
				case 932127235:
				{
					return new global::haxe.lang.Closure(this, "random", 932127235);
				}
				
				
				case 299157043:
				{
					return new global::haxe.lang.Closure(this, "setSeed", 299157043);
				}
				
				
				case 517158183:
				{
					return new global::haxe.lang.Closure(this, "getSeed", 517158183);
				}
				
				
				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}
				
			}
			
		}
		
		
		/// <summary>
		/// setSeed returns nothing, so its call breaks out of the switch and returns null.
		/// </summary>
		public override   object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			switch (hash)
			{
				case 1133881658:
				{
					return this.weightedRandom(dynargs[0], ((global::haxe.lang.Function) (dynargs[1]) ));
				}
				
				
				case 932127235:
				{
					return this.random();
				}
				
				
				case 299157043:
				{
					this.setSeed(global::haxe.lang.Runtime.toDouble(dynargs[0]));
					break;
				}
				
				
				case 517158183:
				{
					return this.getSeed();
				}
				
				
				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}
				
			}
			
			return default(object);
		}
		
		
	}
}
