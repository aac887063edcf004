/*
 * Derives the running product's identity from the entry assembly: name, version, manufacturer,
 * instance flavour and Windows registry paths. EntryAssembly falls back to the first *.Test.dll in
 * the current directory when there is no entry assembly, and most other members read their data
 * through it. Name is cached once derived or set; the other properties re-read assembly metadata
 * on every access.
 */
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;
using System.Linq;
using System.Reflection;
using System;
using System.Text;

namespace de.ixvivia.Charis.Conf
{
    public static class Product
    {
        public readonly static string CoreName = "de.ixvivia.Charis";
        private static string name;
        private static string assemblyName;

        /// <summary>
        /// Case-insensitive suffix check on the assembly name: "Shop-Dev" gives "Dev" and
        /// "Shop-Test" gives "Test". Anything else, including no assembly at all, gives "Prod".
        /// </summary>
        public static string Instance
        {
            get=>
                AssemblyName?.EndsWith("-Dev", StringComparison.OrdinalIgnoreCase) ?? false
                    ? "Dev"
                    : AssemblyName?.EndsWith("-Test", StringComparison.OrdinalIgnoreCase) ?? false
                        ? "Test"
                        : "Prod";
        }

        public static Assembly EntryAssembly
        {
            get
            {
                var result = Assembly.GetEntryAssembly();
                if (result == null)
                {
                    // for test projects
                    result = FallbackEntryAssembly;
                }
                return result;
            }
        }
        
        /// <summary>
        /// Rescans the current directory and loads the match on each access. Null when nothing
        /// matches; with several matches, GetFiles order decides which is used.
        /// </summary>
        public static Assembly FallbackEntryAssembly
        {
            get
            {
                var path = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.Test.dll").FirstOrDefault();
                return string.IsNullOrEmpty(path) ? null : Assembly.LoadFile(path);
            }
        }

        /// <summary>
        /// Reads GetEntryAssembly directly, so unlike the other members it has no test fallback and
        /// is null whenever that call returns null.
        /// </summary>
        public static string ProductName
        {
            get
            {
                var assembly = Assembly.GetEntryAssembly();
                return assembly == null ? null : FileVersionInfo.GetVersionInfo(assembly.Location).ProductName;
            }
        }

        public static string AssemblyName
        {
            get
            {
                return EntryAssembly?.GetName().Name;
            }
        }

        public static string AssemblyGuid
        {
            get
            {
                object[] attributes = EntryAssembly?.GetCustomAttributes(typeof(GuidAttribute), false);
                if ((attributes == null) || (attributes.Length == 0))
                    return null;

                return ((GuidAttribute)attributes[0]).Value;
            }
        }

        /// <summary>
        /// Only a non-empty cached value is returned as it is. A null or empty one, including a
        /// value set explicitly, triggers another derivation on the next read.
        /// </summary>
        public static string Name
        {
            get
            {
                if (!string.IsNullOrEmpty(name))
                    return name;

                initNameFromEntryAssembly();

                return name;
            }
            set
            {
                name = value;
            }
        }

        /// <summary>
        /// After the RemoveSuffix extension, .Blazor, .Service and .Worker are each stripped at
        /// most once, in that order. So a name ending in ".Service.Blazor" loses both, but one
        /// ending in ".Blazor.Service" keeps ".Blazor".
        /// </summary>
        private static void initNameFromEntryAssembly()
        {
            name = null;

            assemblyName = EntryAssembly?.GetName().Name;
            if (string.IsNullOrEmpty(assemblyName))
                return;

            assemblyName = assemblyName.RemoveSuffix();
            assemblyName = removeSuffix(assemblyName, ".Blazor");
            assemblyName = removeSuffix(assemblyName, ".Service");
            assemblyName = removeSuffix(assemblyName, ".Worker");

            name = assemblyName;
        }

        /// <summary>
        /// The unstripped assembly name, the same value as AssemblyName.
        /// </summary>
        public static string CompleteName
        {
            get
            {
                return EntryAssembly?.GetName().Name;
            }
        }

        private static string removeSuffix(string s, string suffix)
        {
            if (string.IsNullOrEmpty(s))
                return s;

            if (string.IsNullOrEmpty(suffix))
                return s;

            if (s.EndsWith(suffix))
                return s.Substring(0, s.Length - suffix.Length);

            return s;
        }

        public static string Identification
        {
            get
            {
                return Name + " (" + Version + ")";
            }
        }

        /// <summary>
        /// A case-sensitive suffix match, unlike the exact case-insensitive check in
        /// DatabaseSettings.ModelIsCore.
        /// </summary>
        public static bool IsCore
        {
            get
            {
                return Name != null && Name.EndsWith(CoreName);
            }
        }

        /// <summary>
        /// With Manufacturer M this is HKEY_CURRENT_USER\Software\M\Charis; the solution roots
        /// append Name or CompleteName.
        /// </summary>
        public static string RegistryCharisRoot
        {
            get
            {
                return $"HKEY_CURRENT_USER\\Software\\{Manufacturer}\\Charis";
            }
        }

        public static string RegistrySolutionRoot
        {
            get
            {
                return RegistryCharisRoot + "\\" + Name;
            }
        }

        public static string RegistryCompleteSolutionRoot
        {
            get
            {
                return RegistryCharisRoot + "\\" + CompleteName;
            }
        }

        /// <summary>
        /// Null when the entry assembly has no file location.
        /// </summary>
        public static string Manufacturer
        {
            get
            {
                var path = EntryAssembly?.Location;
                if (string.IsNullOrEmpty(path))
                    return null;
                var info = FileVersionInfo.GetVersionInfo(path);
                var result = info.CompanyName;
                // A blank CompanyName falls back to "ixvivia.de".
                return string.IsNullOrWhiteSpace(result) ? "ixvivia.de" : result;
            }
        }

        /// <summary>
        /// File version from the version resource; null without a file location.
        /// </summary>
        public static string Version
        {
            get
            {
                var path = EntryAssembly?.Location;
                if (string.IsNullOrEmpty(path))
                    return null;
                var info = FileVersionInfo.GetVersionInfo(path);
                return info.FileVersion;
            }
        }

        public static AssemblyInformation CoreAssemblyInformation
        {
            get
            {
                try
                {
                    return new AssemblyInformation(Assembly.Load(CoreName));
                }
                catch (Exception)
                {
                    // A failure of this second load propagates to the caller.
                    return new AssemblyInformation(Assembly.Load(CoreName + "-Dev")); // sollte nicht vorkommen
                }
            }
        }

        public static string CoreVersion
        {
            get
            {
                return CoreAssemblyInformation.VersionFull;
            }
        }

        /// <summary>
        /// Calls CoreVersion, which loads the core assembly and throws if neither name resolves.
        /// </summary>
        public static void LogInformation()
        {
            var s = new StringBuilder();
            s.AppendLine("** product settings ****************************************");
            s.AppendLine($"core    : {CoreName} ({CoreVersion})");
            s.AppendLine($"solution: {Name} ({Version})");
            s.AppendLine("************************************************************");

            Log.Information("product settings", s);
        }

    }

}
