// Replacement for the UnityScript runtime's Array (UnityScript.Lang.Array): a growable list of
// values, with only the members the scripts call. A string[] converts to it.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		List<object> items = new List<object>();

		public Array() { }

		// n empty slots.
		public Array(int n) { for (int i = 0; i < n; i++) items.Add(null); }

		public int length { get { return items.Count; } }
		public int Count { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public int Push(object value) { items.Add(value); return items.Count; }

		public object Pop()
		{
			object last = items[items.Count - 1];
			items.RemoveAt(items.Count - 1);
			return last;
		}

		public object Shift()
		{
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public void Clear() { items.Clear(); }

		public static implicit operator Array(string[] values)
		{
			Array a = new Array();
			a.items.AddRange(values);
			return a;
		}
	}
}
