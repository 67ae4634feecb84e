using System.Collections.Generic;

namespace Mivolix.DeviceAdmin.Agent.Utils.Extentions
{
    /// <summary>
    /// IDictionary's extension method for us.
    /// </summary>
    public static class IDictionaryExtension
    {
        /// <summary>
        /// Gets the value or default.
        /// </summary>
        /// <typeparam name="K">The type of the key.</typeparam>
        /// <typeparam name="V">The type of the value.</typeparam>
        /// <param name="dict">The dict.</param>
        /// <param name="key">The key.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>V.</returns>
        public static V GetValueOrDefault<K, V>(this IDictionary<K, V> dict, K key, V defaultValue = default(V))
        {
            V result;
            // Uses one lookup, not a ContainsKey then indexer pair.
            if (dict.TryGetValue(key, out result))
            {
                return result;
            }

            return defaultValue;
        }

        /// <summary>
        /// Gets the value or default.
        /// </summary>
        /// <typeparam name="K">The type of the key.</typeparam>
        /// <typeparam name="V">The type of the value.</typeparam>
        /// <param name="dict">The dict.</param>
        /// <param name="key">The key.</param>
        /// <returns>V.</returns>
        public static V GetValue<K, V>(this IDictionary<K, V> dict, K key)
        {
            // Returns default(V) for a missing key instead of throwing.
            return dict.GetValueOrDefault(key);
        }
        
                /// <summary>
        /// Sets the value.
        /// </summary>
        /// <typeparam name="K">The type of the key.</typeparam>
        /// <typeparam name="V">The type of the value.</typeparam>
        /// <param name="dict">The dict.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public static void SetValue<K, V>(this IDictionary<K, V> dict, K key, V value)
        {
            // Adds or overwrites, so unlike Add it never throws on an existing key.
            if (dict.ContainsKey(key))
            {
                dict[key] = value;
            }
            else
            {
                dict.Add(key, value);
            }
        }
    }
}
