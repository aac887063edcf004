/*
 * Opens a file or URL through the operating system shell so its associated application handles it,
 * and does not wait for it.
 */
namespace de.ixvivia.Charis.Tools;

using System.Diagnostics;

public static class Process
{
   public static void Start(string filePath)
   {
      ProcessStartInfo processStartInfo = new ProcessStartInfo(filePath) { UseShellExecute = true };

      System.Diagnostics.Process process = new System.Diagnostics.Process();
      process.StartInfo = processStartInfo;
      _ = process.Start();
   }
}
