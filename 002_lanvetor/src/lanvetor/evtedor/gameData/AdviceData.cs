/*
 * Represents one advice entry with a required integer id and optional text data, updatable by path
 * through Dispatch with an event per field. At construction the id is read as a number and
 * truncated to int; later id changes go through Runtime.toInt instead.
 */
using System;

namespace lanvetor.evtedor.gameData {
	public class AdviceData : global::lanvetor.IDispatcher {
		public event global::System.Action<string> dataChanged;
		
		public event global::System.Action<int> idChanged;
		
		public AdviceData(object value) {
			if (global::haxe.root.Reflect.hasField(value, "data")) {
				this._data = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "data", 1113806378, true));
			}
			
			// id has no existence check, unlike data above.
			this._id = ((int)(global::haxe.lang.Runtime.getField_f(value, "id", 23515, true)));
		}
		
		
		protected string _data;
		
		public string data {
			get {
				return this._get_data();
			}
		}
		
		
		protected string _get_data() {
			return this._data;
		}
		
		
		protected int _id;
		
		public int id {
			get {
				return this._get_id();
			}
		}
		
		
		protected int _get_id() {
			return this._id;
		}
		
		
		/// <summary>
		/// Handles only the names data and id, and only as final path segments. A longer path under
		/// either name throws, and any other name is restored to the stack with false returned.
		/// </summary>
		virtual public bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string target = path.Pop();
			bool next = (path.Count > 0);
			switch (target) {
				case "data":
				{
					if ((next != true)) {
						this._data = ((value == null)) ? default(string) : global::haxe.lang.Runtime.toString(value);
						if ((this.dataChanged != null)) {
							this.dataChanged(this._data);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: data");
					}
					
					break;
				}
				
				
				case "id":
				{
					if ((next != true)) {
						this._id = global::haxe.lang.Runtime.toInt(value);
						if ((this.idChanged != null)) {
							this.idChanged(this._id);
						}
						
					}
					else {
						throw new global::System.Exception("Invalid change dispatch: id");
					}
					
					break;
				}
				
				
				default:
				{
					path.Push(target);
					return false;
				}
				
			}
			
			return true;
		}
		
	}
	
}
