// Replaces the Haxe runtime's data structures (haxe, haxe.ds, haxe.io): the string and int maps in
// untyped and typed form with their iterators, Option, List, ArraySort, Vector and Bytes.
using System.Collections.Generic;
using System.Linq;
using haxe.lang;
using haxe.root;

namespace haxe
{
	public interface IMap
	{
		bool exists(object k);
		object get(object k);
		void set(object k, object v);
		bool remove(object k);
		object keys();
	}
}

namespace haxe.ds
{
	/// <summary>Map keyed by K, reached typed by the generated code and untyped through IMap.</summary>
	public abstract class HxMap<K> : HxObject, IMap
	{
		internal readonly Dictionary<K, object> _map = new Dictionary<K, object>();

		public bool exists(K key)
		{
			return _map.ContainsKey(key);
		}

		public object get(K key)
		{
			object v;
			return _map.TryGetValue(key, out v) ? v : null;
		}

		public void set(K key, object value)
		{
			_map[key] = value;
		}

		public bool remove(K key)
		{
			return _map.Remove(key);
		}

		public abstract object keys();

		bool IMap.exists(object k) { return exists((K) Runtime.convert(k, typeof(K))); }
		object IMap.get(object k) { return get((K) Runtime.convert(k, typeof(K))); }
		void IMap.set(object k, object v) { set((K) Runtime.convert(k, typeof(K)), v); }
		bool IMap.remove(object k) { return remove((K) Runtime.convert(k, typeof(K))); }
	}

	public class StringMap : HxMap<string>
	{
		public override object keys()
		{
			return new _StringMap.StringMapKeyIterator(this);
		}
	}

	public class StringMap<T> : StringMap
	{
		public new T get(string key)
		{
			return Runtime.genericCast<T>(base.get(key));
		}
	}

	public class IntMap : HxMap<int>
	{
		public override object keys()
		{
			return new _IntMap.IntMapKeyIterator(this);
		}

		public object iterator()
		{
			return new _IntMap.IntMapValueIterator(this);
		}
	}

	public class IntMap<T> : IntMap
	{
		public new T get(int key)
		{
			return Runtime.genericCast<T>(base.get(key));
		}
	}

	/// <summary>Iterates over a snapshot of a map's keys or values.</summary>
	public class MapIterator<T>
	{
		private readonly T[] _items;
		private int _index;

		protected MapIterator(IEnumerable<T> items)
		{
			_items = items.ToArray();
		}

		public bool hasNext()
		{
			return _index < _items.Length;
		}

		public T next()
		{
			return _items[_index++];
		}
	}

	public class ArraySort
	{
		public static void sort(Array a, Function cmp)
		{
			a.sort(cmp);
		}
	}

	public class Option : haxe.lang.Enum
	{
		public static readonly Option None = new Option(1);

		protected Option(int index) : base(index)
		{
		}

		public static Option Some(object v)
		{
			return new Option_Some(v);
		}

		public override string getTag()
		{
			return _hx_index == 0 ? "Some" : "None";
		}
	}

	public sealed class Option_Some : Option
	{
		public readonly object v;

		public Option_Some(object v) : base(0)
		{
			this.v = v;
		}

		public override Array getParams()
		{
			return new Array<object>(new[] { v });
		}
	}

	public class List
	{
		public _List.ListNode h;
		private _List.ListNode _q;

		/// <summary>
		/// Unlike Haxe's List.add, which also counts the item in length, this stub keeps no count
		/// and only links the new node after the tail _q.
		/// </summary>
		public void add(object item)
		{
			_List.ListNode node = new _List.ListNode(item);
			if (h == null)
			{
				h = node;
			}
			else
			{
				_q.next = node;
			}
			_q = node;
		}
	}
}

namespace haxe.ds._StringMap
{
	public class StringMapKeyIterator : MapIterator<string>
	{
		public StringMapKeyIterator(StringMap map) : base(map._map.Keys)
		{
		}
	}

	public class StringMapValueIterator : MapIterator<object>
	{
		public StringMapValueIterator(StringMap map) : base(map._map.Values)
		{
		}
	}
}

namespace haxe.ds._IntMap
{
	public class IntMapKeyIterator : MapIterator<int>
	{
		public IntMapKeyIterator(IntMap map) : base(map._map.Keys)
		{
		}
	}

	public class IntMapValueIterator : MapIterator<object>
	{
		public IntMapValueIterator(IntMap map) : base(map._map.Values)
		{
		}
	}

	public class IntMapValueIterator<T> : MapIterator<T>
	{
		public IntMapValueIterator(IntMap<T> map) : base(map._map.Values.Select(Runtime.genericCast<T>))
		{
		}
	}
}

namespace haxe.ds._List
{
	public class ListNode
	{
		public object item;
		public ListNode next;

		public ListNode(object item)
		{
			this.item = item;
		}
	}
}

namespace haxe.ds._Vector
{
	public class Vector_Impl_
	{
		public static object toArray<T>(T[] v)
		{
			return new Array<T>(v);
		}
	}
}

namespace haxe.io
{
	public class Bytes
	{
		public readonly byte[] b;
		public readonly int length;

		public Bytes(byte[] b)
		{
			this.b = b;
			length = b.Length;
		}
	}
}
