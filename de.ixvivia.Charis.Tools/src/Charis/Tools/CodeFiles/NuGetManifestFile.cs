/*
 * Gives a file version access through the inherited lowercase version tag.
 */
namespace de.ixvivia.Charis.Tools.CodeFiles
{
	public class NuGetManifestFile : VersionedFileBase
	{
		public NuGetManifestFile(string filePath) : base(filePath)
		{
		}
	}
}
