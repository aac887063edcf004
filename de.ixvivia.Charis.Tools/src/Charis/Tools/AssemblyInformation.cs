/*
 * Reads descriptive metadata from the assembly given at construction: the text attributes through
 * one generic helper, the version from the assembly name, and a file date from the last write time
 * of the assembly file. Every property is computed anew on each read and yields null when no
 * assembly was given or the attribute is absent.
 */
using System;
using System.IO;
using System.Reflection;

namespace de.ixvivia.Charis.Tools
{
    public class AssemblyInformation
    {
        private readonly Assembly assembly;

        public AssemblyInformation(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public string Title => getExecutingAssemblyAttribute<AssemblyTitleAttribute>(a => a.Title);

        public string Description => getExecutingAssemblyAttribute<AssemblyDescriptionAttribute>(a => a.Description);

        public string Company => getExecutingAssemblyAttribute<AssemblyCompanyAttribute>(a => a.Company);

        public string Product => getExecutingAssemblyAttribute<AssemblyProductAttribute>(a => a.Product);

        public string Copyright => getExecutingAssemblyAttribute<AssemblyCopyrightAttribute>(a => a.Copyright);

        public string Trademark => getExecutingAssemblyAttribute<AssemblyTrademarkAttribute>(a => a.Trademark);

        public string Configuration => getExecutingAssemblyAttribute<AssemblyConfigurationAttribute>(a => a.Configuration);

        public string FileVersion => getExecutingAssemblyAttribute<AssemblyFileVersionAttribute>(a => a.Version);

        /// <summary>
        /// Formatted to the minute in local time, since File.GetLastWriteTime reports local time.
        /// </summary>
        public string FileDate =>
            assembly != null
                ? File.GetLastWriteTime(assembly.Location).ToString("yyyy-MM-dd HH:mm")
                : null;

        public Version Version => assembly?.GetName().Version;

        /// <summary>
        /// VersionBuild and VersionRevision yield "-1" when the version has fewer parts, because
        /// Version reports unset components as -1.
        /// </summary>
        public string VersionFull => Version?.ToString();

        public string VersionMajor => Version?.Major.ToString();

        public string VersionMinor => Version?.Minor.ToString();

        public string VersionBuild => Version?.Build.ToString();

        public string VersionRevision => Version?.Revision.ToString();

        /// <summary>
        /// Looks up one attribute of type T on the stored assembly and applies the selector only
        /// when it is found, so a missing attribute gives null instead of an exception.
        /// </summary>
        private string getExecutingAssemblyAttribute<T>(Func<T, string> value) where T : Attribute
        {
            if (assembly == null)
            {
                return null;
            }

            var attribute = (T)Attribute.GetCustomAttribute(assembly, typeof(T));

            return attribute != null
                ? value(attribute)
                : null;
        }
    }
}
