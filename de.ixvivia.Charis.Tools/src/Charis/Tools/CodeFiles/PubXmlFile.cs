/*
 * Reads the version from ApplicationVersion and writes it into three tags of a UTF-8 publish
 * profile.
 */
using System;

namespace de.ixvivia.Charis.Tools.CodeFiles
{
	public class PubXmlFile : VersionedFileBase
	{
		public PubXmlFile(string filePath) : base(filePath)
		{
		}

		public override string GetVersion()
		{
			return GetContentInTag("ApplicationVersion");
		}

		public override void SetVersion(string newVersion)
		{
			SetContentInTag("ApplicationRevision", new Version(newVersion).Revision.ToString());
			SetContentInTag("ApplicationVersion", newVersion);
			SetContentInTag("MinimumRequiredVersion", newVersion);
		}
	}
}
