/*
 * Exports and imports the language specific strings of user entry points as CSV. Export collects
 * the strings of the selected entry point into a list, writes them to a fresh temp file and passes
 * its path to Process.Start. Import reads each CSV record and routes it by its TypeName to the
 * matching type's update method. Both directions use Encoding.Default and the current culture, so
 * a file exported here reads back under the same machine settings. Each worker runs through
 * admin.Await.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Tools;
using CsvHelper;
using CsvHelper.Configuration;

namespace de.ixvivia.Charis.Objects.Objects
{
    public class AdministrationOfUserEntryPoints : AdministrationOfUserEntryPointsBase, IAdministrationOfUserEntryPoints
    {
        /// <summary>
        /// File handed from ImportLanguageSpecificStrings to its worker; it must be set before
        /// Await.
        /// </summary>
        private File importFile;

        public override string ExportLanguageSpecificStrings(IObjectAdministration admin)
        {
            if (SelectedUserEntryPoint == null)
            {
                return "no user entry point is selected";
            }

            admin.Await(exportLanguageSpecificStrings);
            return null;
        }

        public override string ImportLanguageSpecificStrings(IObjectAdministration admin, ParameterForFile parameter)
        {
            if (parameter?.File == null)
            {
                return "no file provided";
            }

            importFile = parameter.File;
            admin.Await(importLanguageSpecificStrings);
            return null;
        }

        private void importLanguageSpecificStrings(System.ComponentModel.BackgroundWorker worker)
        {
            // Reads from a local copy of the uploaded file.
            using (var streamReader = new StreamReader(importFile.GetLocalCopySync(), Encoding.Default))
            {
                // With CsvHelper the current culture decides the delimiter, so it must match the
                // culture used on export.
                var configuration = new CsvConfiguration(CultureInfo.CurrentCulture, null)
                {
                    NewLine = Environment.NewLine
                };
                using (var csvReader = new CsvReader(streamReader, configuration, false))
                {
                    foreach (var languageSpecificString in csvReader.GetRecords<LanguageSpecificString>())
                    {
                        // Records with any other TypeName are skipped without notice.
                        switch (languageSpecificString.TypeName)
                        {
                            case "UserEntryPoint":
                                UserEntryPoint.UpdateLanguageSpecificString(languageSpecificString);
                                break;
                            case "FormViewWidget":
                                FormViewWidget.UpdateLanguageSpecificString(languageSpecificString);
                                break;
                            case "TableViewColumn":
                                TableViewColumn.UpdateLanguageSpecificString(languageSpecificString);
                                break;
                        }
                    }
                }
            }
        }

        private void exportLanguageSpecificStrings(System.ComponentModel.BackgroundWorker worker)
        {
            var result = new List<LanguageSpecificString>();
            
            // If nothing is selected the list stays empty and an empty CSV is still written.
            SelectedUserEntryPoint?.AddLanguageSpecificStrings(result, worker);

            var resultFile = writeResultFile(result);
            Process.Start(resultFile);
        }

        private static string writeResultFile(IList<LanguageSpecificString> result)
        {
            var path = PathExtension.GetTempFileName(".csv");
            // Removes a file left at the same temp path so the new export does not mix with old
            // content.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }

            var configuration = new CsvConfiguration(CultureInfo.CurrentCulture, null)
            {
                NewLine = Environment.NewLine
            };
            using (var streamWriter = new StreamWriter(path, false, Encoding.Default))
            {
                using (var csvWriter = new CsvWriter(streamWriter, configuration, false))
                {
                    // Records are written through nested using blocks so the writer is flushed and
                    // closed before the path is returned.
                    csvWriter.WriteRecords(result);
                }
            }

            return path;
        }
    }
}
