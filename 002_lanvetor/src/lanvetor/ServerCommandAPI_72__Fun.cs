/*
 * Wraps parameterless .NET Action callbacks as Haxe runtime Function objects, so Haxe code that
 * calls a one-argument function value ends up running C# code. Every class here is the same
 * adapter under a different command name. The constructor stores the Action in a public field. A
 * call comes in through __hx_invoke1_o, which rebuilds the single argument from its float and
 * object halves. It then passes that argument to Delegate and returns null. Delegate ignores the
 * argument and invokes the stored Action, so no result value supplied by the caller ever reaches
 * the C# side.
 */
namespace lanvetor {
	/// <summary>
	/// All classes below copy this adapter's shape and differ only in name, so a change to the
	/// invocation logic here has to be made in each of them as well.
	/// </summary>
	public class ServerCommandAPI_JoinClan_72__Fun : global::haxe.lang.Function {
		/// <summary>
		/// Hands 1 and 0 to the Function base constructor. The 1 matches the single argument that
		/// __hx_invoke1_o accepts. The Action is stored as given, with no null check.
		/// </summary>
		public ServerCommandAPI_JoinClan_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// This is the only state the adapter holds. It is public and writable, so assigning a new
		/// Action after construction changes what every later invocation runs.
		/// </summary>
		public global::System.Action _callback;
		/// <summary>
		/// One-argument entry point. The float and object parameters together carry one logical
		/// argument.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The reference comparison with Runtime.undefined picks which slot holds the value.
			// With __fn_dyn1 undefined and __fn_float1 2.0, arg1 becomes a boxed double 2.0. With
			// __fn_dyn1 holding a string, that string is used and the float is ignored.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			// arg1 is passed only to satisfy Delegate's signature; Delegate never reads it.
			this.Delegate(arg1);
			// The Haxe caller always receives null. If the Action throws, the exception leaves
			// through here and this return is never reached.
			return null;
		}
		/// <summary>
		/// Can also be called directly from C#; the value of result, null included, has no effect
		/// on what runs.
		/// </summary>
		public void Delegate (object result){
			// A null _callback makes this throw NullReferenceException at call time, not at
			// construction.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Same adapter as ServerCommandAPI_JoinClan_72__Fun: the argument is ignored and _callback
	/// runs once per call.
	/// </summary>
	public class ServerCommandAPI_WithdrawClanRequest_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_WithdrawClanRequest_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Only the exact runtime undefined object selects the float path, because == between
			// object operands compares references.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Behaves like the adapters above; nothing in it depends on the command its name refers to.
	/// </summary>
	public class ServerCommandAPI_AcceptClanRequest_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_AcceptClanRequest_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		/// <summary>
		/// Each call runs the stored Action again. Nothing records earlier calls, so invoking this
		/// twice triggers the Action twice.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the Action supplied at construction is the whole of its behaviour.
	/// </summary>
	public class ServerCommandAPI_RejectClanRequest_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_RejectClanRequest_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Action is a delegate type, so a combined (multicast) Action stored here runs all of its
		/// targets in order on each Invoke.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the argument passed by the caller is discarded.
	/// </summary>
	public class ServerCommandAPI_ChangeClanMemberRole_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_ChangeClanMemberRole_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: __fn_dyn1 = true with __fn_float1 = 0 gives arg1 = true. The float slot
			// matters only when __fn_dyn1 is the undefined sentinel.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one Action.
	/// </summary>
	public class ServerCommandAPI_ChangeClanLeader_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_ChangeClanLeader_72__Fun(global::System.Action _callback) : base(1, 0) {
			// Stores the delegate reference itself, so several adapters may share one Action
			// instance and all of them run it.
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Returning null means a Haxe caller that uses the call's result sees null.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; its Delegate can run without going through the Haxe entry point.
	/// </summary>
	public class ServerCommandAPI_RemoveClanMember_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_RemoveClanMember_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// The object parameter is unused, so Delegate(null) and Delegate(5) run the Action the
		/// same way.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; its one-argument entry point ends in the stored Action.
	/// </summary>
	public class ServerCommandAPI_LeaveClan_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_LeaveClan_72__Fun(global::System.Action _callback) : base(1, 0) {
			// No validation happens here, so an adapter built with null looks normal until it is
			// first invoked.
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_RemoveClan_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_RemoveClan_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: __fn_dyn1 = Runtime.undefined and __fn_float1 = -1 give arg1 = boxed -1.0.
			// The value is then discarded by Delegate.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the result passed to it is not inspected, so the Action runs whatever
	/// that value is.
	/// </summary>
	public class ServerCommandAPI_CheckPaymentReceipt_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_CheckPaymentReceipt_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			// Runs synchronously on the caller's thread; __hx_invoke1_o returns only after the
			// Action finishes.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; as with the one above, any value given to the call is ignored before the
	/// Action runs.
	/// </summary>
	public class ServerCommandAPI_CheckPaymentStatus_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_CheckPaymentStatus_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Replacing this field between two calls makes the second call run the new Action.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one parameterless Action.
	/// </summary>
	public class ServerCommandAPI_DonateResources_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_DonateResources_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Null is returned even when the Action completed its work; success is not signalled
			// back through the return value.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the argument is dropped and the Action runs.
	/// </summary>
	public class ServerCommandAPI_TryToCleanLogs_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_TryToCleanLogs_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The boxed float is built only when the object slot holds the undefined sentinel;
			// otherwise no boxing takes place here.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_CollectFactoryResources_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_CollectFactoryResources_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Public field, readable by other code that holds this adapter.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; its name differs from ServerCommandAPI_SpeedUpFactory_72__Fun only as a
	/// class name, and the two behave the same.
	/// </summary>
	public class ServerCommandAPI_SpeedUpFactoryWithoutOverhead_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SpeedUpFactoryWithoutOverhead_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// Runs _callback with no arguments, because Action takes none.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_SpeedUpFactory_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SpeedUpFactory_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			// Delegate is called for every invocation, including ones whose argument is undefined
			// in both slots' sense after reconstruction.
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one Action.
	/// </summary>
	public class ServerCommandAPI_CreateCarrier_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_CreateCarrier_72__Fun(global::System.Action _callback) : base(1, 0) {
			// The constructor does only this assignment; all behaviour is deferred to invocation.
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_BuyCarrierMapItem_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_BuyCarrierMapItem_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: a string in __fn_dyn1 is kept as arg1 unchanged, and __fn_float1 is not
			// read.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter, distinct from ServerCommandAPI_BuyCarrierMapItem_72__Fun only in name.
	/// </summary>
	public class ServerCommandAPI_BuyCarrierMapItemInSlot_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_BuyCarrierMapItemInSlot_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			// An exception thrown by the Action is not caught here and propagates to the Haxe
			// caller.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_FinishCarrierMapItemBuilding_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FinishCarrierMapItemBuilding_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Null result, as in every adapter in this namespace.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the call ignores its argument and runs the stored Action.
	/// </summary>
	public class ServerCommandAPI_AbortCarrierMapItemBuilding_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_AbortCarrierMapItemBuilding_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Set once by the constructor unless other code reassigns it.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one parameterless Action.
	/// </summary>
	public class ServerCommandAPI_UpgradeCarrierMapItem_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_UpgradeCarrierMapItem_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The ternary's two branches are both cast to object, so arg1 is always typed object,
			// whichever slot is used.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_FinishCarrierMapItemUpgrade_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FinishCarrierMapItemUpgrade_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			// Only the stored Action runs; no other work follows it.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_SpeedupClanMapItemState_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SpeedupClanMapItemState_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: __fn_dyn1 = Runtime.undefined and __fn_float1 = 0 give arg1 = boxed 0.0,
			// which Delegate ignores.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; its invocation runs _callback and returns null.
	/// </summary>
	public class ServerCommandAPI_MoveCarrierMapItem_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_MoveCarrierMapItem_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// Callable directly; the argument is unused.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_SwapCarrierMapItems_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SwapCarrierMapItems_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			// Passing the rebuilt argument keeps the entry point and Delegate in step, even though
			// the value goes unused.
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one Action.
	/// </summary>
	public class ServerCommandAPI_PlaceCarrierHero_72__Fun : global::haxe.lang.Function {
		/// <summary>
		/// Stores the Action without calling it; it runs only when the function is invoked.
		/// </summary>
		public ServerCommandAPI_PlaceCarrierHero_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_BoostClanHero_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_BoostClanHero_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// A multicast Action runs each target in turn here; if one throws, later targets do not
		/// run.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_FuseClanHero_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FuseClanHero_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Same reconstruction as the other adapters: the object slot wins unless it holds the
			// undefined sentinel.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the argument is discarded and _callback runs.
	/// </summary>
	public class ServerCommandAPI_UpdateClanHeroSkillSlots_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_UpdateClanHeroSkillSlots_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// No other fields exist, so an adapter carries no data beyond this Action.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_UpdateClanHeroRareSkill_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_UpdateClanHeroRareSkill_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// The caller receives null regardless of the argument passed in.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one parameterless Action.
	/// </summary>
	public class ServerCommandAPI_UpdateClanHeroExpertiseData_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_UpdateClanHeroExpertiseData_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			// Throws NullReferenceException if _callback was null or was set to null later.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_StartTournament_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_StartTournament_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: __fn_dyn1 = 42 (boxed int) is kept as is, so arg1 is that int, not a
			// double.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; a new call reruns the Action with no memory of earlier calls.
	/// </summary>
	public class ServerCommandAPI_SetHeroLocked_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SetHeroLocked_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Writable by any code holding the adapter; writes take effect on the next invocation.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_RemoveCarrierHero_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_RemoveCarrierHero_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// Delegate ignores result, so no value from the caller reaches the Action.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one Action.
	/// </summary>
	public class ServerCommandAPI_ResearchPerkPackNextGrade_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_ResearchPerkPackNextGrade_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Null is returned after the Action completes normally.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_FinalizeResearchPerkGrade_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FinalizeResearchPerkGrade_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Same single piece of state as every adapter here.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; every invocation runs _callback once.
	/// </summary>
	public class ServerCommandAPI_StartCraft_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_StartCraft_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Reference comparison only: an object that merely looks equal to undefined does not
			// select the float path.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; repeated calls each run the Action, with no limit on how often.
	/// </summary>
	public class ServerCommandAPI_TickCraft_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_TickCraft_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// Synchronous: control returns to the caller only after the Action returns.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_CollectCraft_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_CollectCraft_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Null is the result for the Haxe side.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one parameterless Action.
	/// </summary>
	public class ServerCommandAPI_AbortCraft_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_AbortCraft_72__Fun(global::System.Action _callback) : base(1, 0) {
			// Null is accepted here and surfaces only on the first invocation.
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_SpeedupPerkResearch_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SpeedupPerkResearch_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: with __fn_dyn1 = Runtime.undefined and __fn_float1 = 1.5, arg1 is boxed
			// 1.5, and Delegate discards it.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the argument is ignored and the Action is run.
	/// </summary>
	public class ServerCommandAPI_UseClanWarReward_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_UseClanWarReward_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// The only effect of a call is this Action invocation.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_StartClanMatchmaking_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_StartClanMatchmaking_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		/// <summary>
		/// Entry point for one-argument calls; the result is always null.
		/// </summary>
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; its behaviour matches ServerCommandAPI_StartClanMatchmaking_72__Fun
	/// exactly, since only the stored Action can differ.
	/// </summary>
	public class ServerCommandAPI_StopClanMatchmaking_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_StopClanMatchmaking_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			// Runs the Action that was stored at construction or assigned since.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; each call runs the Action again.
	/// </summary>
	public class ServerCommandAPI_TickMatchmaking_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_TickMatchmaking_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			// The argument is forwarded but has no effect on what Delegate does.
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_AttackEnemyCarrier_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_AttackEnemyCarrier_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// The object slot is used whenever it is not the undefined sentinel, whatever value
			// __fn_float1 holds.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter wrapping one Action.
	/// </summary>
	public class ServerCommandAPI_AttackEnemyClanMember_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_AttackEnemyClanMember_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		/// <summary>
		/// Callable directly with any object; the outcome is the same.
		/// </summary>
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_BuyClanWarAttackMaterial_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_BuyClanWarAttackMaterial_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Null is returned whatever the Action did; only an exception changes this.
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter.
	/// </summary>
	public class ServerCommandAPI_FinishIncompleteClanWarBattle_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FinishIncompleteClanWarBattle_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		/// <summary>
		/// Holds the Action that __hx_invoke1_o ultimately runs through Delegate.
		/// </summary>
		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter, with its name used as it stands.
	/// </summary>
	public class ServerCommandAPI_FinishIncompleteClanHhBattle_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FinishIncompleteClanHhBattle_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			// If the Action throws, the exception propagates through __hx_invoke1_o to the caller.
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter; the argument is discarded and the Action runs.
	/// </summary>
	public class ServerCommandAPI_SellBoostConsumables_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_SellBoostConsumables_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			// Example: __fn_dyn1 = Runtime.undefined and __fn_float1 = 100 give arg1 = boxed
			// 100.0, which is then ignored.
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			return null;
		}
		public void Delegate (object result){
			this._callback.Invoke();
		}
	}
	/// <summary>
	/// Identical adapter, the last of this set; it too runs only its stored Action per call.
	/// </summary>
	public class ServerCommandAPI_FinishNpcChain_72__Fun : global::haxe.lang.Function {
		public ServerCommandAPI_FinishNpcChain_72__Fun(global::System.Action _callback) : base(1, 0) {
			this._callback = _callback;
		}

		public global::System.Action _callback;
		public override   object __hx_invoke1_o(double __fn_float1, object __fn_dyn1) {
			object arg1 = (( __fn_dyn1 == global::haxe.lang.Runtime.undefined ) ? ((object) (__fn_float1) ) : ((object) (__fn_dyn1) ));
			this.Delegate(arg1);
			// Ends the call with null, as every adapter here does.
			return null;
		}
		public void Delegate (object result){
			// A null _callback throws here on invocation, as in every other adapter in this
			// namespace.
			this._callback.Invoke();
		}
	}
}
