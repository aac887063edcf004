using Microsoft.Win32;
using de.ixvivia.Charis.Conf;

namespace de.ixvivia.Charis.Objects
{
    public static class RegistryProxy
    {
        /// <summary>
        /// read Charis value
        /// </summary>
        public static object GetCharisValue(string valueName, object defaultValue)
        {
            return getValue(getCharisPath(), valueName, defaultValue);
        }

        /// <summary>
        /// set Charis value
        /// </summary>
        public static void SetCharisValue(string valueName, object value)
        {
            setValue(getCharisPath(), valueName, value);
        }

        /// <summary>
        /// read complete solution value
        /// </summary>
        public static object GetSolutionValue(string additionalPath, string valueName, object defaultValue)
        {
            // Null is passed as the default so that both a missing key and a missing value fall
            // through to the legacy location, and only then to defaultValue.
            return getValue(getCompleteSolutionPath(additionalPath), valueName, null)
                ?? getValue(getSolutionPath(additionalPath), valueName, null)  // legacy
                ?? defaultValue;
        }

        /// <summary>
        /// set complete solution value
        /// </summary>
        public static void SetSolutionValue(string additionalPath, string valueName, object value)
        {
            // Writes go only to the current location, so once a value is set here it shadows any
            // legacy value, which is never updated.
            setValue(getCompleteSolutionPath(additionalPath), valueName, value);
        }

        /// <summary>
        /// read item value
        /// </summary>
        public static object GetSolutionValue(string valueName, object defaultValue)
        {
            // Same fallback order as the overload above: current location, then legacy, then
            // defaultValue.
            return getValue(getCompleteSolutionPath(), valueName, null)
                ?? getValue(getSolutionPath(), valueName, null)  // legacy
                ?? defaultValue;
        }

        /// <summary>
        /// set item value
        /// </summary>
        public static void SetSolutionValue(string valueName, object value)
        {
            setValue(getCompleteSolutionPath(), valueName, value);
        }

        /// <summary>
        /// get complete item path plus optional additional path like "My Item\MyTest"
        /// </summary>
        private static string getCompleteSolutionPath(string additionalPath = null)
        {
            // A null or empty additionalPath yields the bare root, with no trailing backslash.
            return string.IsNullOrEmpty(additionalPath) ? Product.RegistryCompleteSolutionRoot
                : Product.RegistryCompleteSolutionRoot + "\\" + additionalPath;
        }

       /// <summary>
        /// get item path plus optional additional path like "My Item\MyTest"
        /// </summary>
        private static string getSolutionPath(string additionalPath = null)
        {
            // The database name is inserted only when additionalPath is given; without it the
            // legacy path is the plain root.
            return string.IsNullOrEmpty(additionalPath) ? Product.RegistrySolutionRoot
                : $"{Product.RegistrySolutionRoot}\\{DatabaseSettings.UserDatabaseName}\\{additionalPath}";
        }

        /// <summary>
        /// get Charis path
        /// </summary>
        private static string getCharisPath()
        {
            return Product.RegistryCharisRoot;
        }

        private static object getValue(string path, string valueName, object defaultValue)
        {
            // Registry.GetValue expects the path to begin with a root key name such as
            // HKEY_CURRENT_USER and throws ArgumentException otherwise.
            return Registry.GetValue(path, valueName, defaultValue);
        }

        private static void setValue(string path, string valueName, object value)
        {
            // Registry.SetValue throws on null, so null removes the entry instead; a missing key or
            // value is ignored.
            if (value == null)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(path.Replace("HKEY_CURRENT_USER\\", ""), true))
                {
                    key?.DeleteValue(valueName, false);
                }
                return;
            }

            // Registry.SetValue creates the key if it does not exist yet.
            Registry.SetValue(path, valueName, value);
        }
    }
}
