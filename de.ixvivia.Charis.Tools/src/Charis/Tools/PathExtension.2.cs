/*
 * Path helpers: they generate temp file names, pick one file out of a recursive search, and rename
 * with overwrite. The temp names come from the clock's ticks in hex, and the loop keeps trying
 * until no file exists at the path. The path is only returned, not created; the subfolder variant
 * creates its folder.
 */
namespace de.ixvivia.Charis.Tools;

using System;
using System.IO;
using System.Linq;

public static class PathExtension
{
   public static string? GetTempFileName(this string extension, string subfolder)
   {
      if (string.IsNullOrEmpty(extension)) { return null; }

      string path = Path.GetTempPath();

      while (true)
      {
         // Each pass reads the clock again, so a name that already exists is retried with a later
         // tick value. The extension is appended as given, so it needs its leading dot.
         string randomFile = DateTime.Now.Ticks.ToString("X");
         string targetFile = Path.Combine(path, subfolder, randomFile + extension);
         string? directory = Path.GetDirectoryName(targetFile);
         // Creates the subfolder (nested parts too) under the temp folder, so the returned path
         // can be written at once.
         if (directory != null) { Directory.CreateDirectory(directory); }

         if (File.Exists(targetFile)) { continue; }

         return targetFile;
      }
   }

   public static string? GetTempFileName(this string extension)
   {
      if (string.IsNullOrEmpty(extension)) { return null; }

      string path = Path.GetTempPath();

      while (true)
      {
         string randomFile = DateTime.Now.Ticks.ToString("X");
         string targetFile = Path.Combine(path, randomFile + extension);

         if (File.Exists(targetFile)) { continue; }

         return targetFile;
      }
   }

   /// <summary>
   /// Will e.g. return file.txt from the folder with the most number of files.
   /// </summary>
   public static string? GetFileFromLargestFolderRecursive(this string directory, string filenamePattern)
   {
      // Searches all subfolders, and returns null when nothing matches the pattern.
      string[] filesRecursive = Directory.GetFiles(directory, filenamePattern, SearchOption.AllDirectories);

      if (filesRecursive.Length == 0) { return null; }

      // Ranks each match by how many files its own folder holds, then returns the match from the
      // fullest folder.
      string? largestFile = filesRecursive.MaxBy(x => GetNumberOfFiles(Path.GetDirectoryName(x)));

      return largestFile;
   }

   private static int GetNumberOfFiles(string? folderPath)
   {
      if (string.IsNullOrWhiteSpace(folderPath)) { return 0; }

      // Counts every file directly in that folder, not only pattern matches and not subfolders.
      return Directory.GetFiles(folderPath, "*.*", SearchOption.TopDirectoryOnly).Length;
   }

   public static string? GetMostRecentFileRecursive(this string directory, string filenamePattern)
   {
      string[] filesRecursive = Directory.GetFiles(directory, filenamePattern, SearchOption.AllDirectories);

      if (filesRecursive.Length == 0) { return null; }

      // Picks the match with the latest last-write time.
      string? mostRecentFileRecursive = filesRecursive.MaxBy(File.GetLastWriteTime);

      return mostRecentFileRecursive;
   }

   public static string RenameFile(this string sourceFilePath, string targetFilename)
   {
      string? directory = Path.GetDirectoryName(sourceFilePath);
      // The target is placed in the source's folder. A source with no folder part makes the target
      // a bare name, relative to the current directory.
      string targetFilePath = string.IsNullOrEmpty(directory) ? targetFilename : Path.Combine(directory, targetFilename);

      // Renaming a file to its own name leaves it as it is.
      if (string.Equals(Path.GetFullPath(sourceFilePath), Path.GetFullPath(targetFilePath), StringComparison.Ordinal)) { return targetFilePath; }

      // The existing target is deleted first, because File.Move without the overwrite flag throws
      // when the target exists.
      if (File.Exists(targetFilePath)) { File.Delete(targetFilePath); }

      File.Move(sourceFilePath, targetFilePath);

      return targetFilePath;
   }
}
