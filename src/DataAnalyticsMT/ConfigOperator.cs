using System.Collections.Generic;
using UnityEngine;

namespace DataAnalyticsMT
{
    /// <summary>
    /// Reads config given as "key=value" lines.
    /// </summary>
    public class ConfigOperator
    {
        private Dictionary<string, string> m_values = new Dictionary<string, string>();

        public ConfigOperator(string text)
        {
            foreach (string line in text.Split('\n'))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    m_values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        /// <summary>
        /// Reads the shipped data file Resources/name.txt.
        /// </summary>
        public static ConfigOperator Load(string name)
        {
            return new ConfigOperator(((TextAsset)Resources.Load(name)).text);
        }

        /// <summary>
        /// The value under key, null when the key is missing.
        /// </summary>
        public string GetStringValue(string key)
        {
            string value;
            m_values.TryGetValue(key, out value);
            return value;
        }

        /// <summary>
        /// The value under key as a number, 0 when the key is missing.
        /// </summary>
        public int GetIntValue(string key)
        {
            return GetStringValue(key).ToInt();
        }
    }
}
