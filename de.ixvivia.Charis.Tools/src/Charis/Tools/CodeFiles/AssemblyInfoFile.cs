using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace de.ixvivia.Charis.Tools.CodeFiles
{
	/// <summary>
	/// An AssemblyInfo.cs file; values are the string arguments of its assembly attributes, e.g.
	/// [assembly: AssemblyVersion("1.0.0.0")]. Commented-out attributes are left alone.
	/// </summary>
	public class AssemblyInfoFile : VersionedFileBase
	{
		public AssemblyInfoFile(string filePath) : base(filePath)
		{
		}

		public override void SetVersion(string newVersion)
		{
			SetValue("AssemblyVersion", newVersion);
			SetValue("AssemblyFileVersion", newVersion);
		}

		public void SetValue(string key, string value)
		{
			var fileContent = File.ReadAllText(FilePath, Encoding.UTF8);
			var pattern = @"^([ \t]*\[assembly:\s*" + Regex.Escape(key) + @"\s*\(\s*"")[^""\r\n]*(""\s*\)\s*\])";

			// An attribute the file doesn't hold leaves it untouched, as in the base class.
			var newContent = Regex.Replace(fileContent, pattern, match => match.Groups[1].Value + value + match.Groups[2].Value, RegexOptions.Multiline);

			File.WriteAllText(FilePath, newContent, Encoding.UTF8);
		}
	}
}
