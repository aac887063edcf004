/*
 * Supplies display and naming helpers for an application record: accent colors with a fallback, a
 * project name and folder built from solution settings and the application type, and which icon
 * files apply to each type. A change of name renames TechnicalName through an extension that takes
 * the previous and new value.
 */
using de.ixvivia.Charis.Tools;
using System.Drawing;
using de.ixvivia.Charis.Conf;
using IO = System.IO;

namespace de.ixvivia.Charis.Objects.Objects;

public class Application : ApplicationBase, IApplication
{
    public string GetAccentColor1Css()
    {
        // A blank or whitespace value falls back to #009fe0.
        return string.IsNullOrWhiteSpace(AccentColor1Css) ? "#009fe0" : AccentColor1Css;
    }

    public string GetAccentColor2Css()
    {
        return string.IsNullOrWhiteSpace(AccentColor2Css) ? "#009fe0" : AccentColor2Css;
    }

    /// <summary>
    /// Turns the hex color into comma-separated channels; for example the fallback #009fe0 becomes
    /// "0, 159, 224".
    /// </summary>
    public string AccentColor1Rgb => colorToRgbString(ColorTranslator.FromHtml(GetAccentColor1Css()));
    public string AccentColor2Rgb => colorToRgbString(ColorTranslator.FromHtml(GetAccentColor2Css()));

    public string GetProjectFoldername()
    {
        return IO.Path.Combine(SourceCodeSettings.SolutionFolder, GetProjectname());
    }

    public string GetProjectname()
    {
        // Each missing part throws instead of producing a malformed name; the type is checked
        // first, then its technical name, then the application's.
        if (Type == null) throw new Exception("application has not type");

        string type = Type.TechnicalName;

        if (string.IsNullOrWhiteSpace(type)) throw new Exception("application type has no technical name");
        if (string.IsNullOrWhiteSpace(TechnicalName)) throw new Exception("application has no technical name");

        // For example, solution S, type technical name Web and application App give "S.Web.App";
        // GetProjectFoldername joins this under the solution folder.
        var name = $"{SourceCodeSettings.SolutionName}.{type}.{TechnicalName}";

        return name;
    }

    public void NameChanged(string previousValue, string newValue)
    {
        updateTechnicalName(previousValue, newValue);
    }

    public override bool? GetWindowsIconFileEnabled()
    {
        // The static Equals tolerates a null Type and then yields false, so the option is
        // disabled.
        return Equals(ApplicationType.WindowsForms, Type);
    }

    public override bool? GetPngImageFileEnabled()
    {
        return Equals(ApplicationType.WindowsForms, Type) || Equals(ApplicationType.BlazorWebApp, Type);
    }

    private static string colorToRgbString(Color color)
    {
        return $"{color.R}, {color.G}, {color.B}";
    }

    private void updateTechnicalName(string previousValue, string newValue)
    {
        TechnicalName = TechnicalName.TechnicalName(previousValue, newValue);
    }
}
