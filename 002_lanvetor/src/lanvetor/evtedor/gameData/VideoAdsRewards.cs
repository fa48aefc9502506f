/*
 * Holds the rewards tied to video ads: a bonus table, a map id and an array of prize rewards. They
 * are read from a dynamic object at construction and later replaced field by field through
 * Dispatch. The constructor fills only the fields present in the source, so absent ones stay null.
 * Dispatch takes a path stack whose top names a field; a one-segment path replaces that field and
 * raises its Changed event, while a longer path is passed on into the bonus table only. The four
 * helper classes at the end supply the key and value conversions the bonus table is built with.
 */
using System;
using System.Collections.Generic;
using haxe.lang;

namespace lanvetor.evtedor.gameData {
	public class VideoAdsRewards : IDispatcher {
		/// <summary>
		/// Each block is guarded by Reflect.hasField, so a missing key just leaves its field null.
		/// </summary>
		public VideoAdsRewards(object value) {
			{
				bool tmp = haxe.root.Reflect.hasField(value, "adRewardBonus");
				if (tmp) {
					// The key converter is created lazily and kept in the static __hx_current, and
					// every later construction reuses it; the value converter below follows the
					// same pattern.
					VideoAdsRewards_new_711__Fun_0 tab = default(VideoAdsRewards_new_711__Fun_0);
					if ((VideoAdsRewards_new_711__Fun_0.__hx_current != null)) {
						tab = VideoAdsRewards_new_711__Fun_0.__hx_current;
					} else {
						tab = new VideoAdsRewards_new_711__Fun_0();
						VideoAdsRewards_new_711__Fun_0.__hx_current = tab;
					}
					System.Func<string, string> tmp1 = new System.Func<string, string>(tab.Delegate);
					VideoAdsRewards_new_711__Fun tvc = default(VideoAdsRewards_new_711__Fun);
					if ((VideoAdsRewards_new_711__Fun.__hx_current != null)) {
						tvc = VideoAdsRewards_new_711__Fun.__hx_current;
					} else {
						tvc = new VideoAdsRewards_new_711__Fun();
						VideoAdsRewards_new_711__Fun.__hx_current = tvc;
					}
					// The table gets an identity converter for string keys, a Runtime.toInt
					// converter for values, and the raw nested object to read from.
					this._adRewardBonus = new DispatchingDictionary<string, int, int?>(tmp1, new System.Func<object, int>(tvc.Delegate), Runtime.getField(value, "adRewardBonus", 1175380109, true));
				}
			}

			{
				bool tmp2 = haxe.root.Reflect.hasField(value, "mapIdForSpeedUp");
				if (tmp2) {
					string field = Runtime.toString(Runtime.getField(value, "mapIdForSpeedUp", 2129921584, true));
					this._mapIdForSpeedUp = field;
				}
			}

			{
				bool tmp3 = haxe.root.Reflect.hasField(value, "preprocessedPrizes");
				if (tmp3) {
					// The field must hold a haxe Array here, as the value is cast to one before
					// its length is read.
					haxe.root.Array tmp4 = ((haxe.root.Array) (Runtime.getField(value, "preprocessedPrizes", 771630092, true)) );
					int tmp5 = tmp4.length;
					prizeReward.PrizeReward[] tmp6 = new prizeReward.PrizeReward[tmp5];
					// The loop counts down, so for three entries it fills indices 2, 1 and 0, and
					// each element lands at its source index, keeping the order.
					while (((tmp5 )-- > 0)) {
						tmp6[tmp5] = new prizeReward.PrizeReward(tmp4.__get(tmp5));
					}

					prizeReward.PrizeReward[] field1 = tmp6;
					this._preprocessedPrizes = field1;
				}
			}

		}
		
		
		public event System.Action<lanvetor.evtedor.prizeReward.PrizeReward[]> preprocessedPrizesChanged;
		
		public event System.Action<string> mapIdForSpeedUpChanged;
		
		public event System.Action<DispatchingDictionary<string, int, int?>> adRewardBonusChanged;
		public lanvetor.evtedor.prizeReward.PrizeReward[] preprocessedPrizes{
			get {
				return this._get_preprocessedPrizes();
			}
		}
		
		
		public string mapIdForSpeedUp{
			get {
				return this._get_mapIdForSpeedUp();
			}
		}
		
		
		public DispatchingDictionary<string, int, int?> adRewardBonus{
			get {
				return this._get_adRewardBonus();
			}
		}
		

		protected DispatchingDictionary<string, int, int?> _adRewardBonus;
		protected DispatchingDictionary<string, int, int?> _get_adRewardBonus() {
			return this._adRewardBonus;
		}
		

		protected string _mapIdForSpeedUp;
		protected string _get_mapIdForSpeedUp() {
			return this._mapIdForSpeedUp;
		}
		

		protected lanvetor.evtedor.prizeReward.PrizeReward[] _preprocessedPrizes;
		protected lanvetor.evtedor.prizeReward.PrizeReward[] _get_preprocessedPrizes() {
			return this._preprocessedPrizes;
		}
		

		/// <summary>
		/// Returns true when the top path segment names one of this class's fields and the change
		/// was applied. Otherwise it pushes that segment back and returns false, so the caller sees
		/// the path as it was.
		/// </summary>
		public virtual bool Dispatch(Stack<string> path, object value) {
			string __hx_head = path.Pop();
			// A tail means the change targets something inside the named field rather than the
			// field itself.
			bool __hx_tail = (path.Count > 0);
			switch (__hx_head) {
				case "adRewardBonus":
					if ((!(__hx_tail))) {
						DispatchingDictionary<string, int, int?> tmp2;
						// A null value clears the field to null, and the Changed event still
						// fires, carrying null.
						if ((value == null)) {
							tmp2 = default(DispatchingDictionary<string, int, int?>);
						} else {
							VideoAdsRewards_Dispatch_711__Fun_0 tab = default(VideoAdsRewards_Dispatch_711__Fun_0);
							if ((VideoAdsRewards_Dispatch_711__Fun_0.__hx_current != null)) {
								tab = VideoAdsRewards_Dispatch_711__Fun_0.__hx_current;
							} else {
								tab = new VideoAdsRewards_Dispatch_711__Fun_0();
								VideoAdsRewards_Dispatch_711__Fun_0.__hx_current = tab;
							}
							System.Func<string, string> tmp1 = new System.Func<string, string>(tab.Delegate);
							VideoAdsRewards_Dispatch_711__Fun tvc = default(VideoAdsRewards_Dispatch_711__Fun);
							if ((VideoAdsRewards_Dispatch_711__Fun.__hx_current != null)) {
								tvc = VideoAdsRewards_Dispatch_711__Fun.__hx_current;
							} else {
								tvc = new VideoAdsRewards_Dispatch_711__Fun();
								VideoAdsRewards_Dispatch_711__Fun.__hx_current = tvc;
							}
							tmp2 = new DispatchingDictionary<string, int, int?>(tmp1, new System.Func<object, int>(tvc.Delegate), value);
						}

						this._adRewardBonus = tmp2;
						if ((this.adRewardBonusChanged != null)) {
							this.adRewardBonusChanged(this._adRewardBonus);
						}
					} else {
						// Only the bonus table accepts nested paths: the remaining segments go to
						// its own Dispatch, and adRewardBonusChanged is not raised here.
						this.adRewardBonus.Dispatch(path, value);
					}

					break;

				case "mapIdForSpeedUp":
					if ((!(__hx_tail))) {
						string tmp4;
						if ((value == null)) {
							tmp4 = default(string);
						} else {
							tmp4 = Runtime.toString(value);
						}

						this._mapIdForSpeedUp = tmp4;
						if ((this.mapIdForSpeedUpChanged != null)) {
							this.mapIdForSpeedUpChanged(this._mapIdForSpeedUp);
						}
					} else {
						// A string has no inner parts, so a deeper path is rejected with an
						// exception.
						throw new System.Exception("Invalid change dispatch: mapIdForSpeedUp");
					}

					break;

				case "preprocessedPrizes":
					if ((!(__hx_tail))) {
						prizeReward.PrizeReward[] tmp6;
						if ((value == null)) {
							tmp6 = default(prizeReward.PrizeReward[]);
						} else {
							// Same count-down copy as in the constructor; every element is rebuilt
							// as a new PrizeReward, and the old array is replaced whole rather
							// than merged.
							haxe.root.Array tmp7 = ((haxe.root.Array) (value) );
							int tmp8 = tmp7.length;
							prizeReward.PrizeReward[] tmp9 = new prizeReward.PrizeReward[tmp8];
							while (((tmp8 )-- > 0)) {
								tmp9[tmp8] = new prizeReward.PrizeReward(tmp7.__get(tmp8));
							}

							tmp6 = tmp9;
						}

						this._preprocessedPrizes = tmp6;
						if ((this.preprocessedPrizesChanged != null)) {
							this.preprocessedPrizesChanged(this._preprocessedPrizes);
						}
					} else {
						throw new System.Exception("Invalid change dispatch: preprocessedPrizes");
					}

					break;

				default:
					// Putting the popped segment back lets a subclass or caller try the same path
					// elsewhere.
					path.Push(__hx_head);
					return false;
			}

			return true;
		}
		
	}
}

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Converts dynamic keys to strings for the bonus table that Dispatch builds.
	/// </summary>
	public class VideoAdsRewards_Dispatch_711__Fun_0 : Function {
		public VideoAdsRewards_Dispatch_711__Fun_0() : base(1, 0) {
		}
		
		public static VideoAdsRewards_Dispatch_711__Fun_0 __hx_current;
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// When the dynamic slot holds Runtime.undefined, the argument arrived in the numeric
			// slot, so that number is turned into the key string instead.
			string k = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString(((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			// A key that is already a string passes through unchanged.
			return k;
		}
		
	}
}

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Converts dynamic values to int for the bonus table built in Dispatch; __hx_invoke1_f hands
	/// the result back as a double for callers using the numeric call form.
	/// </summary>
	public class VideoAdsRewards_Dispatch_711__Fun : Function {
		public VideoAdsRewards_Dispatch_711__Fun() : base(1, 1) {
		}
		
		public static VideoAdsRewards_Dispatch_711__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ((__fn_dyn1 == Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			return this.Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return Runtime.toInt(v);
		}
		
	}
}

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Same key conversion as the Dispatch variant, but used by the constructor.
	/// </summary>
	public class VideoAdsRewards_new_711__Fun_0 : Function {
		public VideoAdsRewards_new_711__Fun_0() : base(1, 0) {
		}
		
		public static VideoAdsRewards_new_711__Fun_0 __hx_current;
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			string k = ((__fn_dyn1 == Runtime.undefined) ? (Runtime.toString(((object) (__fn_float1) ))) : (Runtime.toString(__fn_dyn1)));
			return this.Delegate(k);
		}
		
		
		public string Delegate(string k) {
			return k;
		}
		
	}
}

namespace lanvetor.evtedor.gameData {
	/// <summary>
	/// Same int value conversion as the Dispatch variant, but used by the constructor.
	/// </summary>
	public class VideoAdsRewards_new_711__Fun : Function {
		public VideoAdsRewards_new_711__Fun() : base(1, 1) {
		}
		
		public static VideoAdsRewards_new_711__Fun __hx_current;
		public override double __hx_invoke1_f(double __fn_float1, object __fn_dyn1) {
			object v = ((__fn_dyn1 == Runtime.undefined) ? (((object) (__fn_float1) )) : (__fn_dyn1));
			return this.Delegate(v);
		}
		
		
		public int Delegate(object v) {
			return Runtime.toInt(v);
		}
		
	}
}
