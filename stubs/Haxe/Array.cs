// Replaces the Haxe runtime's Array (haxe.root). The generated code writes both the untyped Array
// and the typed Array<T>, makes untyped ones with "new Array(...)" and casts values to
// Array<object>. In Haxe these are one type, so Array is the interface of every Array<T> and
// "new Array(...)" makes an Array<object> (its COM class, which only the compiler uses here).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using haxe.lang;

namespace haxe.root
{
	[ComImport, Guid("7C0D5A3E-2B61-4F0A-9E1D-3A8B6C4D2E10"), CoClass(typeof(Array<object>))]
	public interface Array : IEnumerable
	{
		object[] __a { get; }
		int length { get; }
		object this[int index] { get; set; }
		object __get(int index);
		object __unsafe_get(int index);
		object __set(int index, object value);
		int push(object x);
		object pop();
		object shift();
		void unshift(object x);
		void insert(int pos, object x);
		bool remove(object x);
		int indexOf(object x, object fromIndex);
		string join(string sep);
		Array concat(Array a);
		Array copy();
		Array slice(int pos, object end);
		Array splice(int pos, int len);
		void sort(Function f);
		Array filter(Function f);
		Array map(Function f);
		object iterator();
		string toString();
	}

	public class Array<T> : HxObject, Array
	{
		private object[] _a;

		/// <summary>
		/// Unlike the Haxe C# runtime's native-array constructor, which wraps the given array as
		/// its store, this copies it into a new object[] of at least four slots, so later writes to
		/// native are not seen here.
		/// </summary>
		public Array(params T[] native)
		{
			_a = new object[System.Math.Max(native.Length, 4)];
			System.Array.Copy(native, _a, native.Length);
			length = native.Length;
		}

		public object[] __a
		{
			get { return _a; }
		}

		public int length { get; private set; }

		public T this[int index]
		{
			get { return __get(index); }
			set { __set(index, value); }
		}

		object Array.this[int index]
		{
			get { return __get(index); }
			set { __set(index, value); }
		}

		public T __get(int index)
		{
			return Runtime.genericCast<T>(index >= 0 && index < length ? _a[index] : null);
		}

		object Array.__get(int index)
		{
			return __get(index);
		}

		public object __unsafe_get(int index)
		{
			return _a[index];
		}

		public object __set(int index, object value)
		{
			if (index >= _a.Length)
			{
				System.Array.Resize(ref _a, System.Math.Max(index + 1, _a.Length * 2));
			}
			if (index >= length)
			{
				length = index + 1;
			}
			return _a[index] = value;
		}

		public int push(object x)
		{
			__set(length, x);
			return length;
		}

		public object pop()
		{
			if (length == 0)
			{
				return null;
			}
			object x = _a[--length];
			_a[length] = null;
			return x;
		}

		public object shift()
		{
			return length == 0 ? null : splice(0, 1).__a[0];
		}

		public void unshift(object x)
		{
			insert(0, x);
		}

		public void insert(int pos, object x)
		{
			pos = pos < 0 ? System.Math.Max(length + pos + 1, 0) : System.Math.Min(pos, length);
			push(null);
			System.Array.Copy(_a, pos, _a, pos + 1, length - pos - 1);
			_a[pos] = x;
		}

		public bool remove(object x)
		{
			int i = indexOf(x, null);
			if (i < 0)
			{
				return false;
			}
			splice(i, 1);
			return true;
		}

		/// <summary>fromIndex may be null, an int or a haxe.lang.Null&lt;int&gt;.</summary>
		public int indexOf(object x, object fromIndex)
		{
			int i = fromIndex is Null<int> n ? (n.hasValue ? n.@value : 0) : fromIndex == null ? 0 : Runtime.toInt(fromIndex);
			for (i = i < 0 ? System.Math.Max(length + i, 0) : i; i < length; i++)
			{
				if (Runtime.eq(_a[i], x))
				{
					return i;
				}
			}
			return -1;
		}

		public string join(string sep)
		{
			return string.Join(sep, Items().Select(Std.@string));
		}

		public Array concat(Array a)
		{
			return new Array<object>(Items().Concat(a.Cast<object>()).ToArray());
		}

		public Array copy()
		{
			return new Array<object>(Items().ToArray());
		}

		public Array slice(int pos, object end)
		{
			int e = end == null ? length : Runtime.toInt(end);
			pos = pos < 0 ? System.Math.Max(length + pos, 0) : System.Math.Min(pos, length);
			e = e < 0 ? length + e : System.Math.Min(e, length);
			return new Array<object>(Items().Skip(pos).Take(e - pos).ToArray());
		}

		public Array splice(int pos, int len)
		{
			pos = pos < 0 ? System.Math.Max(length + pos, 0) : System.Math.Min(pos, length);
			len = System.Math.Max(System.Math.Min(len, length - pos), 0);
			Array removed = new Array<object>(Items().Skip(pos).Take(len).ToArray());
			System.Array.Copy(_a, pos + len, _a, pos, length - pos - len);
			System.Array.Clear(_a, length - len, len);
			length -= len;
			return removed;
		}

		/// <summary>Stable sort by f(a, b), which returns a negative, zero or positive number.</summary>
		public void sort(Function f)
		{
			object[] sorted = Items().OrderBy(x => x, Comparer<object>.Create((a, b) => Runtime.toInt(f.__hx_invoke2_o(0, a, 0, b)))).ToArray();
			System.Array.Copy(sorted, _a, length);
		}

		public Array filter(Function f)
		{
			return new Array<object>(Items().Where(x => Runtime.toBool(f.__hx_invoke1_o(0, x))).ToArray());
		}

		public Array map(Function f)
		{
			return new Array<object>(Items().Select(x => f.__hx_invoke1_o(0, x)).ToArray());
		}

		public object iterator()
		{
			return new ArrayIterator(this);
		}

		public string toString()
		{
			return "[" + join(",") + "]";
		}

		private IEnumerable<object> Items()
		{
			return _a.Take(length);
		}

		public IEnumerator GetEnumerator()
		{
			return Items().ToList().GetEnumerator();
		}

		/// <summary>Haxe lets an untyped array (Reflect.fields, parsed data) be read as a typed one.</summary>
		public static implicit operator Array<T>(Array<object> a)
		{
			return new Array<T>(a.Items().Select(Runtime.genericCast<T>).ToArray());
		}
	}

	public class ArrayIterator
	{
		private readonly Array _array;
		private int _index;

		public ArrayIterator(Array array)
		{
			_array = array;
		}

		public bool hasNext()
		{
			return _index < _array.length;
		}

		public object next()
		{
			return _array.__get(_index++);
		}
	}
}
