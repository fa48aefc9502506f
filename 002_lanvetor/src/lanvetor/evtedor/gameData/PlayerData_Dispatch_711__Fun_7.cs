/*
 * Builds a DispatchingDictionary with string keys and OfferData values from one raw input.
 * Delegate first makes sure the shared Fun_9 and Fun_8 instances exist. It then wraps their
 * Delegate methods as a key converter, which returns the string unchanged, and a value converter,
 * which makes a new OfferData. Both converters go to the dictionary constructor together with the
 * input. __hx_invoke1_o only picks the argument from the object or double slot before calling
 * Delegate.
 */
using System;
using global::haxe.lang;
using StringBuilder = global::System.Text.StringBuilder;

namespace lanvetor.evtedor.gameData
{
	#pragma warning disable 109

	public class PlayerData_Dispatch_711__Fun_7 : global::haxe.lang.Function
	{
		public PlayerData_Dispatch_711__Fun_7() : base(1, 0)
		{
		}
		
		public static PlayerData_Dispatch_711__Fun_7 __hx_current;
		
		public override object __hx_invoke1_o(double __fn_float1, object __fn_dyn1)
		{
			object v42 = ((object) (global::haxe.lang.Runtime.undefined == __fn_dyn1 ? ((object) (__fn_float1) ) : __fn_dyn1) );
			return this.Delegate(v42);
		}
		
		
		public global::lanvetor.DispatchingDictionary<string, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData> Delegate(object v41)
		{
			// Each instance is created on first use and kept in its static field, so later calls
			// reuse the same Fun_9 and Fun_8 objects.
			if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_9.__hx_current == null)
			{
				global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_9.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_9();
			}
			
			global::System.Func<global::System.String, global::System.String> wrapKeyConvert = new global::System.Func<global::System.String, global::System.String>(global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_9.__hx_current.Delegate  );
			if (global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_8.__hx_current == null)
			{
				global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_8.__hx_current = new global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_8();
			}
			
			global::System.Func<object, global::lanvetor.evtedor.gameData.OfferData> wrapValConvert = new global::System.Func<object, global::lanvetor.evtedor.gameData.OfferData>(global::lanvetor.evtedor.gameData.PlayerData_Dispatch_711__Fun_8.__hx_current.Delegate  );
			// The converters come first and the raw input last. The dictionary is built new on
			// every call, while its converters are shared.
			return new global::lanvetor.DispatchingDictionary<global::System.String, global::lanvetor.evtedor.gameData.OfferData, global::lanvetor.evtedor.gameData.OfferData>(wrapKeyConvert, wrapValConvert, v41);
		}
	}


}
