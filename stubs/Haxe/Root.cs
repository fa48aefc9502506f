// Replaces the Haxe runtime's standard classes (haxe.root): Reflect, Std, Type with ValueType,
// StringBuf, Date, EReg, the DynamicObject abstract's helpers and the File and JsonValue types the
// generated JsonParser works on.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using haxe.lang;

namespace haxe.root
{
	public static class Reflect
	{
		public static object field(object o, string field)
		{
			return o == null ? null : Runtime.getField(o, field, FieldLookup.hash(field), false);
		}

		public static bool hasField(object o, string field)
		{
			HxObject hx = o as HxObject;
			if (hx != null)
			{
				return hx.__hx_getField(field, FieldLookup.hash(field), false, true, false) != Runtime.undefined;
			}
			return o != null && Runtime.slowGetField(o, field, false, true) != Runtime.undefined;
		}

		public static void setField(object o, string field, object value)
		{
			Runtime.setField(o, field, FieldLookup.hash(field), value);
		}

		public static bool deleteField(object o, string field)
		{
			DynamicObject d = o as DynamicObject;
			return d != null && d.__hx_deleteField(FieldLookup.hash(field));
		}

		public static Array<object> fields(object o)
		{
			Array<object> names = new Array<object>();
			HxObject hx = o as HxObject;
			if (hx != null)
			{
				hx.__hx_getFields(names);
			}
			else if (o != null)
			{
				Runtime.reflectFields(o, names);
			}
			return names;
		}

		public static int compare(object a, object b)
		{
			return Runtime.compare(a, b);
		}

		public static object callMethod(object o, object func, Array args)
		{
			return ((Function) func).__hx_invokeDynamic(args.Cast<object>().ToArray());
		}
	}

	public static class Std
	{
		public static string @string(object s)
		{
			return s == null ? "null" : Runtime.toString(s);
		}

		/// <summary>Reads a leading decimal or 0x hexadecimal integer; null when there is none.</summary>
		public static object parseInt(string x)
		{
			Match m = x == null ? Match.Empty : Regex.Match(x, @"^\s*([+-]?)(0[xX]([0-9a-fA-F]+)|[0-9]+)");
			if (!m.Success)
			{
				return null;
			}
			long v = m.Groups[3].Success ? long.Parse(m.Groups[3].Value, NumberStyles.HexNumber) : long.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture);
			return unchecked((int) (m.Groups[1].Value == "-" ? -v : v));
		}

		/// <summary>Reads a leading decimal number; NaN when there is none.</summary>
		public static double parseFloat(string x)
		{
			Match m = x == null ? Match.Empty : Regex.Match(x, @"^\s*[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
			return m.Success ? double.Parse(m.Value, NumberStyles.Float, CultureInfo.InvariantCulture) : double.NaN;
		}

		public static int random(int x)
		{
			return x <= 0 ? 0 : Math.rand.Next(x);
		}
	}

	public class ValueType : haxe.lang.Enum
	{
		public static readonly ValueType TNull = new ValueType(0), TInt = new ValueType(1), TFloat = new ValueType(2), TBool = new ValueType(3), TObject = new ValueType(4), TFunction = new ValueType(5), TUnknown = new ValueType(8);
		private static readonly string[] __hx_constructs = { "TNull", "TInt", "TFloat", "TBool", "TObject", "TFunction", "TClass", "TEnum", "TUnknown" };

		protected ValueType(int index) : base(index)
		{
		}

		public override string getTag()
		{
			return __hx_constructs[_hx_index];
		}
	}

	public sealed class ValueType_TClass : ValueType
	{
		public readonly System.Type c;

		public ValueType_TClass(System.Type c) : base(6)
		{
			this.c = c;
		}
	}

	public sealed class ValueType_TEnum : ValueType
	{
		public readonly System.Type e;

		public ValueType_TEnum(System.Type e) : base(7)
		{
			this.e = e;
		}
	}

	public static class Type
	{
		public static ValueType @typeof(object v)
		{
			switch (v)
			{
				case null: return ValueType.TNull;
				case int _: return ValueType.TInt;
				case double d: return Runtime.isInt(d) && !(d == 0 && double.IsNegative(d)) ? ValueType.TInt : ValueType.TFloat;
				case bool _: return ValueType.TBool;
				case System.Type _: return ValueType.TObject;
				case DynamicObject _: return ValueType.TObject;
				case Function _: return ValueType.TFunction;
				case haxe.lang.Enum e: return new ValueType_TEnum(enumOf(e.GetType()));
			}
			return new ValueType_TClass(v.GetType());
		}

		private static System.Type enumOf(System.Type t)
		{
			while (t.BaseType != typeof(haxe.lang.Enum))
			{
				t = t.BaseType;
			}
			return t;
		}

		public static bool enumEq(object a, object b)
		{
			haxe.lang.Enum x = a as haxe.lang.Enum, y = b as haxe.lang.Enum;
			if (x == null || y == null)
			{
				return Runtime.eq(a, b);
			}
			if (x._hx_index != y._hx_index || enumOf(x.GetType()) != enumOf(y.GetType()))
			{
				return false;
			}
			Array p = x.getParams(), q = y.getParams();
			for (int i = 0; i < p.length; i++)
			{
				if (!enumEq(p.__a[i], q.__a[i]))
				{
					return false;
				}
			}
			return true;
		}

		public static string enumConstructor(object e)
		{
			return ((haxe.lang.Enum) e).getTag();
		}

		public static int enumIndex(object e)
		{
			return ((haxe.lang.Enum) e)._hx_index;
		}

		public static Array enumParameters(object e)
		{
			return ((haxe.lang.Enum) e).getParams();
		}

		public static System.Type getClass(object o)
		{
			return o == null || o is DynamicObject ? null : o.GetType();
		}

		/// <summary>Haxe's path of a class: top-level classes ("haxe.root.X") lose the package, and
		/// the typed forms of Array and the maps are named as the class itself.</summary>
		public static string getClassName(System.Type c)
		{
			if (c == typeof(string))
			{
				return "String";
			}
			string name = (c.IsGenericType ? c.GetGenericTypeDefinition() : c).FullName.Split('`')[0];
			return name.StartsWith("haxe.root.") ? name.Substring(10) : name;
		}

		public static string getEnumName(System.Type e)
		{
			return getClassName(e);
		}

		/// <summary>The class or enum of a Haxe path, as getClassName writes it.</summary>
		internal static System.Type resolve(string name)
		{
			if (name == "String")
			{
				return typeof(string);
			}
			string full = name.Contains('.') ? name : "haxe.root." + name;
			return typeof(Type).Assembly.GetType(full) ?? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(full)).FirstOrDefault(t => t != null);
		}
	}

	/// <summary>
	/// Unlike Haxe's StringBuf, this offers no add, addChar or addSub and no length; text goes
	/// straight into the StringBuilder b.
	/// </summary>
	public class StringBuf
	{
		public StringBuilder b = new StringBuilder();

		public string toString()
		{
			return b.ToString();
		}
	}

	/// <summary>
	/// Only the DateTime is held. Haxe's Date accessors and constructors, such as getTime,
	/// getFullYear, now and fromTime, have no counterpart here.
	/// </summary>
	public class Date
	{
		public static readonly long epochTicks = new DateTime(1970, 1, 1).Ticks;
		public DateTime date;

		public Date(DateTime date)
		{
			this.date = date;
		}
	}

	public class EReg
	{
		private readonly Regex _regex;

		/// <summary>
		/// Only the i and m option letters change the Regex; any other letter in opt is ignored.
		/// </summary>
		public EReg(string r, string opt)
		{
			_regex = new Regex(r, (opt.Contains('i') ? RegexOptions.IgnoreCase : 0) | (opt.Contains('m') ? RegexOptions.Multiline : 0));
		}

		/// <summary>
		/// Nothing about the match is stored, so there is no counterpart here to Haxe's matched,
		/// matchedLeft or matchedPos.
		/// </summary>
		public bool match(string s)
		{
			return _regex.IsMatch(s);
		}
	}

	/// <summary>Helpers of the DynamicObject abstract; a class, so both its full path and
	/// "_DynamicObject.DynamicObject_Impl_" under "using haxe.root" reach it.</summary>
	public static class _DynamicObject
	{
		public static class DynamicObject_Impl_
		{
			/// <summary>The field names in ordinal order, so every visit follows the same order.</summary>
			public static Array<object> orderedKeys(object o)
			{
				return new Array<object>(Reflect.fields(o).Cast<object>().OrderBy(k => (string) k, StringComparer.Ordinal).ToArray());
			}

			public static object make(string key, object value)
			{
				DynamicObject o = new DynamicObject();
				Reflect.setField(o, key, value);
				return o;
			}
		}
	}

	/// <summary>A source text the JSON parser reads; positions are shown as line and columns.</summary>
	public class File
	{
		public string content;

		public File(string content)
		{
			this.content = content;
		}

		public string formatPosition(int min, int max)
		{
			int line = content.Take(min).Count(c => c == '\n') + 1;
			int start = content.LastIndexOf('\n', System.Math.Max(min - 1, 0)) + 1;
			return "line " + line + ": characters " + (min - start + 1) + "-" + (max - start + 1);
		}
	}

	/// <summary>A parsed JSON node; JsonTools reads it by index.</summary>
	public class JsonValue : haxe.lang.Enum
	{
		protected JsonValue(int index) : base(index)
		{
		}

		public static JsonValue JString(string s) { return new JsonValue_JString(s); }
		public static JsonValue JInt(int i) { return new JsonValue_JInt(i); }
		public static JsonValue JFloat(double f) { return new JsonValue_JFloat(f); }
		public static JsonValue JBool(bool b) { return new JsonValue_JBool(b); }
		public static JsonValue JArray(Array a) { return new JsonValue_JArray(a); }
		public static JsonValue JObject(Array o) { return new JsonValue_JObject(o); }
	}

	public sealed class JsonValue_JString : JsonValue { public readonly string s; public JsonValue_JString(string s) : base(0) { this.s = s; } }
	public sealed class JsonValue_JInt : JsonValue { public readonly int i; public JsonValue_JInt(int i) : base(1) { this.i = i; } }
	public sealed class JsonValue_JFloat : JsonValue { public readonly double f; public JsonValue_JFloat(double f) : base(2) { this.f = f; } }
	public sealed class JsonValue_JBool : JsonValue { public readonly bool b; public JsonValue_JBool(bool b) : base(3) { this.b = b; } }
	public sealed class JsonValue_JArray : JsonValue { public readonly Array a; public JsonValue_JArray(Array a) : base(4) { this.a = a; } }
	public sealed class JsonValue_JObject : JsonValue { public readonly Array o; public JsonValue_JObject(Array o) : base(5) { this.o = o; } }
}
