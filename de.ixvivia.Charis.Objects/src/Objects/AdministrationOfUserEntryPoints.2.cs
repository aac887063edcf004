/*
 * Exports the language-specific strings of the selected user entry point to a temporary CSV file
 * and imports edited strings back from a CSV file. The public methods check their input, then hand
 * a private worker method to the administration's Await; they return an error text, or null once
 * the work has been handed over. Import passes its file to the worker through the importFile
 * field, so that field must be set before Await is called. Both directions use the current
 * culture, the platform newline and Encoding.Default, so an exported file is read back with the
 * same settings.
 */
using CsvHelper;
using CsvHelper.Configuration;
using de.ixvivia.Charis.Interfaces;
using System.ComponentModel;
using System.Globalization;
using de.ixvivia.Charis.Tools;
using IO = System.IO;
using System.Text;
using Encoding = System.Text.Encoding;

namespace de.ixvivia.Charis.Objects.Objects;

public class AdministrationOfUserEntryPoints : AdministrationOfUserEntryPointsBase, IAdministrationOfUserEntryPoints
{
    /// <summary>
    /// Written by ImportLanguageSpecificStrings just before Await and read only by
    /// importLanguageSpecificStrings.
    /// </summary>
    private File importFile;

    public override string ExportLanguageSpecificStrings(IObjectAdministration admin)
    {
        if (SelectedUserEntryPoint == null) return "no user entry point is selected";

        admin.Await(exportLanguageSpecificStrings);

        return null;
    }

    public override string ImportLanguageSpecificStrings(IObjectAdministration admin,
        ParameterForFile parameter)
    {
        if (parameter?.File == null) return "no file provided";

        importFile = parameter.File;

        admin.Await(importLanguageSpecificStrings);

        return null;
    }

    private void importLanguageSpecificStrings(BackgroundWorker worker)
    {
        using var reader = new IO.StreamReader(importFile.GetLocalCopySync(null), Encoding.Default);

        var cfg = new CsvConfiguration(CultureInfo.CurrentCulture) { NewLine = Environment.NewLine };

        using var csvReader = new CsvReader(reader, cfg); 

        // GetRecords yields rows lazily while they are iterated, so both readers must stay open
        // until the loop ends.
        var result = csvReader.GetRecords<LanguageSpecificString>();

        foreach (var ls in result)
        {
            // Each row is routed by its type name to that type's updater; rows with any other type
            // name are skipped without error.
            switch (ls.TypeName)
            {
                case nameof(UserEntryPoint): UserEntryPoint.UpdateLanguageSpecificString(ls); break;

                case nameof(FormViewWidget): FormViewWidget.UpdateLanguageSpecificString(ls); break;

                case nameof(TableViewColumn): TableViewColumn.UpdateLanguageSpecificString(ls); break;
            }
        }
    }

    private void exportLanguageSpecificStrings(BackgroundWorker worker)
    {
        var result = new List<LanguageSpecificString>();

        // The null-conditional leaves the list empty if the selection was cleared after the check
        // in ExportLanguageSpecificStrings; an empty list is still written.
        SelectedUserEntryPoint?.AddLanguageSpecificStrings(result, worker);

        var file = writeResultFile(result);

        Process.Start(file);
    }

    private static string writeResultFile(IList<LanguageSpecificString> result)
    {
        var file = PathExtension.GetTempFileName(".csv");

        // Removes any file already at the temporary name before writing.
        if (IO.File.Exists(file)) IO.File.Delete(file);

        var cfg = new CsvConfiguration(CultureInfo.CurrentCulture) { NewLine = Environment.NewLine };

        // With append false the writer starts from an empty file; the using declarations flush and
        // close both writers when the method returns, after WriteRecords.
        using var writer = new IO.StreamWriter(file, false, Encoding.Default);
        using var csv = new CsvWriter(writer, cfg);

        csv.WriteRecords(result);

        return file;
    }
}
