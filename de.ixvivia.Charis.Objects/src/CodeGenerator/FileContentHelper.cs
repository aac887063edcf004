/*
 * Rewrites text files in place, replacing whatever sits between a start marker and the next end
 * marker with new content, either in one file or in every file of a folder tree that matches a
 * mask. ReplaceContentInAllFiles collects the matching paths first and passes each one to the
 * Version overload of ReplaceContent. That overload writes a replacement only when a digit follows
 * the start marker; the string overload has no such check. Only the first occurrence of the start
 * marker in a file is handled.
 */
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Conf.Tracing;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public static class FileContentHelper
{
    public static void ReplaceContentInAllFiles(this string folderPath, string fileMask, string stringBefore, string stringAfter, Version newContent)
    {
        var packagesFolder = Path.Combine(folderPath, "packages");
        // Files under the packages subfolder of folderPath are left out, and the list is complete
        // before any file is rewritten.
        foreach (var f in new DirectoryInfo(folderPath).GetFiles(fileMask, SearchOption.AllDirectories).Where(x=>!x.FullName.StartsWith(packagesFolder)).ToList())
        {
            f.FullName.ReplaceContent(stringBefore, stringAfter, newContent);
        }
    }

    /// <summary>
    /// Example: with stringBefore "&lt;Version&gt;", stringAfter "&lt;/Version&gt;" and newVersion
    /// 2.0.0, the text "&lt;Version&gt;1.2.3&lt;/Version&gt;" becomes
    /// "&lt;Version&gt;2.0.0&lt;/Version&gt;". The cut ends at index 9, the rest
    /// "1.2.3&lt;/Version&gt;" starts with a digit, and "&lt;/Version&gt;" is found at 5 within it.
    /// </summary>
    public static void ReplaceContent(this string filePath, string stringBefore, string stringAfter, Version newVersion)
    {
        Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath}, {stringBefore}, {stringAfter}, {newVersion}");
        if (!File.Exists(filePath)) return;
        var content = File.ReadAllText(filePath, Encoding.UTF8);
        var buffer = new StringBuilder();
        if (!string.IsNullOrEmpty(content))
        {
            if (content.Contains(stringBefore))
            {
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": processing " + filePath);
                var index = content.IndexOf(stringBefore, StringComparison.Ordinal) + stringBefore.Length;
                buffer.Append(content.Substring(0, index));
                buffer.Append(newVersion);
                var otherContent = content.Substring(index);
                // Returns before writing, so the file keeps its old text when the marker ends the
                // file or is followed by a non-digit.
                if (string.IsNullOrEmpty(otherContent) || !char.IsDigit(otherContent[0]))
                {
                    Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": not a version after stringBefore");
                    return;
                }
                index = otherContent.IndexOf(stringAfter, StringComparison.Ordinal);
                // If no end marker follows the start marker, the method also returns without
                // writing.
                if (index < 0) return;
                buffer.Append(otherContent.Substring(index));
            } else
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath} does not contain \"{stringBefore}\"");
                // A file without the marker is written back with its text unchanged.
                buffer.Append(content);
            } 
        }
        File.WriteAllText(filePath, buffer.ToString(), Encoding.UTF8);
    }

    public static void ReplaceContent(this string filePath, string stringBefore, string stringAfter, string newContent)
    {
        Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath}, {stringBefore}, {stringAfter}, {newContent}");
        if (!File.Exists(filePath)) return;
        var content = File.ReadAllText(filePath, Encoding.UTF8);
        var buffer = new StringBuilder();
        if (!string.IsNullOrEmpty(content))
        {
            if (content.Contains(stringBefore))
            {
                Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": processing " + filePath);
                var index = content.IndexOf(stringBefore, StringComparison.Ordinal) + stringBefore.Length;
                buffer.Append(content.Substring(0, index));
                buffer.Append(newContent);
                var otherContent = content.Substring(index);
                // Any text may follow the start marker here; only a missing end marker stops the
                // write.
                index = otherContent.IndexOf(stringAfter, StringComparison.Ordinal);
                if (index < 0) return;
                buffer.Append(otherContent.Substring(index));
            } else
            {
                Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath} does not contain \"{stringBefore}\"");
                buffer.Append(content);
            } 
        }
        File.WriteAllText(filePath, buffer.ToString(), Encoding.UTF8);
    }
}
