/*
 * Reads and replaces text between marker strings in a UTF-8 file by plain string search, not XML
 * parsing. Every get rereads the file and every set rewrites it at once. Subclasses choose the
 * tags by overriding GetVersion and SetVersion.
 */
using System;
using System.IO;
using System.Text;
using System.Web;

namespace de.ixvivia.Charis.Tools.CodeFiles
{
	public abstract class VersionedFileBase
	{
		public string FilePath { get; }

		protected VersionedFileBase(string filePath)
		{
			FilePath = filePath;
		}

		public virtual string GetVersion()
		{
			return GetContentInTag("version");
		}

		public virtual void SetVersion(string newVersion)
		{
			SetContentInTag("version", newVersion);
		}

		public string GetContentInTag(string tagname)
		{
			return GetContentBetween("<" + tagname + ">", "</" + tagname + ">");
		}

		public void SetContentInTag(string tagname, string content)
		{
			SetContentBetween("<" + tagname + ">", "</" + tagname + ">", HttpUtility.HtmlEncode(content));
		}

		public string GetContentBetween(string start, string end)
		{
			var fileContent = File.ReadAllText(FilePath, Encoding.UTF8);

			// Matching ignores case and uses only the first occurrence; the end marker is searched
			// from the file start.
			int indexOfStart = fileContent.IndexOf(start, StringComparison.OrdinalIgnoreCase);

			if (indexOfStart < 0)
				return null;

			int indexOfEnd = fileContent.IndexOf(end, StringComparison.OrdinalIgnoreCase);

			if (indexOfEnd < 0)
				return null;

			var totalStart = indexOfStart + start.Length;
			// This is a length: in "<version>1.0</version>" totalStart is 9, the end is at 12, so
			// "1.0" results.
			var totalEnd = indexOfEnd - totalStart;

			return fileContent.Substring(totalStart, totalEnd).Trim();
		}

		public void SetContentBetween(string start, string end, string content)
		{
			// Blank content or a missing marker leaves the file unchanged, with no error.
			if (string.IsNullOrWhiteSpace(content))
				return;

			content = content.Trim();

			var fileContent = File.ReadAllText(FilePath, Encoding.UTF8);

			int indexOfStart = fileContent.IndexOf(start, StringComparison.OrdinalIgnoreCase);

			if (indexOfStart < 0)
				return;

			int indexOfEnd = fileContent.IndexOf(end, StringComparison.OrdinalIgnoreCase);

			if (indexOfEnd < 0)
				return;

			var totalStart = indexOfStart + start.Length;
			var totalEnd = indexOfEnd;

			string firstPart = fileContent.Substring(0, totalStart);
			string secondPart = fileContent.Substring(totalEnd);
			File.WriteAllText(FilePath, firstPart + content + secondPart, Encoding.UTF8);
		}
	}
}
