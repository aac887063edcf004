namespace de.ixvivia.Charis.Tools;

using System;
using System.Linq;
using System.IO;

public static class FileManager
{
   /// <summary>
   /// Empties the directory but keeps the directory itself. Attributes are set to Normal first,
   /// because deleting a read-only file throws.
   /// </summary>
   public static void DeleteAllContent(string directory, bool continueOnError = false)
   {
      var directoryInfo = new DirectoryInfo(directory);

      foreach (var info in directoryInfo.GetFiles())
      {
         try
         {
            File.SetAttributes(info.FullName, FileAttributes.Normal);
            info.Delete();
         }
         catch (Exception)
         {
            if (!continueOnError) { throw; }
         }
      }

      foreach (var info in directoryInfo.GetDirectories())
      {
         try
         {
            // The subfolder is emptied first, since Directory.Delete without recursion fails on a
            // non-empty folder.
            // A linked folder is removed as a link; what it points to stays.
            if (info.LinkTarget == null) { DeleteAllContent(info.FullName); }
            Directory.Delete(info.FullName);
         }
         catch (Exception)
         {
            if (!continueOnError) { throw; }
         }
      }
   }

   public static void CopyAllContent(string sourceDirectory, string targetDirectory, bool continueOnError = false)
   {
      //Now Create all of the directories
      foreach (string dirPath in Directory.GetDirectories(sourceDirectory, "*", SearchOption.AllDirectories))
      {
         // Target paths come from the path relative to the source folder. Folders are created
         // before files, so File.Copy finds its target folder.
         Directory.CreateDirectory(Path.Combine(targetDirectory, Path.GetRelativePath(sourceDirectory, dirPath)));
      }

      //Copy all the files
      foreach (string newPath in Directory.GetFiles(sourceDirectory, "*.*", SearchOption.AllDirectories))
      {
         try
         {
            // File.Copy without overwrite throws when the target exists.
            File.Copy(newPath, Path.Combine(targetDirectory, Path.GetRelativePath(sourceDirectory, newPath)));
         }
         catch (Exception)
         {
            if (!continueOnError) { throw; }
         }
      }
   }

   public static DateTime? GetMaxTimestamp(string? directory)
   {
      // Only top-level files count. Returns null for a null or empty path, or for a folder without
      // files.
      return string.IsNullOrEmpty(directory) ? null : new DirectoryInfo(directory).GetFiles().OrderByDescending(f => f.LastWriteTime).FirstOrDefault()?.LastWriteTime;
   }
}
