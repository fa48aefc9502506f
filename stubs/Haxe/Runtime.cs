// Replaces the Haxe runtime (haxe.lang.Runtime): dynamic field get/set/call by name and hash, through
// the generated __hx_ overrides for Haxe objects and through .NET reflection for any other object;
// the conversions, equality, comparison and string concatenation of dynamic values.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using haxe.root;
using Array = haxe.root.Array;
using Type = System.Type;

namespace haxe.lang
{
	public static class Runtime
	{
		/// <summary>Marks an absent field (hasField checks) and an argument carried as a double.</summary>
		public static readonly object undefined = new object();

		private const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;
		private static readonly Dictionary<(Type, string), MemberInfo[]> _members = new Dictionary<(Type, string), MemberInfo[]>();

		public static object getField(object o, string field, int hash, bool throwErrors)
		{
			HxObject hx = o as HxObject;
			if (hx != null)
			{
				return hx.__hx_getField(field, hash, throwErrors, false, false);
			}
			return slowGetField(o, field, throwErrors, false);
		}

		public static double getField_f(object o, string field, int hash, bool throwErrors)
		{
			HxObject hx = o as HxObject;
			return hx != null ? hx.__hx_getField_f(field, hash, throwErrors, false) : toDouble(slowGetField(o, field, throwErrors, false));
		}

		public static object setField(object o, string field, int hash, object value)
		{
			HxObject hx = o as HxObject;
			return hx != null ? hx.__hx_setField(field, hash, value, false) : slowSetField(o, field, value);
		}

		public static double setField_f(object o, string field, int hash, double value)
		{
			HxObject hx = o as HxObject;
			if (hx != null)
			{
				return hx.__hx_setField_f(field, hash, value, false);
			}
			slowSetField(o, field, value);
			return value;
		}

		public static object callField(object o, string field, int hash, object[] args)
		{
			HxObject hx = o as HxObject;
			return hx != null ? hx.__hx_invokeField(field, hash, args ?? new object[0]) : slowCallField(o, field, args);
		}

		private static MemberInfo[] Find(Type t, string name)
		{
			lock (_members)
			{
				MemberInfo[] found;
				if (!_members.TryGetValue((t, name), out found))
				{
					// The most derived declaration comes first, so a member hidden with "new" is
					// reached in its derived form.
					found = t.GetMember(name, Members).OrderByDescending(m => Depth(m.DeclaringType)).ToArray();
					_members[(t, name)] = found;
				}
				return found;
			}
		}

		private static int Depth(Type t)
		{
			int d = 0;
			for (; t != null; t = t.BaseType)
			{
				d++;
			}
			return d;
		}

		public static object slowGetField(object o, string field, bool throwErrors, bool isCheck)
		{
			if (o == null)
			{
				throw HaxeException.wrap("Null access ." + field);
			}
			string s = o as string;
			if (s != null && field == "length")
			{
				return s.Length;
			}
			// Fields and properties are looked up on the object's own type even when the object is
			// a class (a Type), so a class's static members are not read here, nor set in
			// slowSetField, unlike the Haxe runtime, which reads and writes static members when it
			// is given a class; in this stub only slowCallField reaches a class's static members.
			foreach (MemberInfo m in Find(o.GetType(), field))
			{
				switch (m)
				{
					case FieldInfo f: return f.GetValue(o);
					case PropertyInfo p when p.GetIndexParameters().Length == 0: return p.GetValue(o);
					case MethodInfo _: return new Closure(o, field, FieldLookup.hash(field));
				}
			}
			if (isCheck)
			{
				return undefined;
			}
			if (throwErrors)
			{
				throw HaxeException.wrap("Field not found: " + field);
			}
			return null;
		}

		public static object slowSetField(object o, string field, object value)
		{
			foreach (MemberInfo m in Find(o.GetType(), field))
			{
				switch (m)
				{
					case FieldInfo f:
						f.SetValue(o, convert(value, f.FieldType));
						return value;
					case PropertyInfo p when p.CanWrite:
						p.SetValue(o, convert(value, p.PropertyType));
						return value;
				}
			}
			throw HaxeException.wrap("Cannot set field " + field + " of " + o.GetType().Name);
		}

		/// <summary>Calls a .NET method by name, the arguments converted to its parameter types; on a class
		/// (a closure of a static function) its static method.</summary>
		public static object slowCallField(object self, string field, object[] dynargs)
		{
			object[] args = dynargs ?? new object[0];
			Type type = self as Type;
			foreach (MemberInfo m in type != null ? type.GetMember(field, BindingFlags.Public | BindingFlags.Static) : Find(self.GetType(), field))
			{
				MethodInfo mi = m as MethodInfo;
				ParameterInfo[] ps = mi?.GetParameters();
				if (mi == null || mi.IsGenericMethodDefinition || ps.Length < args.Length || ps.Skip(args.Length).Any(p => !p.HasDefaultValue))
				{
					continue;
				}
				object[] call = new object[ps.Length];
				for (int i = 0; i < ps.Length; i++)
				{
					call[i] = i < args.Length ? convert(args[i], ps[i].ParameterType) : ps[i].DefaultValue;
				}
				try
				{
					return mi.Invoke(type != null ? null : self, call);
				}
				catch (TargetInvocationException e)
				{
					System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			Function fn = slowGetField(self, field, false, false) as Function;
			if (fn == null)
			{
				throw HaxeException.wrap("Method not found: " + field);
			}
			return fn.__hx_invokeDynamic(args);
		}

		/// <summary>Names of the public fields and properties of a plain object.</summary>
		internal static void reflectFields(object o, Array into)
		{
			foreach (MemberInfo m in o.GetType().GetMembers(Members))
			{
				if (m is FieldInfo || m is PropertyInfo p && p.GetIndexParameters().Length == 0)
				{
					into.push(m.Name);
				}
			}
		}

		internal static object convert(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v))
			{
				return v == null && t.IsValueType ? Activator.CreateInstance(t) : v;
			}
			if (t.IsArray && v is haxe.root.Array a)
			{
				System.Array native = System.Array.CreateInstance(t.GetElementType(), a.length);
				for (int i = 0; i < a.length; i++)
				{
					native.SetValue(convert(a.__a[i], t.GetElementType()), i);
				}
				return native;
			}
			if (t == typeof(int))
			{
				return toInt(v);
			}
			if (t == typeof(double))
			{
				return toDouble(v);
			}
			if (t == typeof(bool))
			{
				return toBool(v);
			}
			if (t == typeof(string))
			{
				return toString(v);
			}
			return v is IConvertible && typeof(IConvertible).IsAssignableFrom(t) ? Convert.ChangeType(v, t, CultureInfo.InvariantCulture) : v;
		}

		public static T genericCast<T>(object o)
		{
			return o is T t ? t : (T) convert(o, typeof(T));
		}

		public static T safeCast<T>(object o)
		{
			return (T) o;
		}

		public static object box(double d)
		{
			return d;
		}

		public static bool isInt(object o)
		{
			return o is int || o is double d && d == System.Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue;
		}

		private static bool IsNumber(object o)
		{
			return o is int || o is double || o is long || o is float || o is uint || o is short || o is byte;
		}

		public static int toInt(object o)
		{
			switch (o)
			{
				case null: return 0;
				case int i: return i;
				case double d: return (int) d;
				case bool b: return b ? 1 : 0;
				case string s: return (int) double.Parse(s, CultureInfo.InvariantCulture);
				default: return Convert.ToInt32(o, CultureInfo.InvariantCulture);
			}
		}

		public static double toDouble(object o)
		{
			switch (o)
			{
				case null: return 0;
				case double d: return d;
				case int i: return i;
				case string s: return double.Parse(s, CultureInfo.InvariantCulture);
				default: return Convert.ToDouble(o, CultureInfo.InvariantCulture);
			}
		}

		public static bool toBool(object o)
		{
			return o != null && (o is bool b ? b : toDouble(o) != 0);
		}

		/// <summary>Haxe's Std.string: doubles in shortest form ("3", "0.5"), objects by their toString.</summary>
		public static string toString(object o)
		{
			switch (o)
			{
				case null: return null;
				case string s: return s;
				case bool b: return b ? "true" : "false";
				case double d:
					return double.IsNaN(d) ? "NaN" : double.IsInfinity(d) ? (d > 0 ? "Infinity" : "-Infinity") : d.ToString("R", CultureInfo.InvariantCulture);
				case IConvertible c: return c.ToString(CultureInfo.InvariantCulture);
				case Enum e: return e.toString();
			}
			MethodInfo m = Find(o.GetType(), "toString").OfType<MethodInfo>().FirstOrDefault(x => x.GetParameters().Length == 0);
			return m != null ? (string) m.Invoke(o, null) : o.GetType().FullName;
		}

		public static string concat(object a, object b)
		{
			return haxe.root.Std.@string(a) + haxe.root.Std.@string(b);
		}

		public static object plus(object a, object b)
		{
			if (a is string || b is string)
			{
				return concat(a, b);
			}
			if (a is int x && b is int y)
			{
				return x + y;
			}
			return toDouble(a) + toDouble(b);
		}

		public static bool eq(object a, object b)
		{
			if (a == b)
			{
				return true;
			}
			if (a == null || b == null)
			{
				return false;
			}
			if (IsNumber(a) && IsNumber(b))
			{
				return toDouble(a) == toDouble(b);
			}
			return a.Equals(b);
		}

		public static bool valEq(object a, object b)
		{
			return eq(a, b);
		}

		public static bool typeEq(Type a, Type b)
		{
			return a == b;
		}

		public static int compare(object a, object b)
		{
			if (a is string s)
			{
				return string.CompareOrdinal(s, b as string);
			}
			return toDouble(a).CompareTo(toDouble(b));
		}
	}
}
