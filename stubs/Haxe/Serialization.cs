// Replaces the Haxe runtime's text formats (haxe, haxe.format): Serializer and Unserializer in the
// Haxe serialization format (the one evtedor.core.OrderedSerializer writes in sorted order), JSON
// parsing and printing, and Log.trace.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using haxe.ds;
using haxe.lang;
using haxe.root;
using Array = haxe.root.Array;
using Type = haxe.root.Type;
using ValueType = haxe.root.ValueType;

namespace haxe
{
	public class Serializer : HxObject
	{
		public static string BASE64 = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789%:";

		public StringBuf buf;
		public Array cache;
		public bool useCache;
		public bool useEnumIndex;
		private Dictionary<string, int> _strings;

		public Serializer(EmptyObject empty)
		{
		}

		public Serializer()
		{
			__hx_ctor_haxe_Serializer(this);
		}

		public static void __hx_ctor_haxe_Serializer(Serializer __hx_this)
		{
			__hx_this.buf = new StringBuf();
			__hx_this.cache = new Array<object>();
			__hx_this._strings = new Dictionary<string, int>();
		}

		public static string run(object v)
		{
			Serializer s = new Serializer();
			s.serialize(v);
			return s.toString();
		}

		public string toString()
		{
			return buf.b.ToString();
		}

		/// <summary>A string seen before is written as R and its index, a new one as y, the length
		/// of its URL-encoded form, ":" and that form.</summary>
		public void serializeString(string s)
		{
			int index;
			if (_strings.TryGetValue(s, out index))
			{
				buf.b.Append('R').Append(index);
				return;
			}
			_strings[s] = _strings.Count;
			string encoded = Uri.EscapeDataString(s);
			buf.b.Append('y').Append(encoded.Length).Append(':').Append(encoded);
		}

		/// <summary>Writes r and the cache index of an object met before; otherwise caches it.</summary>
		public bool serializeRef(object v)
		{
			for (int i = 0; i < cache.length; i++)
			{
				if (ReferenceEquals(cache.__a[i], v))
				{
					buf.b.Append('r').Append(i);
					return true;
				}
			}
			cache.push(v);
			return false;
		}

		public virtual void serializeFields(object v)
		{
			foreach (string f in Reflect.fields(v))
			{
				serializeString(f);
				serialize(Reflect.field(v, f));
			}
			buf.b.Append('g');
		}

		private void Items(IEnumerable<object> items, char open)
		{
			buf.b.Append(open);
			foreach (object x in items)
			{
				serialize(x);
			}
			buf.b.Append('h');
		}

		public virtual void serialize(object v)
		{
			StringBuilder b = buf.b;
			ValueType t = Type.@typeof(v);
			double d = t == ValueType.TFloat ? (double) v : 0;
			switch (t._hx_index)
			{
				case 0: b.Append('n'); return;
				case 1: int i = Runtime.toInt(v); b.Append(i == 0 ? "z" : "i" + i); return;
				case 2: b.Append(double.IsNaN(d) ? "k" : double.IsInfinity(d) ? (d < 0 ? "m" : "p") : "d" + Runtime.toString(d)); return;
				case 3: b.Append((bool) v ? 't' : 'f'); return;
				case 5: throw HaxeException.wrap("Cannot serialize function");
				case 7:
					// Haxe's Serializer takes an enum value back out of the cache after the
					// reference check and adds it again only after its parameters are written.
					// Here serializeRef caches it before the parameters. So with useCache, the r
					// indexes written for objects inside the parameters can differ from Haxe's.
					// They can also differ from what this Unserializer assigns, since it caches
					// the enum only after reading its parameters.
					if (useCache && serializeRef(v))
					{
						return;
					}
					haxe.lang.Enum e = (haxe.lang.Enum) v;
					b.Append(useEnumIndex ? 'j' : 'w');
					serializeString(Type.getEnumName(((ValueType_TEnum) t).e));
					if (useEnumIndex)
					{
						b.Append(':').Append(e._hx_index);
					}
					else
					{
						serializeString(e.getTag());
					}
					Array ps = e.getParams();
					b.Append(':').Append(ps.length);
					foreach (object p in ps)
					{
						serialize(p);
					}
					return;
			}
			if (v is string s)
			{
				serializeString(s);
				return;
			}
			if (v is System.Type c)
			{
				b.Append(c.IsSubclassOf(typeof(haxe.lang.Enum)) ? 'B' : 'A');
				serializeString(Type.getClassName(c));
				return;
			}
			if (useCache && serializeRef(v))
			{
				return;
			}
			switch (v)
			{
				case DynamicObject _: b.Append('o'); serializeFields(v); return;
				case Array a:
					b.Append('a');
					for (int k = 0, nulls = 0; k <= a.length; k++)
					{
						if (k < a.length && a.__a[k] == null)
						{
							nulls++;
							continue;
						}
						b.Append(nulls == 0 ? "" : nulls == 1 ? "n" : "u" + nulls);
						nulls = 0;
						if (k < a.length)
						{
							serialize(a.__a[k]);
						}
					}
					b.Append('h');
					return;
				case List l:
					List<object> items = new List<object>();
					for (haxe.ds._List.ListNode n = l.h; n != null; n = n.next)
					{
						items.Add(n.item);
					}
					Items(items, 'l');
					return;
				case StringMap sm:
					b.Append('b');
					foreach (KeyValuePair<string, object> kv in sm._map)
					{
						serializeString(kv.Key);
						serialize(kv.Value);
					}
					b.Append('h');
					return;
				case IntMap im:
					b.Append('q');
					foreach (KeyValuePair<int, object> kv in im._map)
					{
						b.Append(':').Append(kv.Key);
						serialize(kv.Value);
					}
					b.Append('h');
					return;
				case Date date:
					b.Append('v').Append(Runtime.toString((date.date.ToUniversalTime().Ticks - Date.epochTicks) / 10000d));
					return;
				case haxe.io.Bytes bytes:
					string encoded = Convert.ToBase64String(bytes.b).TrimEnd('=').Replace('+', '%').Replace('/', ':');
					b.Append('s').Append(encoded.Length).Append(':').Append(encoded);
					return;
				case System.Array native:
					Items(native.Cast<object>(), 'a');
					return;
			}
			bool custom = Reflect.hasField(v, "hxSerialize");
			b.Append(custom ? 'C' : 'c');
			serializeString(Type.getClassName(v.GetType()));
			if (custom)
			{
				Runtime.callField(v, "hxSerialize", 336134320, new object[] { this });
				b.Append('g');
			}
			else
			{
				serializeFields(v);
			}
		}
	}

	/// <summary>Reads what Serializer and OrderedSerializer write.</summary>
	public class Unserializer : HxObject
	{
		private readonly string _buf;
		private int _pos;
		private readonly List<object> _cache = new List<object>();
		private readonly List<string> _strings = new List<string>();

		public Unserializer(string buf)
		{
			_buf = buf;
		}

		public static object run(string v)
		{
			return new Unserializer(v).unserialize();
		}

		private char Next()
		{
			if (_pos >= _buf.Length)
			{
				throw HaxeException.wrap("Invalid string size at " + _pos);
			}
			return _buf[_pos++];
		}

		private void Expect(char c)
		{
			if (Next() != c)
			{
				throw HaxeException.wrap("Invalid format at " + (_pos - 1) + ", '" + c + "' expected");
			}
		}

		private string Read(Func<char, bool> accept)
		{
			int start = _pos;
			while (_pos < _buf.Length && accept(_buf[_pos]))
			{
				_pos++;
			}
			return _buf.Substring(start, _pos - start);
		}

		private int Digits()
		{
			return int.Parse(Read(c => char.IsDigit(c) || c == '-'), CultureInfo.InvariantCulture);
		}

		private double Float()
		{
			return double.Parse(Read(c => char.IsDigit(c) || ".+-eE".IndexOf(c) >= 0), NumberStyles.Float, CultureInfo.InvariantCulture);
		}

		private T Cached<T>(T v)
		{
			_cache.Add(v);
			return v;
		}

		/// <summary>Reads items until the closing h.</summary>
		private void Until(char end, Action read)
		{
			// There is no end-of-input check here, so a truncated list, map or object stops with
			// an IndexOutOfRangeException. Haxe's Unserializer raises its own format error for an
			// object whose fields run past the end.
			while (_buf[_pos] != end)
			{
				read();
			}
			_pos++;
		}

		private object Fields(object o)
		{
			Until('g', () => Reflect.setField(o, Runtime.toString(unserialize()), unserialize()));
			return o;
		}

		private static object Create(System.Type t)
		{
			ConstructorInfo ctor = t.GetConstructor(new[] { typeof(EmptyObject) });
			return ctor != null ? ctor.Invoke(new object[] { EmptyObject.EMPTY }) : Activator.CreateInstance(t);
		}

		private static System.Type Resolve(string name)
		{
			return Type.resolve(name) ?? throw HaxeException.wrap("Class not found " + name);
		}

		private object Enum(System.Type e, string tag, int count)
		{
			object[] ps = Enumerable.Range(0, count).Select(i => unserialize()).ToArray();
			FieldInfo f = e.GetField(tag, BindingFlags.Public | BindingFlags.Static);
			if (f != null)
			{
				return Cached(f.GetValue(null));
			}
			MethodInfo m = e.GetMethod(tag, BindingFlags.Public | BindingFlags.Static) ?? throw HaxeException.wrap("Unknown enum constructor " + e.Name + "." + tag);
			return Cached(m.Invoke(null, m.GetParameters().Select((p, i) => Runtime.convert(ps[i], p.ParameterType)).ToArray()));
		}

		public object unserialize()
		{
			switch (Next())
			{
				case 'n': return null;
				case 't': return true;
				case 'f': return false;
				case 'z': return 0;
				case 'i': return Digits();
				case 'd': return Float();
				case 'k': return double.NaN;
				case 'm': return double.NegativeInfinity;
				case 'p': return double.PositiveInfinity;
				case 'R': return _strings[Digits()];
				case 'r': return _cache[Digits()];
				case 'y':
					int len = Digits();
					Expect(':');
					string s = Uri.UnescapeDataString(_buf.Substring(_pos, len));
					_pos += len;
					_strings.Add(s);
					return s;
				case 'a':
					Array a = Cached(new Array<object>());
					Until('h', () =>
					{
						if (_buf[_pos] == 'u')
						{
							_pos++;
							a.__set(a.length + Digits() - 1, null);
						}
						else
						{
							a.push(unserialize());
						}
					});
					return a;
				case 'o': return Fields(Cached(new DynamicObject()));
				case 'c': return Fields(Cached(Create(Resolve(Runtime.toString(unserialize())))));
				case 'C':
					object o = Cached(Create(Resolve(Runtime.toString(unserialize()))));
					Runtime.callField(o, "hxUnserialize", 112843575, new object[] { this });
					Expect('g');
					return o;
				case 'w':
					System.Type we = Resolve(Runtime.toString(unserialize()));
					string tag = Runtime.toString(unserialize());
					Expect(':');
					return Enum(we, tag, Digits());
				case 'j':
					System.Type je = Resolve(Runtime.toString(unserialize()));
					Expect(':');
					int index = Digits();
					Expect(':');
					string[] tags = (string[]) je.GetField("__hx_constructs", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).GetValue(null);
					return Enum(je, tags[index], Digits());
				case 'l':
					List l = Cached(new List());
					Until('h', () => l.add(unserialize()));
					return l;
				case 'b':
					StringMap sm = Cached(new StringMap());
					Until('h', () => sm.set(Runtime.toString(unserialize()), unserialize()));
					return sm;
				case 'q':
					IntMap im = Cached(new IntMap());
					Until('h', () =>
					{
						Expect(':');
						int k = Digits();
						im.set(k, unserialize());
					});
					return im;
				// Only the milliseconds-since-epoch float is read. Haxe's Unserializer also
				// accepts a v followed by a date written as "YYYY-MM-DD hh:mm:ss", which here
				// fails in Float.
				case 'v': return Cached(new Date(new DateTime(Date.epochTicks + (long) (Float() * 10000), DateTimeKind.Utc).ToLocalTime()));
				case 's':
					int n = Digits();
					Expect(':');
					string chars = _buf.Substring(_pos, n).Replace('%', '+').Replace(':', '/');
					_pos += n;
					return Cached(new haxe.io.Bytes(Convert.FromBase64String(chars.PadRight((n + 3) / 4 * 4, '='))));
				case 'A':
				case 'B':
					return Resolve(Runtime.toString(unserialize()));
				case 'x': throw HaxeException.wrap(unserialize());
			}
			// An ObjectMap, which Haxe writes with the letter M, has no case above and ends here
			// as an invalid char.
			throw HaxeException.wrap("Invalid char " + _buf[_pos - 1] + " at position " + (_pos - 1));
		}
	}

	public static class Json
	{
		public static object parse(string text)
		{
			// Text after the first value is never looked at, so trailing garbage is accepted.
			// Haxe's Json.parse throws on anything but whitespace after the value.
			return new haxe.format.JsonParser(text).parseRec();
		}

		public static string stringify(object value)
		{
			return haxe.format.JsonPrinter.print(value, null, null);
		}
	}

	public static class Log
	{
		/// <summary>Until the program sets its own, traces go to the console.</summary>
		public static Function trace = new ConsoleTrace();

		private class ConsoleTrace : Function
		{
			public ConsoleTrace() : base(2, 0)
			{
			}

			public override object __hx_invoke2_o(double f1, object v, double f2, object infos)
			{
				// Any customParams in infos are left out. Haxe's default trace appends each of
				// them after a comma.
				Console.WriteLine(Runtime.toString(Reflect.field(infos, "fileName")) + ":" + Runtime.toString(Reflect.field(infos, "lineNumber")) + ": " + Std.@string(v));
				return null;
			}
		}
	}
}

namespace haxe.format
{
	/// <summary>Reads JSON into anonymous objects, Array&lt;object&gt;, strings, numbers (int when
	/// integral and within int range), booleans and null.</summary>
	public class JsonParser
	{
		private readonly string _s;
		private int _pos;

		public JsonParser(string str)
		{
			_s = str;
		}

		private char Skip()
		{
			while (_pos < _s.Length && char.IsWhiteSpace(_s[_pos]))
			{
				_pos++;
			}
			return _pos < _s.Length ? _s[_pos] : '\0';
		}

		private Exception Error()
		{
			return HaxeException.wrap("Invalid char " + (_pos < _s.Length ? _s[_pos].ToString() : "EOF") + " at position " + _pos);
		}

		private void List(char end, Action item)
		{
			_pos++;
			if (Skip() == end)
			{
				_pos++;
				return;
			}
			while (true)
			{
				item();
				char c = Skip();
				_pos++;
				if (c == end)
				{
					return;
				}
				if (c != ',')
				{
					_pos--;
					throw Error();
				}
			}
		}

		public object parseRec()
		{
			char c = Skip();
			switch (c)
			{
				case '{':
					DynamicObject o = new DynamicObject();
					List('}', () =>
					{
						if (Skip() != '"')
						{
							throw Error();
						}
						string key = (string) parseRec();
						if (Skip() != ':')
						{
							throw Error();
						}
						_pos++;
						Reflect.setField(o, key, parseRec());
					});
					return o;
				case '[':
					Array a = new Array<object>();
					List(']', () => a.push(parseRec()));
					return a;
				case '"':
					StringBuilder sb = new StringBuilder();
					for (_pos++; _s[_pos] != '"'; _pos++)
					{
						if (_s[_pos] != '\\')
						{
							sb.Append(_s[_pos]);
							continue;
						}
						char e = _s[++_pos];
						int at = "\"\\/bfnrt".IndexOf(e);
						if (at < 0 && e != 'u')
						{
							throw Error();
						}
						sb.Append(e == 'u' ? (char) Convert.ToInt32(_s.Substring(_pos + 1, 4), 16) : "\"\\/\b\f\n\r\t"[at]);
						_pos += e == 'u' ? 4 : 0;
					}
					_pos++;
					return sb.ToString();
			}
			foreach (KeyValuePair<string, object> word in new[] { new KeyValuePair<string, object>("true", true), new KeyValuePair<string, object>("false", false), new KeyValuePair<string, object>("null", null) })
			{
				if (string.CompareOrdinal(_s, _pos, word.Key, 0, word.Key.Length) == 0)
				{
					_pos += word.Key.Length;
					return word.Value;
				}
			}
			int start = _pos;
			while (_pos < _s.Length && (char.IsDigit(_s[_pos]) || "+-.eE".IndexOf(_s[_pos]) >= 0))
			{
				_pos++;
			}
			string num = _s.Substring(start, _pos - start);
			int i;
			double d;
			if (int.TryParse(num, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out i))
			{
				return i;
			}
			if (num.Length > 0 && double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
			{
				return d;
			}
			_pos = start;
			throw Error();
		}
	}

	/// <summary>Writes JSON: objects by their fields (functions left out), maps by their keys,
	/// enums by their index, non-finite numbers as null.</summary>
	public static class JsonPrinter
	{
		public static string print(object o, object replacer, string space)
		{
			StringBuilder sb = new StringBuilder();
			// The replacer and space arguments are ignored. Output is always compact, with no
			// indentation and no replacer applied, unlike Haxe's JsonPrinter.
			Write(sb, o);
			return sb.ToString();
		}

		private static void Write(StringBuilder sb, object v)
		{
			switch (v)
			{
				case null: sb.Append("null"); return;
				case bool b: sb.Append(b ? "true" : "false"); return;
				case double d when double.IsNaN(d) || double.IsInfinity(d): sb.Append("null"); return;
				case int _:
				case double _: sb.Append(Runtime.toString(v)); return;
				case string s: Quote(sb, s); return;
				case haxe.lang.Enum e: sb.Append(e._hx_index); return;
				case Array a:
					sb.Append('[');
					for (int i = 0; i < a.length; i++)
					{
						Write(sb.Append(i == 0 ? "" : ","), a.__a[i]);
					}
					sb.Append(']');
					return;
				case StringMap m:
					Object(sb, m._map.Keys, k => m.get(k));
					return;
			}
			Object(sb, Reflect.fields(v).Cast<string>(), k => Reflect.field(v, k));
		}

		private static void Object(StringBuilder sb, IEnumerable<string> keys, Func<string, object> value)
		{
			sb.Append('{');
			bool first = true;
			foreach (string k in keys)
			{
				object x = value(k);
				if (x is Function)
				{
					continue;
				}
				Quote(sb.Append(first ? "" : ","), k);
				Write(sb.Append(':'), x);
				first = false;
			}
			sb.Append('}');
		}

		private static void Quote(StringBuilder sb, string s)
		{
			sb.Append('"');
			foreach (char c in s)
			{
				int at = "\"\\\b\f\n\r\t".IndexOf(c);
				sb.Append(at >= 0 ? "\\" + "\"\\bfnrt"[at] : c < ' ' ? "\\u" + ((int) c).ToString("x4") : c.ToString());
			}
			sb.Append('"');
		}
	}
}
