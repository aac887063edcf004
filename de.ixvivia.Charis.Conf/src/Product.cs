/*
 * Derives product identity from the entry assembly: name, display name, version, manufacturer,
 * GUID, instance stage and registry paths. When no entry assembly is available, it falls back to
 * the first *.Test.dll in the current directory. Name is computed lazily from the assembly name
 * and cached in a static field unless it is set explicitly, and DisplayName falls back to Name.
 * Identification, IsCore and the registry roots are all built from these values on each access.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Tools;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace de.ixvivia.Charis.Conf;

public static class Product
{
    public static string Instance
    {
        get
        {
            // Case-insensitive suffix check on the assembly name. Any other name, or no assembly
            // at all, gives "Prod".
            if (AssemblyName?.EndsWith(@"-Dev", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                return @"Dev";
            }

            if (AssemblyName?.EndsWith(@"-Test", StringComparison.OrdinalIgnoreCase) ?? false)
            {
                return @"Test";
            }

            return @"Prod";
        }
    }

    public static Assembly EntryAssembly => Assembly.GetEntryAssembly() ?? FallbackEntryAssembly;

    public static Assembly FallbackEntryAssembly
    {
        get
        {
            // The search and load run on every access, which happens whenever
            // Assembly.GetEntryAssembly returns null. Directory.GetFiles does not guarantee any
            // order, so with several matches the file that gets picked is not fixed.
            var files = Directory.GetFiles(Directory.GetCurrentDirectory(), @"*.Test.dll");
            var file = files.FirstOrDefault();

            if (!string.IsNullOrEmpty(file))
            {
                return Assembly.LoadFile(file);
            }

            Debug.WriteLine("Assembly can not be automatically loaded! Therefore fallback version cannot be found. Product class must be initialized manually using InitializeNameAndDisplayName Method.");

            return null;
        }
    }

    public static string ProductName
    {
        get
        {
            // Unlike the other members, this uses Assembly.GetEntryAssembly directly, so it is
            // null whenever the fallback assembly would be needed.
            var entryAssembly = Assembly.GetEntryAssembly();
            return entryAssembly != null ? FileVersionInfo.GetVersionInfo(entryAssembly.Location).ProductName : null;
        }
    }

    public static string AssemblyName => EntryAssembly?.GetName().Name;

    public static string AssemblyGuid
    {
        get
        {
            var attributes = EntryAssembly?.GetCustomAttributes(typeof(GuidAttribute), false);

            // The property pattern covers both a null result (no assembly) and an empty attribute
            // array, and both return null.
            if (attributes is not {Length: > 0})
            {
                return null;
            }

            var guidAttribute = (GuidAttribute) attributes[0];
            return guidAttribute.Value;
        }
    }

    public static string Name
    {
        get
        {
            // A null or empty cached value counts as unset, so an empty assignment makes the next
            // read derive the name again.
            if (!string.IsNullOrEmpty(name))
            {
                return name;
            }

            initNameFromEntryAssembly();

            return name;
        }

        set => name = value;
    }

    /// <summary>
    /// The entry assembly name first goes through the RemoveSuffix extension. Then ".Blazor",
    /// ".Service" and ".Worker" are each stripped at most once, in that order. So a name ending in
    /// ".Service.Blazor" loses both, while ".Blazor.Service" keeps ".Blazor".
    /// </summary>
    private static void initNameFromEntryAssembly()
    {
        name = null;
        assemblyName = EntryAssembly?.GetName().Name;

        if (string.IsNullOrEmpty(assemblyName))
        {
            return;
        }

        assemblyName = assemblyName.RemoveSuffix();
        assemblyName = removeSuffix(assemblyName, @".Blazor");
        assemblyName = removeSuffix(assemblyName, @".Service");
        assemblyName = removeSuffix(assemblyName, @".Worker");

        name = assemblyName;
    }

    public static string CompleteName => EntryAssembly?.GetName().Name;

    public static string DisplayName
    {
        get
        {
            if (!string.IsNullOrEmpty(displayName))
            {
                return displayName;
            }

            return Name;
        }

        set => displayName = value;
    }

    private static string removeSuffix(string s, string suffix)
    {
        if (string.IsNullOrEmpty(s))
        {
            return s;
        }

        if (string.IsNullOrEmpty(suffix))
        {
            return s;
        }

        // Culture-sensitive and case-sensitive suffix match; on no match the input is returned
        // unchanged.
        if (!s.EndsWith(suffix))
        {
            return s;
        }

        var length = s.Length - suffix.Length;
        return s.Substring(0, length);
    }

    public static string Identification => $"{DisplayName} ({Version})";

    /// <summary>
    /// True when Name is CoreName itself or any name that ends with it.
    /// </summary>
    public static bool IsCore => Name != null && Name.EndsWith(CoreName);

    public static string RegistryCharisRoot => $"HKEY_CURRENT_USER\\Software\\{Manufacturer}\\Charis";

    /// <summary>
    /// Full registry path of the root for configuring the current product on the client (e.g. Charis.Details).
    /// </summary>
    public static string RegistrySolutionRoot => $"{RegistryCharisRoot}\\{Name}";

    /// <summary>
    /// Full registry path of the root for configuring the current product on the client (e.g. Charis.Details.Development).
    /// </summary>
    public static string RegistryCompleteSolutionRoot => $"{RegistryCharisRoot}\\{CompleteName}";

    /// <summary>
    /// Full registry path of the root for configuring the current product on the client (e.g. Charis.Details).
    /// </summary>
    public static string RegistryStagelessSolutionRoot => $"{RegistryCharisRoot}\\{CompleteName?.RemoveSuffix()}";

    /// <summary>
    /// Name of the product manufacturer.
    /// </summary>
    public static string Manufacturer
    {
        get
        {
            var assemblyPath = EntryAssembly?.Location;

            if (string.IsNullOrEmpty(assemblyPath))
            {
                return null;
            }

            var companyName = FileVersionInfo.GetVersionInfo(assemblyPath).CompanyName;

            // A missing or blank company name in the file version info falls back to a fixed
            // default, while a missing assembly path gives null.
            return !string.IsNullOrWhiteSpace(companyName) ? companyName : @"vendor.example";
        }
    }

    public static string Version
    {
        get
        {
            var assemblyPath = EntryAssembly?.Location;
            return string.IsNullOrEmpty(assemblyPath) ? null : FileVersionInfo.GetVersionInfo(assemblyPath).FileVersion;
        }
    }

    /// <summary>
    /// First loads the assembly named CoreName. If that throws for any reason, it loads the "-Dev"
    /// variant, and if that also fails the exception propagates to the caller.
    /// </summary>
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
                return new AssemblyInformation(Assembly.Load($"{CoreName}-Dev"));
            } 
        } 
    }

    public static string CoreVersion => CoreAssemblyInformation.VersionFull;
    
    public static void LogInformation()
    {
        var sb = new StringBuilder();
        sb.AppendLine("** product settings ****************************************");
        sb.AppendLine($"core    : {CoreName} ({CoreVersion})");
        sb.AppendLine($"solution: {Name} ({Version})");
        sb.AppendLine("************************************************************");
            
        // The text block is passed as an argument to Log.Information together with the message.
        Tracing.Log.Information("product settings", sb);
    }

    public static readonly string CoreName = @"de.ixvivia.Charis";

    /// <summary>
    /// Cache for Name; it is filled by initNameFromEntryAssembly or the setter.
    /// </summary>
    private static string name;
    private static string displayName;
    private static string assemblyName;
}
