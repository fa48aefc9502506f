// Replaces the Haxe runtime's Array (haxe.root): the untyped Array and the typed Array<T>, which
// derives from it so that values pass between the two forms.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using haxe.lang;

namespace haxe.root
{
	public class Array : HxObject, IEnumerable
	{
		public object[] __a;
		public int length;

		public Array(params object[] native)
		{
			__a = new object[System.Math.Max(native.Length, 4)];
			System.Array.Copy(native, __a, native.Length);
			length = native.Length;
		}

		public object this[int index]
		{
			get { return __get(index); }
			set { __set(index, value); }
		}

		public object __get(int index)
		{
			return index >= 0 && index < length ? __a[index] : null;
		}

		public object __unsafe_get(int index)
		{
			return __a[index];
		}

		public object __set(int index, object value)
		{
			if (index >= __a.Length)
			{
				System.Array.Resize(ref __a, System.Math.Max(index + 1, __a.Length * 2));
			}
			if (index >= length)
			{
				length = index + 1;
			}
			return __a[index] = value;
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
			object x = __a[--length];
			__a[length] = null;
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
			System.Array.Copy(__a, pos, __a, pos + 1, length - pos - 1);
			__a[pos] = x;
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
				if (Runtime.eq(__a[i], x))
				{
					return i;
				}
			}
			return -1;
		}

		public string join(string sep)
		{
			return string.Join(sep, Items().Select(Runtime.toString));
		}

		public Array concat(Array a)
		{
			return new Array<object>(Items().Concat(a.Items()).ToArray());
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
			System.Array.Copy(__a, pos + len, __a, pos, length - pos - len);
			System.Array.Clear(__a, length - len, len);
			length -= len;
			return removed;
		}

		/// <summary>Stable sort by f(a, b), which returns a negative, zero or positive number.</summary>
		public void sort(Function f)
		{
			object[] sorted = Items().OrderBy(x => x, Comparer<object>.Create((a, b) => Runtime.toInt(f.__hx_invoke2_o(0, a, 0, b)))).ToArray();
			System.Array.Copy(sorted, __a, length);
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

		internal IEnumerable<object> Items()
		{
			return __a.Take(length);
		}

		public IEnumerator GetEnumerator()
		{
			return Items().ToList().GetEnumerator();
		}
	}

	public class Array<T> : Array
	{
		public Array() : base()
		{
		}

		public Array(T[] native) : base(native.Cast<object>().ToArray())
		{
		}

		public new T this[int index]
		{
			get { return __get(index); }
			set { __set(index, value); }
		}

		public new T __get(int index)
		{
			return Runtime.genericCast<T>(base.__get(index));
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
