using Microsoft.Win32;

namespace RemoteSignerKSPLib
{
    /// <summary>
    /// Reads and writes string values under HKEY_CURRENT_USER
    /// </summary>
    public static class RegistryHelper
    {
        /// <summary>
        /// Sets a value, or deletes it when value is null
        /// </summary>
        public static void HKCU_SetKeyValue(string key, string name, string value)
        {
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key)) {
                if (value == null) {
                    regKey.DeleteValue(name, false);
                } else {
                    regKey.SetValue(name, value);
                }
            }
        }

        public static bool HKCU_RegKeyValueExists(string key, string name)
        {
            return HKCU_GetKeyValue(key, name, null) != null;
        }

        /// <summary>
        /// Returns the value, or defaultValue when the key or the value is missing
        /// </summary>
        public static string HKCU_GetKeyValue(string key, string name, string defaultValue)
        {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key)) {
                object value = regKey == null ? null : regKey.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }
    }
}
