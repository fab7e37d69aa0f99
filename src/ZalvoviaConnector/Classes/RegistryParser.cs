using Microsoft.Win32;

namespace ZalvoviaConnector.Classes
{
    /// <summary>
    /// Reads and writes string values under one registry hive. A missing key or value is no
    /// error.
    /// </summary>
    public class RegistryParser
    {
        private readonly RegistryKey _mainKey;

        public RegistryParser(RegMainKey mainKey)
        {
            _mainKey = RegistryKey.OpenBaseKey((RegistryHive)mainKey, RegistryView.Default);
        }

        public void SetKeyValue(string subKey, string name, string value)
        {
            using (RegistryKey key = _mainKey.CreateSubKey(subKey))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Returns the value as a string, or null where the key or value does not exist.
        /// </summary>
        public string GetKeyValue(string subKey, string name)
        {
            using (RegistryKey key = _mainKey.OpenSubKey(subKey))
            {
                return key?.GetValue(name)?.ToString();
            }
        }

        public void RemoveKeyValue(string subKey, string name)
        {
            using (RegistryKey key = _mainKey.OpenSubKey(subKey, true))
            {
                key?.DeleteValue(name, false);
            }
        }
    }
}
