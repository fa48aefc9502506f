/*
 * Holds optional offer texts and a detail flag, filled from a decoded object and later updated
 * through path-based change dispatch. The constructor copies only the fields that exist. Dispatch
 * then replaces one field at a time and raises that field's event with the new value. All three
 * fields are leaves, so a path that tries to go deeper into any of them is rejected.
 */
using System;
using System.Collections.Generic;

namespace lanvetor.evtedor.defData {
	public class CommonOfferRewardDef : global::lanvetor.IDispatcher {

		public CommonOfferRewardDef(object value) {
			if (global::haxe.root.Reflect.hasField(value, "descText")) {
				this._descText = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "descText", 1932874654, true));
			}

			if (global::haxe.root.Reflect.hasField(value, "detailed")) {
				this._detailed = ((global::System.Nullable<bool>)(global::haxe.lang.Runtime.toBool(global::haxe.lang.Runtime.getField(value, "detailed", 1084899632, true))));
			}

			if (global::haxe.root.Reflect.hasField(value, "titleText")) {
				this._titleText = global::haxe.lang.Runtime.toString(global::haxe.lang.Runtime.getField(value, "titleText", 1889843813, true));
			}
		}

		public event System.Action<string> titleTextChanged;

		public event System.Action<global::System.Nullable<bool>> detailedChanged;

		public event System.Action<string> descTextChanged;

		/// <summary>
		/// Pops the next name from the path, and returns true when this object handled it. For a
		/// stack holding just "titleText", tail is false, so the text is replaced and
		/// titleTextChanged fires.
		/// </summary>
		public virtual bool Dispatch(global::System.Collections.Generic.Stack<string> path, object value) {
			string _g = path.Pop();
			bool tail = path.Count > 0;
			switch (_g) {
			case "descText": {
				if (!(tail)) {
					// A null value clears the field instead of being converted.
					this._descText = ((value == null) ? null : global::haxe.lang.Runtime.toString(value));
					if (this.descTextChanged != null) {
						this.descTextChanged(this._descText);
					}
				} else {
					// Deeper paths are an error for a leaf field. The popped name is not pushed
					// back before the throw.
					throw new global::System.Exception("Invalid change dispatch: descText");
				}
				break;
			}
			case "detailed": {
				if (!(tail)) {
					this._detailed = ((value == null) ? default(global::System.Nullable<bool>) : ((global::System.Nullable<bool>)(global::haxe.lang.Runtime.toBool(value))));
					if (this.detailedChanged != null) {
						this.detailedChanged(this._detailed);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: detailed");
				}
				break;
			}
			case "titleText": {
				if (!(tail)) {
					this._titleText = ((value == null) ? null : global::haxe.lang.Runtime.toString(value));
					if (this.titleTextChanged != null) {
						this.titleTextChanged(this._titleText);
					}
				} else {
					throw new global::System.Exception("Invalid change dispatch: titleText");
				}
				break;
			}
			default:
			{
				// An unknown name is pushed back, so the caller gets the path unchanged and can
				// route it elsewhere.
				path.Push(_g);
				return false;
			}
			}

			return true;
		}

		public global::System.Nullable<bool> detailed {
			get {
				return this._get_detailed();
			}
		}

		public string titleText {
			get {
				return this._get_titleText();
			}
		}

		public string descText {
			get {
				return this._get_descText();
			}
		}

		protected string _descText;
		protected global::System.Nullable<bool> _detailed;
		protected string _titleText;
		protected string _get_descText() {
			return this._descText;
		}

		protected global::System.Nullable<bool> _get_detailed() {
			return this._detailed;
		}

		protected string _get_titleText() {
			return this._titleText;
		}
	}
}
