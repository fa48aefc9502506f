/*
 * Error raised by the JSON parser, pairing a message with a position object that carries file, min
 * and max fields as built by JsonParser.mkPos. toString asks that file to format the range and
 * prefixes it to the message. ToString forwards to toString so .NET string conversion shows the
 * same text. The remaining overrides expose pos and msg to the Haxe runtime by hashed name.
 */
using System;
using haxe.lang;

namespace haxe.root {
	public class JsonError : HxObject {
		public JsonError(EmptyObject empty) {}


		public JsonError(string msg, object pos) {
			haxe.root.JsonError.__hx_ctor__JsonError(this, msg, pos);
		}


		protected static void __hx_ctor__JsonError(global::haxe.root.JsonError __hx_this, string msg, object pos) {
			__hx_this.msg = msg;
			__hx_this.pos = pos;
		}


		public string msg;

		public object pos;

		/// <summary>
		/// Reads file, min and max from pos through dynamic lookups with throwErrors set, so pos
		/// needs all three. The output is the formatted range, then " : ", then msg.
		/// </summary>
		public virtual string toString() {
			global::haxe.root.File file = ((global::haxe.root.File) (haxe.lang.Runtime.getField(this.pos, "file", 1136381564, true)) );
			string position = file.formatPosition(((int) (haxe.lang.Runtime.getField_f(this.pos, "min", 5443986, true)) ), ((int) (haxe.lang.Runtime.getField_f(this.pos, "max", 5442212, true)) ));
			return haxe.lang.Runtime.concat(haxe.lang.Runtime.concat(haxe.lang.Runtime.concat("", position), " : "), this.msg);
		}


		/// <summary>
		/// A numeric write to pos stores the boxed double itself in the object field, replacing any
		/// position object.
		/// </summary>
		public override double __hx_setField_f(string field, int hash, double value, bool handleProperties) {
			switch (hash) {
				case 5594516:
				{
					this.pos = value;
					return value;
				}


				default:
				{
					return base.__hx_setField_f(field, hash, value, handleProperties);
				}

			}

		}


		public override object __hx_setField(string field, int hash, object value, bool handleProperties) {
			switch (hash) {
				case 5594516:
				{
					this.pos = value;
					return value;
				}


				case 5446209:
				{
					this.msg = global::haxe.lang.Runtime.toString(value);
					return value;
				}


				default:
				{
					return base.__hx_setField(field, hash, value, handleProperties);
				}

			}

		}


		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties) {
			switch (hash) {
				case 946786476:
				{
					return new global::haxe.lang.Closure(this, "toString", 946786476);
				}


				case 5594516:
				{
					return this.pos;
				}


				case 5446209:
				{
					return this.msg;
				}


				default:
				{
					return base.__hx_getField(field, hash, throwErrors, isCheck, handleProperties);
				}

			}

		}


		/// <summary>
		/// Numeric reads of pos convert whatever object it holds to a double.
		/// </summary>
		public override double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties) {
			switch (hash) {
				case 5594516:
				{
					return haxe.lang.Runtime.toDouble(this.pos);
				}


				default:
				{
					return base.__hx_getField_f(field, hash, throwErrors, handleProperties);
				}

			}

		}


		public override object __hx_invokeField(string field, int hash, object[] dynargs) {
			switch (hash) {
				case 946786476:
				{
					return this.toString();
				}


				default:
				{
					return base.__hx_invokeField(field, hash, dynargs);
				}

			}

		}


		public override void __hx_getFields(global::haxe.root.Array baseArr) {
			baseArr.push("pos");
			baseArr.push("msg");
			{
				base.__hx_getFields(baseArr);
			}

		}


		public override string ToString() {
			return this.toString();
		}

	}

}
