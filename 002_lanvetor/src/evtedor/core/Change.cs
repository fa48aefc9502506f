/*
 * Defines a closed set of seven change kinds as subclasses of one haxe Enum type. Each kind is
 * made through a static factory and tagged with a fixed index. Set and Delete describe writes at a
 * key path and carry an old-value parameter; the other kinds carry service, stat, client-event and
 * server-command payloads. Each kind keeps its parameters in readonly fields and exposes them
 * through getParams in constructor order, the same order used for hashing, equality and toString.
 * __hx_constructs lists the kind names in index order, and each position there matches the index
 * its subclass passes to the base constructor.
 */
using System;
using haxe.root;
using haxe.lang;

namespace evtedor.core {

	///<summary>
	/// Изменения в данных.
	///</summary>
	public class Change : global::haxe.lang.Enum {
		/// <summary>
		/// Protected, so instances come only from the subclasses, each passing its own fixed index.
		/// </summary>
		protected Change(int index) : base (index) {}
		
		/// <summary>
		/// Carries the new value and the value it replaces; Context.applyChanges passes null for
		/// oldValue.
		/// </summary>
		public static global::evtedor.core.Change Set(global::haxe.root.Array path, object newValue, object oldValue) {
			unchecked {
			#line 2 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_Set(path, newValue, oldValue);
			}
		}
		
		/// <summary>
		/// Keeps only the path and the removed value; there is no new value.
		/// </summary>
		public static global::evtedor.core.Change Delete(global::haxe.root.Array path, object oldValue) {
			unchecked {
			#line 3 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_Delete(path, oldValue);
			}
		}
		
		public static global::evtedor.core.Change UseService(string id) {
			unchecked {
			#line 6 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_UseService(id);
			}
		}
		
		/// <summary>
		/// Here params is an untyped object, while ExecuteServerCommand takes an Array for its
		/// params.
		/// </summary>
		public static global::evtedor.core.Change CreateService(string type, string ownerType, string ownerId, object @params) {
			unchecked {
			#line 9 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_CreateService(type, ownerType, ownerId, @params);
			}
		}
		
		public static global::evtedor.core.Change Stat(object data) {
			unchecked {
			#line 12 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_Stat(data);
			}
		}
		
		public static global::evtedor.core.Change ClientEvent(object @event) {
			unchecked {
			#line 13 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_ClientEvent(@event);
			}
		}
		
		public static global::evtedor.core.Change ExecuteServerCommand(string name, global::haxe.root.Array @params) {
			unchecked {
			#line 14 "src/evtedor/core/Change.hx"
			return new global::evtedor.core.Change_ExecuteServerCommand(name, @params);
			}
		}
		
		protected static readonly string[] __hx_constructs = new string[]{"Set", "Delete", "UseService", "CreateService", "Stat", "ClientEvent", "ExecuteServerCommand"};
		
	}
	
	
	public sealed class Change_Set : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 0 matches "Set" at position 0 of __hx_constructs.
		/// </summary>
		public Change_Set(global::haxe.root.Array path, object newValue, object oldValue) : base(0) {
			this.path = path;
			this.newValue = newValue;
			this.oldValue = oldValue;
		}
		
		
		public readonly global::haxe.root.Array path;
		
		public readonly object newValue;
		
		public readonly object oldValue;
		
		
		/// <summary>
		/// Builds a fresh array on each call, in the order path, newValue, oldValue.
		/// </summary>
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.path, this.newValue, this.oldValue});
		}
		
		
		public override string getTag() {
			return "Set";
		}
		
		
		public override int GetHashCode() {
			// The case index and all three parameters feed the hash; Equals below compares the
			// same three parameters.
			return global::haxe.lang.Enum.paramsGetHashCode(0, new object[]{this.path, this.newValue, this.oldValue});
		}
		
		
		/// <summary>
		/// The same instance returns true at once. Another kind, or null, fails the as-cast and
		/// returns false. Otherwise each parameter is compared with Type.enumEq, path first,
		/// stopping at the first mismatch.
		/// </summary>
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_Set en = ( other as global::evtedor.core.Change_Set );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.path, en.path)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.newValue, en.newValue)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.oldValue, en.oldValue)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			// Text form is built by Enum.paramsToString from the tag and the parameters.
			return global::haxe.lang.Enum.paramsToString("Set", new object[]{this.path, this.newValue, this.oldValue});
		}
		
	}
	
	
	public sealed class Change_Delete : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 1; getParams, hashing and equality cover only path and oldValue.
		/// </summary>
		public Change_Delete(global::haxe.root.Array path, object oldValue) : base(1) {
			this.path = path;
			this.oldValue = oldValue;
		}
		
		
		public readonly global::haxe.root.Array path;
		
		public readonly object oldValue;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.path, this.oldValue});
		}
		
		
		public override string getTag() {
			return "Delete";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(1, new object[]{this.path, this.oldValue});
		}
		
		
		/// <summary>
		/// Same pattern as Change_Set.Equals, over path and then oldValue.
		/// </summary>
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_Delete en = ( other as global::evtedor.core.Change_Delete );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.path, en.path)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.oldValue, en.oldValue)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Delete", new object[]{this.path, this.oldValue});
		}
		
	}
	
	
	public sealed class Change_UseService : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 2; the service id string is the only parameter.
		/// </summary>
		public Change_UseService(string id) : base(2) {
			this.id = id;
		}
		
		
		public readonly string id;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.id});
		}
		
		
		public override string getTag() {
			return "UseService";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(2, new object[]{this.id});
		}
		
		
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_UseService en = ( other as global::evtedor.core.Change_UseService );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.id, en.id)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("UseService", new object[]{this.id});
		}
		
	}
	
	
	public sealed class Change_CreateService : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 3; equality needs all four parameters to match, compared in the order type,
		/// ownerType, ownerId, params.
		/// </summary>
		public Change_CreateService(string type, string ownerType, string ownerId, object @params) : base(3) {
			this.type = type;
			this.ownerType = ownerType;
			this.ownerId = ownerId;
			this.@params = @params;
		}
		
		
		public readonly string type;
		
		public readonly string ownerType;
		
		public readonly string ownerId;
		
		public readonly object @params;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.type, this.ownerType, this.ownerId, this.@params});
		}
		
		
		public override string getTag() {
			return "CreateService";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(3, new object[]{this.type, this.ownerType, this.ownerId, this.@params});
		}
		
		
		/// <summary>
		/// Stops at the first unequal parameter, so two services that differ only in params are
		/// compared through all three strings first.
		/// </summary>
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_CreateService en = ( other as global::evtedor.core.Change_CreateService );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.type, en.type)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.ownerType, en.ownerType)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.ownerId, en.ownerId)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.@params, en.@params)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("CreateService", new object[]{this.type, this.ownerType, this.ownerId, this.@params});
		}
		
	}
	
	
	public sealed class Change_Stat : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 4; data is an untyped payload compared as a whole with Type.enumEq.
		/// </summary>
		public Change_Stat(object data) : base(4) {
			this.data = data;
		}
		
		
		public readonly object data;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.data});
		}
		
		
		public override string getTag() {
			return "Stat";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(4, new object[]{this.data});
		}
		
		
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_Stat en = ( other as global::evtedor.core.Change_Stat );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.data, en.data)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("Stat", new object[]{this.data});
		}
		
	}
	
	
	public sealed class Change_ClientEvent : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 5; the single event parameter is stored and compared as is.
		/// </summary>
		public Change_ClientEvent(object @event) : base(5) {
			this.@event = @event;
		}
		
		
		public readonly object @event;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.@event});
		}
		
		
		public override string getTag() {
			return "ClientEvent";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(5, new object[]{this.@event});
		}
		
		
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_ClientEvent en = ( other as global::evtedor.core.Change_ClientEvent );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.@event, en.@event)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("ClientEvent", new object[]{this.@event});
		}
		
	}
	
	
	public sealed class Change_ExecuteServerCommand : global::evtedor.core.Change {
		
		/// <summary>
		/// Index 6; the command name and its parameter array, compared name first.
		/// </summary>
		public Change_ExecuteServerCommand(string name, global::haxe.root.Array @params) : base(6) {
			this.name = name;
			this.@params = @params;
		}
		
		
		public readonly string name;
		
		public readonly global::haxe.root.Array @params;
		
		
		public override global::haxe.root.Array getParams() {
			return new global::haxe.root.Array<object>(new object[]{this.name, this.@params});
		}
		
		
		public override string getTag() {
			return "ExecuteServerCommand";
		}
		
		
		public override int GetHashCode() {
			return global::haxe.lang.Enum.paramsGetHashCode(6, new object[]{this.name, this.@params});
		}
		
		
		public override bool Equals(object other) {
			if (object.ReferenceEquals(((object) (this) ), other)) {
				return true;
			}
			
			global::evtedor.core.Change_ExecuteServerCommand en = ( other as global::evtedor.core.Change_ExecuteServerCommand );
			if (( en == null )) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.name, en.name)) ) {
				return false;
			}
			
			if ( ! (global::haxe.root.Type.enumEq(this.@params, en.@params)) ) {
				return false;
			}
			
			return true;
		}
		
		
		public override string toString() {
			return global::haxe.lang.Enum.paramsToString("ExecuteServerCommand", new object[]{this.name, this.@params});
		}
		
	}
}
