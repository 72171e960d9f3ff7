namespace ToolLib
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Process-wide key/value registry shared by the pages of a DTM GUI.
    /// </summary>
    public static class GlobalDataManager
    {
        private static readonly Dictionary<string, object> entries = new Dictionary<string, object>();

        /// <summary>Stores a value, replacing any value under the same key.</summary>
        public static void SetEntry(string key, object value)
        {
            entries[key] = value;
        }

        /// <summary>The value under the key, null when there is none.</summary>
        public static object GetEntry(string key)
        {
            object value;
            entries.TryGetValue(key, out value);
            return value;
        }

        /// <summary>Removes every key that starts with the prefix.</summary>
        public static void RemoveEntriesStartingWithId(string prefix)
        {
            foreach (string key in entries.Keys.Where(k => k.StartsWith(prefix)).ToList())
            {
                entries.Remove(key);
            }
        }
    }
}
