// Stand-in for the collection extensions of the maker's core library (not available).
using System;
using System.Collections.Generic;

namespace Zentevik.GALNENIA.SpeechExec.Core.Extensions
{
	public static class DictionaryExtensions
	{
		/// <summary>The value of the key, or the default value when the key is absent.</summary>
		public static TValue GetValueIfExist<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
		{
			TValue value;
			return dictionary.TryGetValue(key, out value) ? value : default(TValue);
		}
	}

	public static class EnumerableExtensions
	{
		/// <summary>Runs the action on every item at once and returns the items, so calls can be chained.</summary>
		public static IEnumerable<T> ForEach<T>(this IEnumerable<T> items, Action<T> action)
		{
			var list = new List<T>(items);
			foreach (var item in list)
			{
				action(item);
			}
			return list;
		}
	}
}
