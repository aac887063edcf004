/*
 * Builds reference lists of tickets and writes them into a fresh temporary folder, which is then
 * opened. Export filters tickets by a date window and by organisation rules, then writes their
 * number and title into a CSV file on a background worker, reporting progress per ticket.
 * MapTicketNumber reads ticket numbers from the first column of a chosen Excel file, looks them up
 * in the database and saves the found numbers and titles to a new workbook. Both paths share the
 * targetFolder field, so CreateFolder has to run before anything is written and before the folder
 * is opened.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using CsvHelper;
using System.Globalization;
using System.Text;
using ClosedXML.Excel;
using de.ixvivia.Assist.Objects.Names;
using de.ixvivia.Assist.Objects.Objects.Transport;
using de.ixvivia.Charis.Interfaces;
using de.ixvivia.Charis.Objects;
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Tools;
using Object = de.ixvivia.Charis.Objects.Abstract.Object;
using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;

namespace de.ixvivia.Assist.Objects.Objects;

public class Referenzliste(): ReferenzlisteBase, IReferenzliste
{
    /// <summary>
    /// Set anew by every CreateFolder call; the CSV writer, the workbook save and both
    /// Process.Start calls read it, so they all use the folder from the latest call.
    /// </summary>
    private string targetFolder = "";
    
    public override bool? GetDatesPresent()
    {
        // Only a strictly later end date counts: Von and Bis on the same day give false, as does
        // either one missing.
        return DatumVon != null && DatumBis != null && DatumBis > DatumVon;
    }

    public override string Export(IObjectAdministration admin)
    {
        // Must run before the worker, because createCSVFile writes into targetFolder and
        // Process.Start then opens that same folder.
        CreateFolder();

        admin.Await(createCSVFile);
        
        Process.Start(targetFolder);
        
        return null;
    }

    /// <summary>
    /// Runs as the worker body passed to admin.Await; it loads the filtered tickets once and then
    /// writes one record per ticket.
    /// </summary>
    private void createCSVFile(BackgroundWorker? worker)
    {
        IList<Ticket> tickets = getTicketsWithFilters();
        int max = tickets.Count;
        int i = 0;
        
        // Code page 1252 comes from the code pages provider on .NET.
        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        // The file is named after today's date as day-month-year; false means an existing file of
        // that name is overwritten rather than appended to.
        using var writer = new StreamWriter(
            Path.Combine(targetFolder, $"{DateTime.Today:dd-MM-yyyy}.csv"),
            false,
            Encoding.GetEncoding(1252)
        );
        // Formatting follows the current culture, and false lets the CsvWriter dispose the
        // StreamWriter along with itself.
        using var csv = new CsvWriter(
            writer,
            CultureInfo.CurrentCulture,
            false
        );
        
        // The header row comes from the properties of ReferenzlisteTransport and has to be ended
        // with NextRecord before the first record is written.
        csv.WriteHeader<ReferenzlisteTransport>();
        csv.NextRecord();
        foreach (var ticket in tickets)
        {
            // i++ passes the index before this ticket is counted, so the first report is made with
            // 0 of max done.
            worker.ReportProgress(i++.PercentageFrom(max), ticket.Nummer);
            var recordItem = new ReferenzlisteTransport
            {
                Nummer = ticket.Nummer,
                Titel = ticket.Titel
            };
            
            csv.WriteRecord(recordItem);
            csv.NextRecord();
        }
    }


    public override string MapTicketNumber(IObjectAdministration admin, ParameterFürDateiauswahl parameter)
    {
        if (parameter != null)
        {
            // Double quotes are removed so that a path pasted in quotes still passes the checks
            // below.
            string? path = parameter.PfadZurDatei?.Replace("\"", string.Empty);
            if (path is not null
                && path.Contains(Path.DirectorySeparatorChar) 
                && path.Contains(".xlsx") 
                && !path.Contains("..")) // exploit-Protection: keine relativen Pfade erlauben
            {
                var ticketNumbers = getUniqueTicketNumbersFromExcel(path);
                if (ticketNumbers.Length == 0)
                    return "In der Datei wurden keine Ticketnummern gefunden.";

                // Each number is wrapped in single quotes with any inner quotes doubled, e.g. O'1
                // becomes 'O''1', and all of them are joined into one IN list.
                var sql = $"""
                           select
                           	{TicketBase.GetColumnNamesAsString("t")}
                           from
                           	{DatabaseTables.Ticket} t
                           where t.{Attributes.Ticket.Nummer} in ({string.Join(", ", ticketNumbers.Select(tN => "'" + tN.Replace("'", "''") + "'"))})
                           """;
                
                IList<Ticket> tickets = Object.ObjectsUsingSql<Ticket>(sql);
                
                if (tickets?.Count == 0)
                    return "Es wurden keine Tickets in der Datenbank gefunden.";
                
                using var workbook = new XLWorkbook();
                var worksheet = workbook.AddWorksheet();

                // ClosedXML counts rows from 1, so ticket i goes into row i + 1, with its number
                // in column 1 and its title in column 2; no header row is written.
                admin.Await(worker =>
                {
                    for (var i = 0; i < tickets?.Count; i++)
                    {
                        worker.ReportProgress(i.PercentageFrom(tickets.Count), tickets[i].Nummer);
                        worksheet.Cell(i + 1, 1).Value = tickets[i].Nummer;
                        worksheet.Cell(i + 1, 2).Value = tickets[i].Titel;
                    }
                
                    worksheet.ColumnsUsed().AdjustToContents();

                    // The folder is created inside the worker only after the sheet is filled, so
                    // targetFolder is set before SaveAs builds the file path.
                    worker.ReportProgress(0, "Creating Folder...");
                    CreateFolder();

                    worker.ReportProgress(0, "Saving File...");
                    workbook.SaveAs(Path.Combine(targetFolder, "TicketNumbers.xlsx"));
                });
                
                // Opens the folder set by the CreateFolder call made inside the worker.
                Process.Start(targetFolder);
            }
        }
        
        // Null is returned for a missing parameter, a rejected path and success alike; only the
        // two not-found cases above return a message.
        return null;
    }

    private void CreateFolder()
    {
        // A new GUID in N format (32 hex digits, no hyphens) under the temp path gives each run
        // its own folder; if a folder of that name already exists, it is deleted with its contents
        // first.
        targetFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        if (Directory.Exists(targetFolder))
            Directory.Delete(targetFolder, true);

        Directory.CreateDirectory(targetFolder);
    }

    /// <summary>
    /// Builds the ticket query in two stages: a date window on creation or last-event time, then
    /// organisation conditions that depend on Organisation and ProluxEinbeziehen.
    /// </summary>
    private IList<Ticket> getTicketsWithFilters()
    {
        // MelbetroId
        string sql = $"""
                      select top 1
                      	    {Attributes.Organisation.Id}
                                      from
                      	                {DatabaseTables.Organisation} o
                                      where
                      	                o.{Attributes.Organisation.Name} like 'MelbeTro%'
                      """;
        // The organisation whose name starts with MelbeTro decides whether its tickets are
        // included.
        var melbetroId = Database.ExecuteScalarInt(sql);
        
        // AND binds tighter than OR, so the two date ranges are alternatives, and the outer
        // parentheses make the conditions appended below apply to both. Adding one day to DatumBis
        // makes the end date inclusive: a Bis on the 3rd keeps times before the 4th.
        sql = $"""
               select
                                         *
                                     from
                                         {DatabaseTables.Ticket} t
                                     where
                                         (t.{Attributes.Ticket.CreatedOn} >= '{DatumVon:yyyy-dd-MM}'
                                         and t.{Attributes.Ticket.CreatedOn} < '{DatumBis?.AddDays(1):yyyy-dd-MM}'
                                         or t.{Attributes.Ticket.ZeitpunktDesLetztenEreignisses} >= '{DatumVon:yyyy-dd-MM}'
                                         and t.{Attributes.Ticket.ZeitpunktDesLetztenEreignisses} < '{DatumBis?.AddDays(1):yyyy-dd-MM}')
               """;
            
        StringBuilder sb = new StringBuilder(sql);

        // With an organisation set, ProluxEinbeziehen == true adds that organisation's tickets as
        // well.
        if (Organisation is not null)
        {
            // Keeps the chosen organisation's tickets; the closing parenthesis is appended after
            // the optional OR so that both conditions stay in one group.
            sb.Append($" and (t.{Attributes.Referenzliste.Organisation} = {Organisation.Id}");
            
            if (ProluxEinbeziehen == true)
            {
                sb.Append($" or t.{Attributes.Ticket.Organisation} = {melbetroId}");
            }
            
            sb.Append(')');
        }
        else
        {
            // With no organisation set, only a true flag keeps those tickets; null and false
            // exclude them.
            if (ProluxEinbeziehen != true)
            {
                // The is null branch is needed because a comparison with NULL is never true in
                // SQL, so tickets without an organisation would otherwise drop out.
                sb.Append($" and (t.{Attributes.Ticket.Organisation} != {melbetroId} or t.{Attributes.Ticket.Organisation} is null)");
            }
        }

        // Most recent activity comes first.
        sb.Append($" order by  t.{Attributes.Ticket.ZeitpunktDesLetztenEreignisses} desc");
        
        return Object.ObjectsUsingSql<Ticket>(sb.ToString());
    }
    
    /// <summary>
    /// Reads column A of every used row on the first sheet, so a header cell counts as a ticket
    /// number too; duplicates are removed, e.g. A1, A1, B2 gives A1, B2.
    /// </summary>
    private static string[] getUniqueTicketNumbersFromExcel(string filePath)
    {
        using var workbook = new XLWorkbook(filePath);
        // open first sheet
        var worksheet = workbook.Worksheet(1);

        return worksheet.RowsUsed()
            .Select(row => row.Cell(1).GetString())
            .ToArray()
            .Distinct()
            .ToArray();
    }
}
