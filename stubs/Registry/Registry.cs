// Stand-in for the Windows registry types of Microsoft.Win32 (Registry, RegistryKey), which throw
// on Linux; only the members the built code calls. Compiled into the projects that use them in
// place of the framework's types (warning CS0436), internal so they stay within that project.
// Keys and values are kept in a JSON file: the path in CHARIS_REGISTRY_FILE, else
// ~/.local/share/registry-standin/registry.json. Ints stay numbers, any other value is kept as its
// text, as the registry does for a value of no set kind.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Microsoft.Win32
{
    internal static class Registry
    {
        public static readonly RegistryKey CurrentUser = new RegistryKey("HKEY_CURRENT_USER");

        /// <summary>Null when the key is missing, defaultValue when only the value is.</summary>
        public static object GetValue(string keyName, string valueName, object defaultValue)
        {
            lock (CurrentUser)
            {
                if (!load().TryGetValue(keyName.TrimEnd('\\'), out var values))
                {
                    return null;
                }
                if (!values.TryGetValue(valueName ?? "", out var value))
                {
                    return defaultValue;
                }
                return value.ValueKind == JsonValueKind.Number ? value.GetInt32() : value.GetString();
            }
        }

        /// <summary>Creates the key when it is missing.</summary>
        public static void SetValue(string keyName, string valueName, object value)
        {
            lock (CurrentUser)
            {
                var keys = load();
                var key = keyName.TrimEnd('\\');
                if (!keys.ContainsKey(key))
                {
                    keys[key] = new Dictionary<string, JsonElement>();
                }
                keys[key][valueName ?? ""] = JsonSerializer.SerializeToElement(value is int ? value : value.ToString());
                save(keys);
            }
        }

        internal static bool KeyExists(string keyName)
        {
            lock (CurrentUser)
            {
                return load().ContainsKey(keyName);
            }
        }

        internal static void DeleteValue(string keyName, string valueName, bool throwOnMissingValue)
        {
            lock (CurrentUser)
            {
                var keys = load();
                if (keys.TryGetValue(keyName, out var values) && values.Remove(valueName ?? ""))
                {
                    save(keys);
                }
                else if (throwOnMissingValue)
                {
                    throw new ArgumentException($"No value exists with the name {valueName}.");
                }
            }
        }

        private static string file =>
            Environment.GetEnvironmentVariable("CHARIS_REGISTRY_FILE")
            ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "registry-standin", "registry.json");

        private static Dictionary<string, Dictionary<string, JsonElement>> load() =>
            File.Exists(file)
                ? JsonSerializer.Deserialize<Dictionary<string, Dictionary<string, JsonElement>>>(File.ReadAllText(file))
                : new Dictionary<string, Dictionary<string, JsonElement>>();

        private static void save(Dictionary<string, Dictionary<string, JsonElement>> keys)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            File.WriteAllText(file, JsonSerializer.Serialize(keys, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    internal sealed class RegistryKey : IDisposable
    {
        internal RegistryKey(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>Null when the key is missing.</summary>
        public RegistryKey OpenSubKey(string name, bool writable)
        {
            var key = new RegistryKey(Name + @"\" + name.Trim('\\'));
            return Registry.KeyExists(key.Name) ? key : null;
        }

        public void DeleteValue(string name, bool throwOnMissingValue) =>
            Registry.DeleteValue(Name, name, throwOnMissingValue);

        public void Dispose() { }
    }
}
