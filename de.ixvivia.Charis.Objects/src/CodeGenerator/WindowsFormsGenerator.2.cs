/*
 * Writes the application's two accent colours into its Windows Forms project files. Generate
 * reports progress once without advancing the step counter and gets the project folder from the
 * application. applyAccentColors then updates marked colour values in Program.cs and App.config,
 * each only if that file exists.
 */
using System.Drawing;
using de.ixvivia.Charis.Objects.Objects;
using de.ixvivia.Charis.Tools;

namespace de.ixvivia.Charis.Objects.CodeGenerator
{
    public class WindowsFormsGenerator
    {
        private readonly Application application;
        private readonly System.ComponentModel.BackgroundWorker worker;
        private readonly int maxGenerateSteps;
        private readonly int currentGenerateStep;

        public WindowsFormsGenerator(Application application, System.ComponentModel.BackgroundWorker worker, int maxGenerateSteps, int currentGenerateStep)
        {
            this.application = application;
            this.worker = worker;
            this.maxGenerateSteps = maxGenerateSteps;
            this.currentGenerateStep = currentGenerateStep;
        }

        public int Generate()
        {
            // Without an application nothing is reported or changed, and the counter is returned
            // as given.
            if (application == null) return currentGenerateStep;

            worker?.ReportProgress(currentGenerateStep.PercentageFrom(maxGenerateSteps), "Windows Forms project for \"" + application.Name + "\"");

            var baseFolder = application.GetProjectFoldername();
            applyAccentColors(baseFolder);

            // The counter is returned unchanged, so this generator takes no step of its own.
            return currentGenerateStep;
        }

        private void applyAccentColors(string baseFolder)
        {
            var filePath = Path.Combine(baseFolder, "Program.cs");
            if (File.Exists(filePath))
            {
                // Colour 1 goes into the AccentColor1 assignment and colour 2 into AccentColor2,
                // each between the given start and end markers.
                FileContentHelper.ReplaceContent(filePath, "Application.AccentColor1 = Color.FromArgb(", ");", application.AccentColor1Rgb);
                FileContentHelper.ReplaceContent(filePath, "Application.AccentColor2 = Color.FromArgb(", ");", application.AccentColor2Rgb);
            }

            var filePath2 = Path.Combine(baseFolder, "App.config");
            if (File.Exists(filePath2))
            {
                // In App.config colour 1 fills four SVG palette entries and colour 2 the two light
                // ones.
                FileContentHelper.ReplaceContent(filePath2, "<SvgColor Name=\"Accent Paint\" Value=\"", "\" />", application.AccentColor1Rgb);
                FileContentHelper.ReplaceContent(filePath2, "<SvgColor Name=\"Key Paint\" Value=\"", "\" />", application.AccentColor1Rgb);
                FileContentHelper.ReplaceContent(filePath2, "<SvgColor Name=\"Blue\" Value=\"", "\" />", application.AccentColor1Rgb);
                FileContentHelper.ReplaceContent(filePath2, "<SvgColor Name=\"altBlue\" Value=\"", "\" />", application.AccentColor1Rgb);

                FileContentHelper.ReplaceContent(filePath2, "<SvgColor Name=\"Accent Paint Light\" Value=\"", "\" />", application.AccentColor2Rgb);
                FileContentHelper.ReplaceContent(filePath2, "<SvgColor Name=\"Key Brush Light\" Value=\"", "\" />", application.AccentColor2Rgb);
            }
        }
    }
}
