using System.Collections.Generic;

/// <summary>
/// This class defines the one key to map multiple values in a dictionary.
/// </summary>

public class MultiDictionary<K, T> : Dictionary<K, List<T>>
{
	/// <summary>
	/// The list is created on the key's first use; values keep insertion order, duplicates
	/// included.
	/// </summary>
	public void Add(K key, T addObject) 
	{
		if (!ContainsKey(key))
			Add(key, new List<T>());
		
		this[key].Add(addObject);
	}
}
