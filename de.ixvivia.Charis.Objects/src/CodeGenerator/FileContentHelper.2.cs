/*
 * Rewrites the text that sits between two markers, either in one file or in every matching file
 * under a folder. ReplaceContentInAllFiles walks the folder tree and passes each file to the
 * Version overload of ReplaceContent. That overload also requires the old text to start with a
 * digit. Both ReplaceContent overloads take the same steps: read the whole file as UTF-8, splice
 * the new text in after the first stringBefore, keep everything from the next stringAfter onward,
 * and write the result back as UTF-8.
 */
using System.Reflection;
using System.Text;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public static class FileContentHelper
{
    public static void ReplaceContentInAllFiles(this string folderPath, string fileMask, string stringBefore, string stringAfter, Version newContent)
    {
        // A file is skipped when its full path begins with this text. That excludes the 'packages'
        // folder and also any sibling whose name starts with 'packages'. Every other subfolder is
        // searched.
        string packagesFolder = Path.Combine(folderPath, "packages");
        var files = new DirectoryInfo(folderPath).GetFiles(fileMask, SearchOption.AllDirectories).Where(x => !x.FullName.StartsWith(packagesFolder)).ToList();
        foreach (var file in files)
        {
            file.FullName.ReplaceContent(stringBefore, stringAfter, newContent);
        }
    }

    /// <summary>
    /// Puts newContent between the first stringBefore and the first stringAfter after it. The file
    /// is rewritten even when nothing changed. If stringAfter is missing, the file stays untouched.
    /// </summary>
    public static void ReplaceContent(this string filePath, string stringBefore, string stringAfter, string newContent)
    {
        Tracing.Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath}, {stringBefore}, {stringAfter}, {newContent}");

        if (!File.Exists(filePath))
            return;

        var content = File.ReadAllText(filePath, Encoding.UTF8);
        var sb = new StringBuilder();

        // An empty file leaves the builder empty, so the file is written back empty.
        if (!string.IsNullOrEmpty(content))
        {
            if (content.Contains(stringBefore))
            {
                Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": processing " + filePath);

                // The search is ordinal. The index points just past stringBefore, so the marker
                // itself is kept in the output.
                int indexOfStart = content.IndexOf(stringBefore, StringComparison.Ordinal) + stringBefore.Length;
                sb.Append(content.Substring(0, indexOfStart));
                sb.Append(newContent);
            
                string s = content.Substring(indexOfStart);

                // stringAfter is looked for only in the text after stringBefore, so an earlier
                // occurrence is ignored.
                int indexOfEnd = s.IndexOf(stringAfter, StringComparison.Ordinal);
                if (indexOfEnd < 0)
                {
                    Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": stringAfter not found after stringBefore");
                    return;
                }
                // The kept suffix starts at stringAfter itself, so that marker survives and only
                // the text between the markers is dropped.
                sb.Append(s.Substring(indexOfEnd));
            }
            else
            {
                Tracing.Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath} does not contain \"{stringBefore}\"");
                sb.Append(content);
            }
        }

        File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
    }

    /// <summary>
    /// Performs the same splice as the string overload, writing newVersion through its ToString.
    /// Example: 'Version=1.2.3;' with markers 'Version=' and ';' and version 2.0 gives indexOfStart
    /// 8, remainder '1.2.3;' and indexOfEnd 5. The file becomes 'Version=2.0;'.
    /// </summary>
    public static void ReplaceContent(this string filePath, string stringBefore, string stringAfter, Version newVersion)
    {
        Tracing.Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath}, {stringBefore}, {stringAfter}, {newVersion}");

        if (!File.Exists(filePath))
            return;
        
        var content = File.ReadAllText(filePath, Encoding.UTF8);
        var sb = new StringBuilder();

        if (!string.IsNullOrEmpty(content))
        {
            if (content.Contains(stringBefore))
            {
                Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": processing " + filePath);

                int indexOfStart = content.IndexOf(stringBefore, StringComparison.Ordinal) + stringBefore.Length;
                sb.Append(content.Substring(0, indexOfStart));
                sb.Append(newVersion);
            
                string s = content.Substring(indexOfStart);
                // If the text right after the marker is empty or does not start with a digit, the
                // method returns before writing, so the file is left unchanged.
                if (string.IsNullOrEmpty(s) || !char.IsDigit(s[0]))
                {
                    Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": not a version after stringBefore");
                    return;
                }

                int indexOfEnd = s.IndexOf(stringAfter, StringComparison.Ordinal);
                if (indexOfEnd < 0)
                {
                    Tracing.Log.Verbose(MethodBase.GetCurrentMethod()?.Fullname() + ": stringAfter not found after stringBefore");
                    return;
                }
                sb.Append(s.Substring(indexOfEnd));
            }
            else
            {
                Tracing.Log.Verbose($"{MethodBase.GetCurrentMethod()?.Fullname()}: {filePath} does not contain \"{stringBefore}\"");
                sb.Append(content);
            }
        }

        File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
    }
}
