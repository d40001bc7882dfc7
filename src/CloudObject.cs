using System;
using System.Collections.Generic;

/// <summary>
/// A record kept in the cloud store: named values, read back through Get or the indexer.
/// </summary>
public class CloudObject
{
    private Dictionary<string, object> m_values = new Dictionary<string, object>();

    public CloudObject()
    {
    }

    /// <summary>
    /// The value under key, null when the record does not have it.
    /// </summary>
    public object this[string key]
    {
        get
        {
            object value;
            m_values.TryGetValue(key, out value);
            return value;
        }
        set
        {
            m_values[key] = value;
        }
    }

    public bool Has(string key)
    {
        return m_values.ContainsKey(key);
    }

    /// <summary>
    /// The value under key as T; a missing key gives T's default.
    /// </summary>
    public T Get<T>(string key)
    {
        object value = this[key];
        if (value == null)
        {
            return default(T);
        }
        if (value is T)
        {
            return (T)value;
        }
        return (T)Convert.ChangeType(value, typeof(T));
    }
}
