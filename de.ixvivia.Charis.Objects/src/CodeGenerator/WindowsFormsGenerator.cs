/*
 * Patches an existing Windows Forms project in place for one application. It sets the accent
 * colors in Program.cs and App.config, then the application's Loid in Program.cs, then the
 * assembly name in the .csproj. Steps skip when their file is missing, and the Loid and
 * assembly-name steps also skip when their value or text marker is absent. The step counter is
 * returned unchanged.
 */
using System.ComponentModel;
using System.IO;
using de.ixvivia.Charis.Conf;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator;

public class WindowsFormsGenerator(Application application,
                                   BackgroundWorker worker,
                                   int maxGenerateSteps,
                                   int currentGenerateStep) {
    private readonly Application application = application;
    private readonly BackgroundWorker? worker = worker;
    private readonly int maxGenerateSteps = maxGenerateSteps;
    private readonly int currentGenerateStep = currentGenerateStep;

    /// <summary>
    /// These markers are found with ordinal search. The inserted Loid statement contains the
    /// assignment marker, so a later run finds it and replaces the value instead of inserting a
    /// second line.
    /// </summary>
    private const string assemblyNameStart = "<AssemblyName>";
    private const string assemblyNameEnd = "</AssemblyName>";
    private const string applicationLoidAssignment = "RuntimeSettings.ApplicationLoid = new Guid(\"";
    private const string applicationRun = "de.ixvivia.Charis.Application.Run(args);";

    public int Generate() {
        if (application == null) {
            return currentGenerateStep;
        }

        worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"Windows Forms project for \"{application.Name}\"");

        var baseFolder = application.GetProjectFolderPath();

        applyAccentColors(baseFolder);

        applyApplicationLoid(baseFolder);

        applyAssemblyName(baseFolder);

        return currentGenerateStep;
    }

    private void applyAssemblyName(string baseFolder) {
        // The main application keeps its assembly name, and only other applications are renamed.
        if (application.IsMain) {
            return;
        }

        var assemblyName = application.GetAssemblyName(SourceCodeSettings.SolutionName);

        if (string.IsNullOrEmpty(assemblyName)) {
            return;
        }

        var csProjPath = Path.Combine(baseFolder, $"{application.GetProjectname()}.csproj");

        if (!File.Exists(csProjPath)) {
            return;
        }

        var csProjContent = File.ReadAllText(csProjPath, System.Text.Encoding.UTF8);

        // Only the first AssemblyName element is considered. startIndex is moved past the opening
        // tag so that the slice below holds just the name between the tags.
        var startIndex = csProjContent.IndexOf(assemblyNameStart, StringComparison.Ordinal);
        if (startIndex < 0) {
            return;
        }

        startIndex += assemblyNameStart.Length;
        var endIndex = csProjContent.IndexOf(assemblyNameEnd, startIndex, StringComparison.Ordinal);
        if (endIndex < 0) {
            return;
        }

        var currentName = csProjContent[startIndex..endIndex];

        // Anything from the first dash on (after the new name, if the current one already starts with it)
        // is kept as a suffix. With "Sales" as the new name,
        // "Old-Test" becomes "Sales-Test" and "Old" becomes "Sales".
        var dashIndex = currentName.StartsWith(assemblyName, StringComparison.Ordinal)
                            ? currentName.IndexOf('-', assemblyName.Length)
                            : currentName.IndexOf('-');
        var newName = dashIndex < 0 ? assemblyName : assemblyName + currentName[dashIndex..];

        // An unchanged name leaves the file untouched.
        if (Equals(currentName, newName)) {
            return;
        }

        // Everything before and after the name, the tags included, is kept as it is.
        var newContent = csProjContent[..startIndex] + newName + csProjContent[endIndex..];

        File.WriteAllText(csProjPath, newContent, System.Text.Encoding.UTF8);
    }

    private void applyApplicationLoid(string baseFolder) {
        if (!application.Loid.HasValue) {
            return;
        }

        var programPath = Path.Combine(baseFolder, "Program.cs");

        if (!File.Exists(programPath)) {
            return;
        }

        // Format D writes the Guid as hyphen-separated hex groups without braces.
        var loid = $"{application.Loid:D}";

        var content = File.ReadAllText(programPath, System.Text.Encoding.UTF8);

        // When an assignment already exists, the helper gets the assignment text and the closing
        // "); around the value, together with the new Guid, and nothing is inserted.
        if (content.Contains(applicationLoidAssignment)) {
            FileContentHelper.ReplaceContent(programPath,
                                             $"{applicationLoidAssignment}",
                                             "\");",
                                             $"{loid}");
            return;
        }

        var runIndex = content.IndexOf(applicationRun, StringComparison.Ordinal);
        if (runIndex < 0) {
            return;
        }

        // The statement goes on its own line just above the line holding the Application.Run call.
        // If no line break precedes that call, LastIndexOf returns -1 and the insert lands at the
        // start of the file.
        var lineStart = content.LastIndexOf('\n', runIndex) + 1;
        // Whatever precedes the call on its line is copied as indentation. The line ending follows
        // the file's style: CRLF if it appears anywhere, LF otherwise.
        var indentation = content[lineStart..runIndex];
        var newLine = content.Contains("\r\n") ? "\r\n" : "\n";

        // The inserted statement qualifies RuntimeSettings with the namespace prefix and still
        // contains the assignment marker.
        var loidStatement = $"{indentation}de.ixvivia.Charis.Objects.{applicationLoidAssignment}{loid}\");{newLine}";

        File.WriteAllText(programPath, content.Insert(lineStart, loidStatement), System.Text.Encoding.UTF8);
    }

    private void applyAccentColors(string baseFolder) {
        var programPath = Path.Combine(baseFolder, "Program.cs");

        if (File.Exists(programPath)) {
            // AccentColor1Rgb and AccentColor2Rgb go into the two FromArgb calls in Program.cs.
            FileContentHelper.ReplaceContent(programPath,
                                             "Application.AccentColor1 = Color.FromArgb(",
                                             ");",
                                             application.AccentColor1Rgb);

            FileContentHelper.ReplaceContent(programPath,
                                             "Application.AccentColor2 = Color.FromArgb(",
                                             ");",
                                             application.AccentColor2Rgb);
        }

        // In App.config the first color goes to the Accent Paint, Key Paint, Blue and altBlue SVG
        // colors, and the second to Accent Paint Light and Key Brush Light. Each file is handled
        // only if it exists.
        var appConfigPath = Path.Combine(baseFolder, "App.config");

        if (File.Exists(appConfigPath)) {
            FileContentHelper.ReplaceContent(appConfigPath,
                                             "<SvgColor Name=\"Accent Paint\" Value=\"",
                                             "\" />",
                                             application.AccentColor1Rgb);

            FileContentHelper.ReplaceContent(appConfigPath,
                                             "<SvgColor Name=\"Key Paint\" Value=\"",
                                             "\" />",
                                             application.AccentColor1Rgb);

            FileContentHelper.ReplaceContent(appConfigPath,
                                             "<SvgColor Name=\"Blue\" Value=\"",
                                             "\" />",
                                             application.AccentColor1Rgb);

            FileContentHelper.ReplaceContent(appConfigPath,
                                             "<SvgColor Name=\"altBlue\" Value=\"",
                                             "\" />",
                                             application.AccentColor1Rgb);

            FileContentHelper.ReplaceContent(appConfigPath,
                                             "<SvgColor Name=\"Accent Paint Light\" Value=\"",
                                             "\" />",
                                             application.AccentColor2Rgb);

            FileContentHelper.ReplaceContent(appConfigPath,
                                             "<SvgColor Name=\"Key Brush Light\" Value=\"",
                                             "\" />",
                                             application.AccentColor2Rgb);
        }
    }
}
