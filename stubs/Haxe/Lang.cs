// Replaces the Haxe runtime (haxe.lang): the base object with by-name/by-hash field access, anonymous
// objects, functions and closures, enums, exceptions and the field-name hash table. Written from the
// calls the generated shared logic (002) and the client (001) make.
using System;
using System.Collections.Generic;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using System.Text;
using haxe.root;
using Array = haxe.root.Array;

namespace haxe.lang
{
	public interface IHxObject
	{
	}

	public class EmptyObject
	{
		public static readonly EmptyObject EMPTY = new EmptyObject();
	}

	/// <summary>An optional value; the code only passes its default (no value).</summary>
	public struct Null<T>
	{
		public readonly T @value;
		public readonly bool hasValue;
	}

	/// <summary>
	/// Base of generated classes. The generated overrides answer their own fields by hash and end in
	/// these defaults, which reach what the class declares otherwise through .NET reflection.
	/// </summary>
	public class HxObject : IHxObject
	{
		public HxObject()
		{
		}

		public HxObject(EmptyObject empty)
		{
		}

		public virtual object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			return Runtime.slowGetField(this, field, throwErrors, isCheck);
		}

		public virtual double __hx_getField_f(string field, int hash, bool throwErrors, bool handleProperties)
		{
			return Runtime.toDouble(__hx_getField(field, hash, throwErrors, false, handleProperties));
		}

		public virtual object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			return Runtime.slowSetField(this, field, value);
		}

		public virtual double __hx_setField_f(string field, int hash, double value, bool handleProperties)
		{
			__hx_setField(field, hash, value, handleProperties);
			return value;
		}

		public virtual object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			return Runtime.slowCallField(this, field, dynargs);
		}

		// The generated overrides name their argument Array, Array<object> or Array<string>; the
		// three are visited in turn (Array<object>, then Array, then Array<string>), so each
		// class's own list is added once.
		public virtual void __hx_getFields(Array<object> baseArr)
		{
			__hx_getFields((Array) baseArr);
		}

		public virtual void __hx_getFields(Array baseArr)
		{
			Array<string> names = new Array<string>();
			__hx_getFields(names);
			for (int i = 0; i < names.length; i++)
			{
				baseArr.push(names.__a[i]);
			}
		}

		public virtual void __hx_getFields(Array<string> baseArr)
		{
		}
	}

	/// <summary>Anonymous object: its fields are kept by hash, the names live in FieldLookup.</summary>
	public class DynamicObject : HxObject
	{
		private readonly Dictionary<int, object> _fields = new Dictionary<int, object>();

		public DynamicObject()
		{
		}

		public DynamicObject(int[] hashes, object[] values, int[] floatHashes, double[] floatValues)
		{
			for (int i = 0; i < hashes.Length; i++)
			{
				_fields[hashes[i]] = values[i];
			}
			for (int i = 0; i < floatHashes.Length; i++)
			{
				_fields[floatHashes[i]] = floatValues[i];
			}
		}

		public override object __hx_getField(string field, int hash, bool throwErrors, bool isCheck, bool handleProperties)
		{
			object v;
			if (_fields.TryGetValue(hash, out v))
			{
				return v;
			}
			return isCheck ? Runtime.undefined : null;
		}

		public override object __hx_setField(string field, int hash, object value, bool handleProperties)
		{
			if (field != null)
			{
				FieldLookup.register(field, hash);
			}
			_fields[hash] = value;
			return value;
		}

		public override object __hx_invokeField(string field, int hash, object[] dynargs)
		{
			return ((Function) __hx_getField(field, hash, true, false, false)).__hx_invokeDynamic(dynargs);
		}

		public bool __hx_deleteField(int hash)
		{
			return _fields.Remove(hash);
		}

		public override void __hx_getFields(Array baseArr)
		{
			List<int> hashes = new List<int>(_fields.Keys);
			hashes.Sort();
			foreach (int h in hashes)
			{
				baseArr.push(FieldLookup.lookupHash(h));
			}
		}

		public string toString()
		{
			StringBuilder sb = new StringBuilder("{ ");
			Array names = Reflect.fields(this);
			for (int i = 0; i < names.length; i++)
			{
				string name = (string) names.__a[i];
				sb.Append(i == 0 ? "" : ", ").Append(name).Append(" : ").Append(Std.@string(Reflect.field(this, name)));
			}
			return sb.Append(" }").ToString();
		}
	}

	/// <summary>
	/// Field names by hash: h = h*223 + c over the chars with 32-bit wrap, sign bit cleared. Names
	/// are learned from every name set at run time and from the string literals and member names
	/// of the program's assemblies, read when a hash is first missed.
	/// </summary>
	public static class FieldLookup
	{
		private static readonly Dictionary<int, string> _names = new Dictionary<int, string>();
		private static readonly HashSet<System.Reflection.Assembly> _read = new HashSet<System.Reflection.Assembly>();

		private static int Hash(string s)
		{
			int h = 0;
			foreach (char c in s)
			{
				h = unchecked(h * 223 + c);
			}
			return h & 0x7FFFFFFF;
		}

		public static int hash(string s)
		{
			// No name (a null key, as generated code reads a map at a key it may not have) finds no field.
			if (s == null)
			{
				return 0;
			}
			int h = Hash(s);
			register(s, h);
			return h;
		}

		internal static void register(string name, int h)
		{
			lock (_names)
			{
				_names[h] = name;
			}
		}

		public static string lookupHash(int h)
		{
			lock (_names)
			{
				string name;
				if (!_names.TryGetValue(h, out name))
				{
					foreach (System.Reflection.Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					{
						string n = a.GetName().Name;
						if (_read.Add(a) && !a.IsDynamic && a.Location != "" && !n.StartsWith("System") && !n.StartsWith("Microsoft") && !n.StartsWith("xunit"))
						{
							Read(a);
						}
					}
				}
				if (!_names.TryGetValue(h, out name))
				{
					throw HaxeException.wrap("Field not found for hash " + h);
				}
				return name;
			}
		}

		private static void Read(System.Reflection.Assembly a)
		{
			using (PEReader pe = new PEReader(System.IO.File.OpenRead(a.Location)))
			{
				MetadataReader md = pe.GetMetadataReader();
				for (UserStringHandle u = MetadataTokens.UserStringHandle(1); !u.IsNil; u = md.GetNextHandle(u))
				{
					string s = md.GetUserString(u);
					_names.TryAdd(Hash(s), s);
				}
				foreach (FieldDefinitionHandle f in md.FieldDefinitions)
				{
					string s = md.GetString(md.GetFieldDefinition(f).Name);
					_names.TryAdd(Hash(s), s);
				}
			}
		}
	}

	/// <summary>
	/// Function value. Each argument travels as a (double, object) pair; the object slot holding
	/// Runtime.undefined means the double carries it. A closure overrides the _o (type 0) or the
	/// _f (type 1) call of its own arity, or __hx_invokeDynamic; the others forward to it.
	/// </summary>
	public class Function
	{
		private int _arity;
		private int _type;

		public Function()
		{
		}

		public Function(int arity, int type)
		{
			__hx_ctor(arity, type);
		}

		public void __hx_ctor(int arity, int type)
		{
			_arity = arity;
			_type = type;
		}

		private static object A(double f, object o)
		{
			return o == Runtime.undefined ? f : o;
		}

		private object O(int n, object[] args)
		{
			return _type == 1 && n == _arity ? Runtime.box(F(n, args)) : __hx_invokeDynamic(args);
		}

		private double F(int n, object[] args)
		{
			switch (_type == 0 && n == _arity ? n : -1)
			{
				case 0: return Runtime.toDouble(__hx_invoke0_o());
				case 1: return Runtime.toDouble(__hx_invoke1_o(0, args[0]));
				case 2: return Runtime.toDouble(__hx_invoke2_o(0, args[0], 0, args[1]));
				case 3: return Runtime.toDouble(__hx_invoke3_o(0, args[0], 0, args[1], 0, args[2]));
			}
			switch (_type == 1 && n == _arity ? n : -1)
			{
				case 0: return __hx_invoke0_f();
				case 1: return __hx_invoke1_f(0, args[0]);
				case 2: return __hx_invoke2_f(0, args[0], 0, args[1]);
				case 3: return __hx_invoke3_f(0, args[0], 0, args[1], 0, args[2]);
			}
			return Runtime.toDouble(__hx_invokeDynamic(args));
		}

		public virtual object __hx_invoke0_o() { return O(0, new object[0]); }
		public virtual double __hx_invoke0_f() { return F(0, new object[0]); }
		public virtual object __hx_invoke1_o(double f1, object o1) { return O(1, new[] { A(f1, o1) }); }
		public virtual double __hx_invoke1_f(double f1, object o1) { return F(1, new[] { A(f1, o1) }); }
		public virtual object __hx_invoke2_o(double f1, object o1, double f2, object o2) { return O(2, new[] { A(f1, o1), A(f2, o2) }); }
		public virtual double __hx_invoke2_f(double f1, object o1, double f2, object o2) { return F(2, new[] { A(f1, o1), A(f2, o2) }); }
		public virtual object __hx_invoke3_o(double f1, object o1, double f2, object o2, double f3, object o3) { return O(3, new[] { A(f1, o1), A(f2, o2), A(f3, o3) }); }
		public virtual double __hx_invoke3_f(double f1, object o1, double f2, object o2, double f3, object o3) { return F(3, new[] { A(f1, o1), A(f2, o2), A(f3, o3) }); }

		/// <summary>Calls the closure's own arity; missing arguments are null.</summary>
		public virtual object __hx_invokeDynamic(object[] dynargs)
		{
			object[] a = new object[System.Math.Max(_arity, 0)];
			System.Array.Copy(dynargs ?? a, a, System.Math.Min(a.Length, dynargs?.Length ?? 0));
			if (_type == 1)
			{
				return Runtime.box(F(_arity, a));
			}
			switch (_arity)
			{
				case 0: return __hx_invoke0_o();
				case 1: return __hx_invoke1_o(0, a[0]);
				case 2: return __hx_invoke2_o(0, a[0], 0, a[1]);
				case 3: return __hx_invoke3_o(0, a[0], 0, a[1], 0, a[2]);
			}
			throw HaxeException.wrap("Invalid call of a function of arity " + _arity);
		}
	}

	/// <summary>A method bound to its object, called by name and hash.</summary>
	public class Closure : Function
	{
		private readonly object _target;
		private readonly string _field;
		private readonly int _hash;

		public Closure(object target, string field, int hash) : base(-1, 0)
		{
			_target = target;
			_field = field;
			_hash = hash;
		}

		public override object __hx_invokeDynamic(object[] dynargs)
		{
			return Runtime.callField(_target, _field, _hash, dynargs);
		}

		public override bool Equals(object obj)
		{
			Closure c = obj as Closure;
			return c != null && ReferenceEquals(c._target, _target) && c._hash == _hash;
		}

		public override int GetHashCode()
		{
			return (_target == null ? 0 : _target.GetHashCode()) ^ _hash;
		}
	}

	/// <summary>Base of generated enums: the constructor index, its tag and its parameters.</summary>
	public class Enum
	{
		public readonly int _hx_index;

		public Enum(int index)
		{
			_hx_index = index;
		}

		public virtual string getTag()
		{
			return GetType().Name;
		}

		public virtual Array getParams()
		{
			return new Array<object>();
		}

		public virtual string toString()
		{
			return getTag();
		}

		public static string paramsToString(string tag, object[] @params)
		{
			StringBuilder sb = new StringBuilder(tag).Append('(');
			for (int i = 0; i < @params.Length; i++)
			{
				sb.Append(i == 0 ? "" : ",").Append(Std.@string(@params[i]));
			}
			return sb.Append(')').ToString();
		}

		public static int paramsGetHashCode(long index, object[] @params)
		{
			int h = (int) index;
			foreach (object p in @params)
			{
				h = unchecked(h * 31 + (p == null ? 0 : p.GetHashCode()));
			}
			return h;
		}
	}

	/// <summary>Carries a thrown Haxe value that is not itself an exception.</summary>
	public class HaxeException : Exception
	{
		public readonly object obj;

		public HaxeException(object obj) : base(Std.@string(obj))
		{
			this.obj = obj;
		}

		public static Exception wrap(object obj)
		{
			return obj as Exception ?? new HaxeException(obj);
		}
	}

	public static class Exceptions
	{
		public static Exception exception;
	}

	/// <summary>Haxe String methods, which C# strings do not have.</summary>
	public static class StringExt
	{
		public static string charAt(string me, int index)
		{
			return index < 0 || index >= me.Length ? "" : me[index].ToString();
		}

		public static string substr(string me, int pos, object len)
		{
			if (pos < 0)
			{
				pos = System.Math.Max(me.Length + pos, 0);
			}
			int n = len == null ? me.Length : Runtime.toInt(len);
			if (n < 0)
			{
				n = System.Math.Max(me.Length + n - pos, 0);
			}
			pos = System.Math.Min(pos, me.Length);
			return me.Substring(pos, System.Math.Min(n, me.Length - pos));
		}

		public static int indexOf(string me, string str, object startIndex)
		{
			int from = startIndex == null ? 0 : Runtime.toInt(startIndex);
			return from > me.Length ? -1 : me.IndexOf(str, System.Math.Max(from, 0), StringComparison.Ordinal);
		}

		public static int lastIndexOf(string me, string str, object startIndex)
		{
			int from = startIndex == null ? me.Length : System.Math.Min(Runtime.toInt(startIndex) + str.Length, me.Length);
			return from < 0 ? -1 : me.Substring(0, from).LastIndexOf(str, StringComparison.Ordinal);
		}

		public static Array split(string me, string delimiter)
		{
			string[] parts = delimiter == "" ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(me, c => c.ToString())) : me.Split(delimiter);
			return new Array<object>(parts);
		}
	}
}
