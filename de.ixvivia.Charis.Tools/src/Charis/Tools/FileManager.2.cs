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
            DeleteAllContent(info.FullName);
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
         // Target paths come from a plain string replace of the source path. Folders are created
         // before files, so File.Copy finds its target folder.
         Directory.CreateDirectory(dirPath.Replace(sourceDirectory, targetDirectory));
      }

      //Copy all the files
      foreach (string newPath in Directory.GetFiles(sourceDirectory, "*.*", SearchOption.AllDirectories))
      {
         try
         {
            // File.Copy without overwrite throws when the target exists.
            File.Copy(newPath, newPath.Replace(sourceDirectory, targetDirectory));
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
