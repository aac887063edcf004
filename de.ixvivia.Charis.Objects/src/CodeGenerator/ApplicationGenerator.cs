/*
 * Drives generation and upgrade of application projects for every defined application, reporting
 * progress through an optional BackgroundWorker. The parameterless Generate walks all
 * applications, advances a shared step counter for each one and hands Windows Forms applications
 * to Generate(Application). That method first makes sure the project exists, then copies icon and
 * image files, then hands off to the type-specific sub-generator, and finally patches files of
 * Blazor web apps in place. The step counter is passed into each sub-generator and replaced by the
 * value it returns, so progress keeps counting across nested generators.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.IO;
using de.ixvivia.Charis.Objects.Objects;
using File = System.IO.File;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator
{
    public class ApplicationGenerator : ProjectGeneratorBase 
    {
        /// <summary>
        /// Takes the worker and step counters from the caller so this generator continues the
        /// caller's progress numbering instead of starting its own.
        /// </summary>
        public ApplicationGenerator(BackgroundWorker worker, int maxGenerateSteps, int currentGenerateStep)
        {
            this.worker = worker;
            this.maxGenerateSteps = maxGenerateSteps;
            this.currentGenerateStep = currentGenerateStep;
        }

        /// <summary>
        /// May be null; every progress report goes through a null-conditional call.
        /// </summary>
        private BackgroundWorker worker;
        private int maxGenerateSteps;
        /// <summary>
        /// Running step count, advanced here and overwritten with the value each sub-generator
        /// returns; Generate() hands it back to the caller.
        /// </summary>
        private int currentGenerateStep;

        public int Generate() 
        {
            var applications = ApplicationBase.AllObjects();
            // With no applications the incoming step count is returned unchanged.
            if (applications == null || !applications.Any()) { return currentGenerateStep; }

            foreach (var application in applications)
            {
                // Counted for every application, not only the ones generated, so with three
                // applications starting at step 5 the counter reaches at least 8 before
                // sub-generator steps are added.
                currentGenerateStep++;
                if (Object.Equals(application.Type, ApplicationTypeBase.WindowsForms))
                {
                    // The step and maximum go through PercentageFrom to give the percentage
                    // argument of ReportProgress, with the type name as the user state.
                    worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), $"generating {application.Type?.Name}");
                    Generate(application);
                }
            }

            return currentGenerateStep;
        }

        /// <summary>
        /// Order matters: the project is assured before files are copied into its folder, and
        /// migration runs last so it edits the files as they stand once the sub-generator has
        /// finished.
        /// </summary>
        public void Generate(Application application)
        {
            assureApplicationProject(application);
            copyApplicationIcon(application);

            generateApplicationProjectContent(application);

            migrateApplicationProjectFiles(application);
        }

        private void migrateApplicationProjectFiles(Application application)
        {
            // Only Blazor web app projects are migrated; for every other type this method does
            // nothing.
            if (Object.Equals(ApplicationTypeBase.BlazorWebApp, application.Type))
            {
                var folderPath = application.GetProjectFolderPath();
                migrateLayoutCsHtmlFile(folderPath);
                migrateMainLayoutFile(folderPath);
                migrateDefaultCssFile(folderPath);
                // The repair runs before migrateSiteCssFile so a doubled MudBlazor input block is
                // collapsed before the migration decides whether to append another one.
                repairSiteCssFile(folderPath);
                migrateSiteCssFile(folderPath);
                migrateImportsFile(folderPath);
            }
        }

        private void migrateImportsFile(string folderPath)
        {
            // Each migration step skips a missing file and, where it checks a marker, returns
            // early when the marker shows the change is already present, so running it again
            // leaves a migrated file alone.
            var path = Path.Combine(folderPath, "_Imports.razor"); if (!File.Exists(path)) { return; }

            var content = File.ReadAllText(path, new UTF8Encoding()); if (content.Contains("MudBlazor")) { return; }

            var sourceText = "@using Microsoft.JSInterop";
            var targetText = "@using Microsoft.JSInterop\r\n@using MudBlazor";

            // All search texts in these migrations use CRLF line breaks; a file with other line
            // endings gives no match and Replace leaves its content as it was.
            content = content.Replace(sourceText, targetText);

            File.WriteAllText(path, content, DefaultFileEncoding);
        }

        private void repairSiteCssFile(string folderPath)
        {
            var path = Path.Combine(folderPath, "wwwroot", "css", "site.css"); if (!File.Exists(path)) { return; }

            var content = File.ReadAllText(path, new UTF8Encoding());

            var sourceText = ".mud-input > input.mud-input-root-outlined,\r\n.mud-input > input.mud-input-root-outlined.mud-input-root-adorned-end,\r\ndiv.mud-input-slot.mud-input-root-outlined,\r\ndiv.mud-input-slot.mud-input-root-outlined.mud-input-root-adorned-end {\r\n    padding: 0.5rem;\r\n    font-size: 1rem;\r\n    height: 1.5rem;\r\n}\r\n.mud-input > input.mud-input-root-outlined,\r\n.mud-input > input.mud-input-root-outlined.mud-input-root-adorned-end,\r\ndiv.mud-input-slot.mud-input-root-outlined,\r\ndiv.mud-input-slot.mud-input-root-outlined.mud-input-root-adorned-end {\r\n    padding: 0.5rem;\r\n    font-size: 1rem;\r\n    height: 1.5rem;\r\n}";
            // While two identical copies of the input rule stand back to back, the pair is
            // replaced by one copy, so any number of stacked copies shrinks to a single block. The
            // file is rewritten even when nothing matched.
            while (content.Contains(sourceText)) { content = content.Replace(sourceText, ".mud-input > input.mud-input-root-outlined,\r\n.mud-input > input.mud-input-root-outlined.mud-input-root-adorned-end,\r\ndiv.mud-input-slot.mud-input-root-outlined,\r\ndiv.mud-input-slot.mud-input-root-outlined.mud-input-root-adorned-end {\r\n    padding: 0.5rem;\r\n    font-size: 1rem;\r\n    height: 1.5rem;\r\n}"); }

            File.WriteAllText(path, content, DefaultFileEncoding);
        }

        private void migrateSiteCssFile(string folderPath)
        {
            var path = Path.Combine(folderPath, "wwwroot", "css", "site.css"); if (!File.Exists(path)) { return; }

            // The palette variable serves as the marker: once it is present, the file counts as
            // migrated and nothing is appended.
            var content = File.ReadAllText(path, new UTF8Encoding()); if (content.Contains("--mud-palette-primary")) { return; }

            var sourceText = "html, body {\r\n    font-family: \'Helvetica Neue\', Helvetica, Arial, sans-serif;\r\n    background-color: var(--background-color);\r\n}";
            var targetText = "html, body {\r\n    font-family: \'Helvetica Neue\', Helvetica, Arial, sans-serif;\r\n    background-color: var(--background-color);\r\n    --mud-palette-primary: #333333;\r\n}";

            // Two html, body variants are tried in turn, one with a variable background and one
            // with white; whichever matches gets the palette variable added.
            content = content.Replace(sourceText, targetText);

            sourceText = "html, body {\r\n    font-family: \'Helvetica Neue\', Helvetica, Arial, sans-serif;\r\n    background-color: white;\r\n}";
            targetText = "html, body {\r\n    font-family: \'Helvetica Neue\', Helvetica, Arial, sans-serif;\r\n    background-color: white;\r\n    --mud-palette-primary: #333333;\r\n}";

            content = content.Replace(sourceText, targetText);

            // Appended whenever the marker was absent, even if neither variant matched. In that
            // case the marker is still missing on the next run and another copy is appended, which
            // repairSiteCssFile later merges.
            content += "\r\n.mud-input > input.mud-input-root-outlined,\r\n.mud-input > input.mud-input-root-outlined.mud-input-root-adorned-end,\r\ndiv.mud-input-slot.mud-input-root-outlined,\r\ndiv.mud-input-slot.mud-input-root-outlined.mud-input-root-adorned-end {\r\n    padding: 0.5rem;\r\n    font-size: 1rem;\r\n    height: 1.5rem;\r\n}\r\n";

            File.WriteAllText(path, content, DefaultFileEncoding);
        }

        private void migrateDefaultCssFile(string folderPath)
        {
            var path = Path.Combine(folderPath, "wwwroot", "css", "default.css"); if (!File.Exists(path)) { return; }

            // hasChanged becomes true as soon as one of the two newer rules is missing, whether or
            // not Replace found the older rule to rewrite.
            var content = File.ReadAllText(path, new UTF8Encoding()); var hasChanged = false;

            if (!content.Contains("* {\r\n    box-sizing: border-box;\r\n    border-style: none;\r\n}")) 
            { content = content.Replace("* {\r\n    box-sizing: border-box;\r\n}", "* {\r\n    box-sizing: border-box;\r\n    border-style: none;\r\n}"); hasChanged = true; }

            if (!content.Contains(".disabled {\r\n    color: #888;\r\n    opacity: 0.5;\r\n    cursor: not-allowed;\r\n}")) 
            { content = content.Replace(".disabled {\r\n    color: #888;\r\n    opacity: 0.5;\r\n}", ".disabled {\r\n    color: #888;\r\n    opacity: 0.5;\r\n    cursor: not-allowed;\r\n}"); hasChanged = true;}

            // The write is skipped only when both newer rules were already in the file.
            if (!hasChanged) { return; }

            File.WriteAllText(path, content, DefaultFileEncoding);
        }

        private void migrateMainLayoutFile(string folderPath)
        {
            var path = Path.Combine(folderPath, "Shared", "MainLayout.razor"); if (!File.Exists(path)) { return; }

            var content = File.ReadAllText(path, new UTF8Encoding()); if (content.Contains("MudThemeProvider")) { return; }

            var sourceText = "@inherits LayoutComponentBase";
            // The MudBlazor provider components are inserted right after the inherits directive;
            // an existing MudThemeProvider stops the insertion.
            var targetText = "@inherits LayoutComponentBase\r\n<MudThemeProvider />\r\n<MudPopoverProvider />\r\n<MudDialogProvider />\r\n<MudSnackbarProvider />";

            content = content.Replace(sourceText, targetText);

            File.WriteAllText(path, content, DefaultFileEncoding);
        }

        private void migrateLayoutCsHtmlFile(string folderPath)
        {
            var path = Path.Combine(folderPath, "Pages", "_Layout.cshtml"); if (!File.Exists(path)) { return; }

            var content = File.ReadAllText(path, new UTF8Encoding()); if (content.Contains("_content/MudBlazor/MudBlazor")) { return; }

            var sourceText = "    <link href=\"css/site.css\" rel=\"stylesheet\" />";
            // The font and MudBlazor stylesheets go before site.css, so rules in site.css come
            // later in the page than the MudBlazor styles.
            var targetText = "    <link href=\"https://fonts.googleapis.com/css2?family=Roboto:ital,wght@0,100..900;1,100..900&display=swap\" rel=\"stylesheet\" />\r\n    <link href=\"_content/MudBlazor/MudBlazor.min.css?v=@(MudBlazor.Metadata.Version)\" rel=\"stylesheet\" />\r\n    <link href=\"css/site.css\" rel=\"stylesheet\" />";
            content = content.Replace(sourceText, targetText);

            sourceText = "    <script src=\"_content/Blazor.Bootstrap/blazor.bootstrap.js\"></script>";
            // The MudBlazor script is placed directly after the Blazor.Bootstrap script; without
            // that script tag in the file, no MudBlazor script is added.
            targetText = "    <script src=\"_content/Blazor.Bootstrap/blazor.bootstrap.js\"></script>\r\n    <script src=\"_content/MudBlazor/MudBlazor.min.js?v=@(MudBlazor.Metadata.Version)\"></script>";
            content = content.Replace(sourceText, targetText);

            File.WriteAllText(path, content, DefaultFileEncoding);
        }

        private void copyApplicationIcon(Application application)
        {
            // The two copy helpers each check the application type themselves, so at most one of
            // them copies anything for a given application.
            var folderPath = application.GetProjectFolderPath();

            copyApplicationIcon(application, folderPath);
            copyApplicationImage(application, folderPath);
        }

        private void generateApplicationProjectContent(Application application)
        {
            // The icon and image copies repeat here before the sub-generator runs; for the same
            // inputs they target the same file names.
            var folderPath = application.GetProjectFolderPath();

            copyApplicationIcon(application, folderPath);
            copyApplicationImage(application, folderPath);

            if (Object.Equals(ApplicationTypeBase.WebAPI, application.Type))
            {
                var generator = new WebApiGenerator(application, worker, maxGenerateSteps, currentGenerateStep);
                // The sub-generator continues from the current step, and its result becomes the
                // new count.
                currentGenerateStep = generator.Generate();
            }

            else if (Object.Equals(ApplicationTypeBase.BlazorWebApp, application.Type))
            {
                var generator = new BlazorWebAppGenerator(application, worker, maxGenerateSteps, currentGenerateStep);
                currentGenerateStep = generator.Generate();
            }

            else if (Object.Equals(ApplicationTypeBase.WindowsForms, application.Type))
            {
                var generator = new WindowsFormsGenerator(application, worker, maxGenerateSteps, currentGenerateStep);
                currentGenerateStep = generator.Generate();
            }
        }

        private void copyApplicationIcon(Application application, string folderPath)
        {
            // Windows Forms projects get both the .ico and the .png in the project folder root; a
            // null file reference is skipped.
            if (!Object.Equals(ApplicationTypeBase.WindowsForms, application.Type)) { return; }

            application.WindowsIconFile?.GetLocalCopy(folderPath, "application.ico");
            application.PngImageFile?.GetLocalCopy(folderPath, "application.png");
        }

        private void copyApplicationImage(Application application, string folderPath)
        {
            // Blazor web apps get only the PNG, placed under wwwroot.
            if (!Object.Equals(ApplicationTypeBase.BlazorWebApp, application.Type)) { return; }

            var wwwrootPath = Path.Combine(folderPath, "wwwroot");
            application.PngImageFile?.GetLocalCopy(wwwrootPath, "application.png");
        }

        private void assureApplicationProject(ApplicationBase application) 
        {
            // Each required value is checked in turn, and the first missing one throws before
            // AssureProject is called, so no project is created from incomplete data.
            var applicationType = application.Type; if (applicationType == null) { throw new Exception("application has no type"); }
            var applicationTypeTechnicalName = applicationType.TechnicalName; if (String.IsNullOrWhiteSpace(applicationTypeTechnicalName)) { throw new Exception("application type has no technical name"); }
            var applicationTypeTemplateGuid = applicationType.TemplateProjectGuid; if (!applicationTypeTemplateGuid.HasValue) { throw new Exception("application type has no template project GUID"); }


            var applicationTechnicalName = application.TechnicalName; if (String.IsNullOrWhiteSpace(applicationTechnicalName)) { throw new Exception("application has no technical name"); }

            // These template names are passed to AssureProject together with the type's template
            // project GUID and the application's own technical name.
            var templateApplicationNamespace = "de.ixvivia.Training01";
            var templateApplicationProjectTechnicalName = "Main";

            this.AssureProject(applicationTypeTechnicalName, applicationTypeTemplateGuid.Value, 
                applicationTechnicalName, templateApplicationNamespace, templateApplicationProjectTechnicalName);
        }
    }
}
