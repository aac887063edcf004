namespace de.ixvivia.Charis.Tools.CodeFiles
{
	/// <summary>
	/// A project file; its Version, AssemblyVersion and FileVersion properties are stamped, those it
	/// doesn't hold are skipped.
	/// </summary>
	public class CsProjFile : VersionedFileBase
	{
		public CsProjFile(string filePath) : base(filePath)
		{
		}

		public override void SetVersion(string newVersion)
		{
			SetContentInTag("Version", newVersion);
			SetContentInTag("AssemblyVersion", newVersion);
			SetContentInTag("FileVersion", newVersion);
		}
	}
}
