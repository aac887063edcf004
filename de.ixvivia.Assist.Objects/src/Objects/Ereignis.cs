/*
 * Represents one ticket event, such as an incoming ticket, feedback, a merge, a split, or an
 * outgoing confirmation or reply, and sends its stored mail content through the configured
 * outgoing mailbox. Incoming mails enter through EreignisHinzufügen and ApplyEmailContent, which
 * copy headers, bodies and attachments into the event. Outgoing mails are built in two steps.
 * First a *_PrepareParameter method fills a ParameterFürEMailVersand with recipients, subject and
 * template text. Then the matching send method runs a background job that creates a new event
 * flagged EMailZuVersenden, which EMailVersenden later delivers. The background colour is
 * recomputed from the send, invoice, credit and handled flags whenever one of them changes.
 */
namespace de.ixvivia.Assist.Objects.Objects {
  using ClosedXML.Excel;
  using de.ixvivia.Charis.Interfaces;
  using de.ixvivia.Charis.Objects.Abstract;
  using de.ixvivia.Charis.Tools;
  using de.ixvivia.Assist.Objects.Names;
  using MimeKit;
  using Serilog;
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.IO;
  using System.Linq;
  using System.Net.Mail;
  using System.Text;
  using System.Text.RegularExpressions;
  using static System.Linq.Enumerable;
  using Attributes = de.ixvivia.Assist.Objects.Names.Attributes;
  using FormViews = de.ixvivia.Assist.Objects.Names.FormViews;

  /// <summary>
  /// Ereignis
  /// </summary>
  public class Ereignis : EreignisBase, IEreignis {
    /// <summary>
    /// Recomputes the background colour from the current flags; updateHintergrundfarbe holds the
    /// priority order.
    /// </summary>
    public void UpdateFarbeFürAbrechnungsstatus() {
      updateHintergrundfarbe();
    }

    /// <summary>
    /// Sendet das Ereignis per E-Mail.
    /// </summary>
    public void EMailVersenden() {
      // Only events still flagged for sending are processed; a successful send clears the flag, so
      // a second call does nothing.
      if(!EMailZuVersenden.IsTrue()) return;
      Log.Debug($"Erstelle E-Mail zum Ereignis: '{Typ?.Bezeichnung}': {this.Loid}");
      var isSendingSuccessful = false;
      try {
        KonfigurationAssist config = FirstObject<KonfigurationAssist>();
        EMailPostfach postfach = config.EMailPostfachFürVersand;

        MailMessage message = new() {
          Subject = EMailBetreff,
          Body = HtmlInhalt,
          IsBodyHtml = true
        };

        // Each attachment file is fetched as a local copy before it is added to the message.
        if(Anhänge != null) {
          foreach(var item in Anhänge) {
            message.Attachments.Add(new Attachment(item.Datei.GetLocalCopySync()));
          }
        }

        // When a redirect address is configured, the mail goes only to that address and the
        // event's To and CC lists are ignored.
        if(string.IsNullOrWhiteSpace(config.AlleEMailVersendungenUmleitenNach)) {
          message.To.AddAddresses(EMailAn);
          message.CC.AddAddresses(EMailCC);
        }
        else message.To.AddAddresses(config.AlleEMailVersendungenUmleitenNach);

        // Send returns an error text; null or empty counts as success.
        string emailAbsendeErgebnis = postfach.Send(message, EMailMessageId);

        isSendingSuccessful = string.IsNullOrEmpty(emailAbsendeErgebnis);

        if(isSendingSuccessful) {
          EMailZuVersenden = false;
          EMailVersendetAm = DateTime.Now;
          EMailVon = postfach.Bezeichnung;
        }

        // The error text is stored even on success, where it clears an earlier error; on failure
        // EMailZuVersenden stays true, so the event remains queued.
        EMailZuVersendenError = emailAbsendeErgebnis;

        WriteToDatabase();
      }
      finally {
        // Runs even when an exception escapes, so the colour matches whatever flags were set; the
        // database write is skipped in that case.
        updateHintergrundfarbe();

        Log.Debug($"E-Mail-Versand für das Ereignis '{Typ?.Bezeichnung}': {this.Loid}, {(isSendingSuccessful ? "war Erfolgreich" : "ist Fehlgeschlagen")}");
      }
    }

    public void AssureHtmlInhalt() {
      // Fills the HTML body only when it is blank; the event is written even when Inhalt is null
      // and the body stays empty.
      if(!string.IsNullOrWhiteSpace(HtmlInhalt)) return;
      HtmlInhalt = Inhalt?.ToHtml();
      WriteToDatabase();
    }

    public void ApplyEmailContent(MimeMessage? message) {
      // A null message sets every mail field to null before the early return, so applying null
      // clears earlier content.
      EMailVon = message?.From.GetAddresses("; ");
      EMailAn = message?.To.GetAddresses("; ");
      EMailCC = message?.Cc.GetAddresses("; ");
      EMailBetreff = message?.Subject;
      HtmlInhalt = message?.GetHtmlContent();
      Inhalt = message?.GetTextBody(MimeKit.Text.TextFormat.Plain);

      if(message == null) return;

      foreach (var item in message.Attachments) {
        // Only MIME parts marked as attachments are stored; inline parts and other entity kinds
        // are skipped.
        if(!item.IsAttachment) continue;
        if(item is not MimePart part) continue;

        var filename = MailUtils.WriteAttachmentFile(part);

        // Each attachment becomes an Ereignisanhang composed into this event, and the temporary
        // file is deleted only after that attachment has been written.
        if(File.Exists(filename)) {
          Ereignisanhang newAttachment = NewComposition<Ereignisanhang>(Attributes.Ereignisanhang.Ereignis);
          newAttachment.Bezeichnung = part.FileName;
          newAttachment.v_Datei.ValueAsFilePath = filename;
          newAttachment.WriteToDatabase();
          File.Delete(filename);
        }
      }
    }

    public string? ZeigeObjekt(IObjectAdministration admin) {
      // Chooses the form view by event type; confirmation and reply events share the mail-sent
      // view, and any other type falls back to the general view. Always returns null.
      if(Equals(Typ, Ereignistyp.TicketEingegangen))
        admin.ShowObject(this, FormViews.Ereignis.EreignisTicketEingegangen);
      else if(Equals(Typ, Ereignistyp.FeedbackEingegangen))
        admin.ShowObject(this, FormViews.Ereignis.EreignisFeedbackEingegangen);
      else if(Equals(Typ, Ereignistyp.EmpfangsbestätigungVersendet) || Equals(Typ, Ereignistyp.RückmeldungVersendet))
        admin.ShowObject(this, FormViews.Ereignis.EreignisMailVersendet);
      else if(Equals(Typ, Ereignistyp.Zusammenführung))
        admin.ShowObject(this, FormViews.Ereignis.EreignisZusammenführung);
      else if(Equals(Typ, Ereignistyp.TicketGesplittet))
        admin.ShowObject(this, FormViews.Ereignis.EreignisSplitten);
      else
        admin.ShowObject(this, FormViews.Ereignis.Ereignis_);

      return null;
    }

    public static string GetColumnNamesAsString(string name) {
      // Prefixes each column name with the given alias and joins them with commas; for columns Id
      // and Typ, alias e gives e.Id and e.Typ.
      return ColumnNames.Select(x => name + "." + x).ToCommaSeparatedString();
    }

    public override void InitializeNewObject() {
      base.InitializeNewObject();
      // A new event records the current user as creator and starts with zero effort.
      v_ErstelltVon.Id = CurrentUserId();
      Aufwand = 0;

      // Stamps the ticket with this event's creation time as its last event, then touches the
      // ticket's dependencies so they are refreshed.
      Ticket.ZeitpunktDesLetztenEreignisses = CreatedOn;
      Ticket?.TouchAllDependencies();
    }

    public override void ExecuteSubsequentTasks() {
      base.ExecuteSubsequentTasks();
      // Every save of an event touches the ticket's dependencies again.
      Ticket?.TouchAllDependencies();
    }

    private void EmpfangsbestätigungAnsprechpersonenVersendenVorbereiten(ParameterFürEMailVersand parameter) {
      // Adds the sender first, then each CC address split on semicolons and trimmed; addresses
      // without a matching contact are skipped.
      AnsprechpersonAuswahl? ansprechperson = GetAnsprechpersonRückmeldung(EMailVon, parameter);
      if(ansprechperson != null) {
        parameter.AnsprechpersonAuswahl.Add(ansprechperson);
      }
      if(EMailCC != null) {
        string[] adressaten = EMailCC.Split(';').Select(x => x.Trim()).ToArray();
        foreach (string adresse in adressaten) {
          AnsprechpersonAuswahl? adressat = GetAnsprechpersonRückmeldung(adresse, parameter);
          if(adressat != null)
            parameter.AnsprechpersonAuswahl.Add(adressat);
        }
      }
    }

    private void RückmeldungAnsprechpersonenVorbereiten(ParameterFürEMailVersand parameter) {
      AnsprechpersonAuswahl? ansprechperson = GetAnsprechpersonRückmeldung(EMailVon, parameter);
      if(ansprechperson != null) {
        parameter.AnsprechpersonAuswahl.Add(ansprechperson);
      }
      if(EMailCC != null) {
        string[] adressaten = EMailCC.Split(';').Select(x => x.Trim()).ToArray();
        foreach (string adresse in adressaten) {
          AnsprechpersonAuswahl? adressat = GetAnsprechpersonRückmeldung(adresse, parameter);
          if (adressat != null)
            parameter.AnsprechpersonAuswahl.Add(adressat);
        }
      }
    }

    /// <summary>
    /// Returns the content of the first template with this name, or null when none exists.
    /// </summary>
    private static string? getTemplateinhalt(string bezeichnung) {
      return AllObjects<Templateinhalt>().FirstOrDefault(x => x.Template.Bezeichnung == bezeichnung)?.Inhalt;
    }

    /// <summary>
    /// gibt die Ansprechperson zu einer E-Mail-Adresse zurück
    /// </summary>
    private AnsprechpersonAuswahl? GetAnsprechpersonRückmeldung(string? email, ParameterFürEMailVersand parameter) {
      // A null or empty address yields no selection.
      if(string.IsNullOrEmpty(email))
        return null;

      // Single quotes in the address are doubled before it is embedded; the join finds contacts
      // that own an e-mail address entry equal to it.
      string sql = $@"select a.*
from {DatabaseTables.Ansprechperson} a
inner join {DatabaseTables.EMailAdresse} e on e.Ansprechperson = a.Id
where e.Adresse = '{email.Replace("'", "''")}'";

      var person = ObjectsUsingSql<Ansprechperson>(sql);

      Ansprechperson? ansprechperson = person.FirstOrDefault();
      if(ansprechperson == null)
        return null;

      // The selection is created as a composition of the parameter object, so it belongs to that
      // parameter.
      AnsprechpersonAuswahl par = parameter.NewComposition<AnsprechpersonAuswahl>(Attributes.AnsprechpersonAuswahl.ParameterFürEMailVersand);

      par.Ansprechperson = ansprechperson;
      // Picks the contact's own address entry that matches the given address, ignoring case.
      par.EMailAdresse = ansprechperson.EMailAdressen.First(x => x.Adresse.Equals(email, StringComparison.OrdinalIgnoreCase));

      return par;
    }

    public void IstBehandeltChanged(bool? previousValue, bool? newValue) {
      updateHintergrundfarbe();
    }

    public override bool EmpfangsbestätigungVersenden_PrepareParameter(IObjectAdministration admin, ParameterFürEMailVersand parameter) {
      // Recipients come from this event's sender and CC; the subject is "Re: " plus the ticket's
      // mail subject.
      EmpfangsbestätigungAnsprechpersonenVersendenVorbereiten(parameter);
      parameter.Betreff = "Re: " + Ticket.GetMailSubject();
      return true;
    }

    public override string? EmpfangsbestätigungVersenden(IObjectAdministration admin, ParameterFürEMailVersand parameter) {
      try {
        // The event is created in a background job; an InfoException from it, such as incomplete
        // categorisation, is returned to the user instead of the success text.
        admin.Await(empfangsbestätigungsereignisAnlegen, parameter);
      }
      catch(InfoException e) {
        return e.Message;
      }

      return "Empfangsbestätigung wurde vorbereitet.\r\nDer Versand kann einige Minuten dauern.";
    }

    public override bool RückmeldungVersenden_PrepareParameter(IObjectAdministration admin, ParameterFürEMailVersand parameter) {
      // Unlike the confirmation, the reply also carries the ticket for the mail history, switches
      // history on and preloads the "Standardrückmeldung" template text.
      RückmeldungAnsprechpersonenVorbereiten(parameter);
      parameter.Betreff = "Re: " + Ticket.GetMailSubject();
      parameter.Ticket = Ticket;
      parameter.EMailVerlaufAnhängen = true;
      parameter.Inhalt = getTemplateinhalt("Standardrückmeldung");
      return true;
    }

    public override string? RückmeldungVersenden(IObjectAdministration admin, ParameterFürEMailVersand parameter) {
      try {
        admin.Await(rückmeldungsereignisAnlegen, parameter);
      }
      catch(InfoException e) {
        return e.Message;
      }

      return "Rückmeldung wurde vorbereitet.\r\nDer Versand kann einige Minuten dauern.";
    }

    public override string GetAnzeige() {
      // Without a type label the event shows a fixed text; otherwise the type icon precedes the
      // label, or a default emoji when the icon is blank.
      if(string.IsNullOrWhiteSpace(Typ?.Bezeichnung)) return "Unbekanntes Ereignis";
      var emoji = !string.IsNullOrWhiteSpace(Typ?.Icon) ? Typ.Icon : "☕";
      return emoji + " " + Typ?.Bezeichnung;
    }

    public override string? GetErstelltAmAnzeige() {
      // Shown as day.month.year hour:minute, or null when the date is missing.
      return CreatedOn?.ToString("dd.MM.yyyy HH:mm");
    }

    public override string? GetEMailVersendetAmAnzeige() {
      return EMailVersendetAm?.ToString("dd.MM.yyyy HH:mm");
    }

    public override bool? GetKategorisierungErfolgreich() {
      // Checks the ticket at the end of the merge chain, not the event's own ticket; it succeeds
      // only when both urgency and billability are set.
      if(getTicketowner(Ticket).Dringlichkeit == null || getTicketowner(Ticket).Abrechenbarkeit == null) {
        return false;
      } else
        return true;
    }

    public override bool? GetÖffnenMöglich() {
      return true;
    }

    public void IstFakturiertChanged(bool? previousValue, bool? newValue) {
      updateHintergrundfarbe();
    }

    public void IstGutgeschriebenChanged(bool? previousValue, bool? newValue) {
      updateHintergrundfarbe();
    }

    private void rückmeldungsereignisAnlegen(BackgroundWorker worker, object? obj) {
      // Runs on the background worker; a missing parameter ends the job with an InfoException,
      // which RückmeldungVersenden shows to the user.
      if(obj is not ParameterFürEMailVersand parameter) {
        throw new InfoException("Es wurde kein Parameter übergeben");
      }

      worker.ReportProgress(-1, "Rückmeldung wird vorbereitet...");

      // The new reply event is attached to this event's ticket, filled, coloured and then written.
      Ereignis neuesEreignis = Ticket.NewComposition<Ereignis>(Attributes.Ereignis.Ticket);

      neuesEreignis.ErstelleRückmeldungEreignis(parameter);

      neuesEreignis.updateHintergrundfarbe();
      neuesEreignis.WriteToDatabase();
    }

    private void ErstelleRückmeldungEreignis(ParameterFürEMailVersand parameter) {
      var config = FirstObject<KonfigurationAssist>();
      Typ = Ereignistyp.RückmeldungVersendet;
      // The sender is the label of the outgoing mailbox taken from the configuration.
      EMailVon = config.EMailPostfachFürVersand.Bezeichnung;

      AddAnsprechpersonenMitParameter(parameter);

      EMailBetreff = "Re: " + Ticket.GetMailSubject();
      // The HTML body joins the font template, the reply text, the footer template and the mail
      // history in that order; a missing template is null and adds nothing. Inhalt keeps the plain
      // reply text.
      HtmlInhalt = getTemplateinhalt("Font") + parameter.Inhalt.ToHtml() + getTemplateinhalt("Footer") + GetEmailHistory(parameter).ToHtml();
      Inhalt = parameter.Inhalt;

      AddAnhängeMitParameter(parameter);

      // A null effort is stored as 0; setting EMailZuVersenden queues the event for
      // EMailVersenden.
      Aufwand = parameter.Aufwand ?? 0;
      EMailZuVersenden = true;
    }

    private void AddAnhängeMitParameter(ParameterFürEMailVersand parameter) {
      // Copies the label and file of each chosen attachment into a new attachment composed into
      // this event.
      foreach (var anhang in parameter.Anhänge) {
        var newAttachment = NewComposition<Ereignisanhang>(Attributes.Ereignisanhang.Ereignis);
        newAttachment.Bezeichnung = anhang.Bezeichnung;
        newAttachment.Datei = anhang.Datei;
      }
    }

    private void AddAnsprechpersonenMitParameter(ParameterFürEMailVersand parameter) {
      // The first selected contact becomes the To address and each further one is appended to CC
      // with a trailing semicolon; for selections A, B and C this gives To "A" and adds "B;C;" to
      // any existing CC.
      int counter = 0;
      foreach (var ansprechperson in parameter.AnsprechpersonAuswahl) {
        if (counter != 0)
          EMailCC += ansprechperson.EMailAdresse.Adresse + ";";
        else
          EMailAn = ansprechperson.EMailAdresse.Adresse;
        counter++;
      }
    }

    private void empfangsbestätigungsereignisAnlegen(BackgroundWorker worker, object? obj) {
      // The confirmation event is attached to the ticket at the end of the merge chain, so a
      // merged ticket confirms on the ticket it was merged into.
      Ticket ticketOwner = getTicketowner(Ticket);

      // Categorisation is checked before the parameter, so an incomplete categorisation is
      // reported even when no parameter was passed.
      if(!KategorisierungErfolgreich.IsTrue()) {
        StringBuilder warnung = new();
        warnung.AppendLine("Empfangsbestätigung kann nicht versenden werden.");
        warnung.AppendLine("Kategorisierung ist nicht vollständig.");

        throw new InfoException(warnung.ToString());
      }

      if(obj is not ParameterFürEMailVersand parameter) {
        throw new InfoException("Es wurde kein Parameter übergeben");
      }

      worker.ReportProgress(-1, "Empfangsbestätigung wird vorbereitet...");

      Ereignis neuesEreignis = ticketOwner.NewComposition<Ereignis>(Attributes.Ereignis.Ticket);
      neuesEreignis.AddAttributeausEmpfangsbestätigungHinzu(parameter);
    }

    private void AddAttributeausEmpfangsbestätigungHinzu(ParameterFürEMailVersand parameter) {
      Typ = Ereignistyp.EmpfangsbestätigungVersendet;
      var config = FirstObject<KonfigurationAssist>();
      EMailVon = config.EMailPostfachFürVersand.Bezeichnung;

      // Same recipient rule as AddAnsprechpersonenMitParameter: the first contact is To and the
      // rest go to CC.
      int counter = 0;
      foreach (var ansprechperson in parameter.AnsprechpersonAuswahl) {
        if (counter != 0)
          EMailCC += ansprechperson.EMailAdresse.Adresse + ";";
        else 
          EMailAn = ansprechperson.EMailAdresse.Adresse;
        counter++;
      }

      EMailBetreff = "Re: " + Ticket.GetMailSubject();
      // No mail history is appended here; the plain text is derived by stripping tags from the
      // assembled HTML.
      HtmlInhalt = getTemplateinhalt("Font") + parameter.Inhalt.ToHtml() + getTemplateinhalt("Footer");
      Inhalt = HtmlInhalt.StripHtmlTags();

      EMailZuVersenden = true;
      // Effort is copied as it is, so a null effort stays null, unlike in the reply event.
      Aufwand = parameter.Aufwand;

      // This path colours and writes the new event itself, whereas the reply path does both in
      // rückmeldungsereignisAnlegen.
      updateHintergrundfarbe();

      WriteToDatabase();
    }

    private static string GetEmailHistory(ParameterFürEMailVersand? parameter) {
      // Only events whose type id is in this fixed set are included in the history.
      var eventTypesOfInterestIDs = new[] { 1, 2, 3, 7 };

      // History is built only when the parameter requests it; otherwise the result is empty.
      if(parameter == null || parameter.EMailVerlaufAnhängen != true) return "";
      var emailHistory = new StringBuilder();
      // The ticket's events are ordered newest first and the newest one is skipped before
      // filtering by type.
      var eventEntries = parameter.Ticket.Ereignisse?.OrderByDescending(x => x.CreatedOn).Skip(1).Where(x => eventTypesOfInterestIDs.Contains(x.Typ.Id ?? 0)).ToList();
      if(eventEntries == null) return "";

      foreach (var eventEntry in eventEntries) {
        // Entries with neither sender nor recipient are left out, as are entries whose text is
        // empty after trimming.
        if (string.IsNullOrEmpty(eventEntry.EMailVon) && string.IsNullOrEmpty(eventEntry.EMailAn))
          continue;

        if (string.IsNullOrEmpty(eventEntry.Inhalt?.Trim().TrimLineBreaks()))
          continue;

        // Each entry becomes a header line, its text without signature, and an end marker.
        emailHistory.AppendLine(CreateMessageHeader(eventEntry));
        emailHistory.AppendLine(StripFilling(eventEntry.Inhalt));
        emailHistory.AppendLine("==[ END ]==");
      }
      return emailHistory.ToString();
    }

    private static string StripFilling(string? content) {
      return RemoveIxviviaAndStandardFooter(content);
    }

    private static string RemoveIxviviaAndStandardFooter(string? content) {
      // Cuts the text at the first "--" line-break marker, so "Hallo\r\n--\r\nGruß" returns
      // "Hallo\r\n"; the variant with a space after the dashes is checked only when the first
      // marker is absent.
      if(string.IsNullOrEmpty(content)) return "";
      if(content.Contains("--\r\n")) 
        return content[..content.IndexOf("--\r\n", StringComparison.Ordinal)];
      if(content.Contains("-- \r\n")) 
        return content[..content.IndexOf("-- \r\n", StringComparison.Ordinal)];

      // Failing both markers, a block starting with "-- " and two words is removed up to a fixed
      // closing marker; text without that start is returned unchanged.
      return Regex.IsMatch(content, "-- [a-zA-Z]+ [a-zA-Z]+ Mus") 
        ? Regex.Replace(content, "-- [a-zA-Z]+ [a-zA-Z]+ Musterfirma GmbH[\\s\\S]+?DE 000000000", "")
        : content;
    }

    private static string CreateMessageHeader(Ereignis eventEntry) {
      // Produces two empty lines and a header of the form "==[ sender am date um time Uhr ]==", or
      // an empty string when neither sender nor recipient is set.
      if(!string.IsNullOrEmpty(eventEntry.EMailVon) || !string.IsNullOrEmpty(eventEntry.EMailAn)) {
        var header = new StringBuilder();

        header.AppendLine();
        header.AppendLine();
        header.Append("==[ ");

        if (!string.IsNullOrEmpty(eventEntry.EMailVon)) {
          // For a sender, the creator's first and last name are prepended only when both are
          // present; without a sender, the recipient is used instead.
          var erstelltVon = eventEntry.ErstelltVon;
          if (!string.IsNullOrEmpty(erstelltVon?.FirstName) && !string.IsNullOrEmpty(erstelltVon?.LastName)) {
            header.Append($"{erstelltVon.FirstName} {erstelltVon.LastName} ");
          }
          header.Append(eventEntry.EMailVon);
        }
        else if (!string.IsNullOrEmpty(eventEntry.EMailAn)) {
          header.Append(eventEntry.EMailAn);
        }

        if (!string.IsNullOrEmpty(eventEntry.ErstelltAmAnzeige)) {
          // The display value is split on the space, so "dd.MM.yyyy HH:mm" yields separate date
          // and time parts.
          var timestamp = eventEntry.ErstelltAmAnzeige.Split(" ");
          header.Append($" am {timestamp[0]} um {timestamp[1]} Uhr");
        }

        header.AppendLine(" ]==");
        return header.ToString();
      }
      return "";
    }
    private Ticket getTicketowner(Ticket ticket) {
      // Follows merge links until it reaches a ticket that is not merged further; if A is merged
      // into B and B into C, the result is C.
      if(ticket.ZusammengeführtMit == null) return ticket;
      var owner = ticket.ZusammengeführtMit;
      return getTicketowner(owner);
    }

    private void updateHintergrundfarbe() {
      // Flags are checked in priority order: pending mail, invoiced, credited, handled. With
      // pending mail and invoiced both set the colour is DarkSalmon; with none set the colour is
      // cleared.
      if(EMailZuVersenden.IsTrue()) {
        Hintergrundfarbe = Color.DarkSalmon.Name;
      } else if(IstFakturiert.IsTrue()) {
        Hintergrundfarbe = Color.PaleGreen.Name;
      } else if(IstGutgeschrieben.IsTrue()) {
        Hintergrundfarbe = "DarkOrange";
      } else if(IstBehandelt.IsTrue()) {
        Hintergrundfarbe = Color.Gainsboro.Name;
      } else Hintergrundfarbe = null;
    }

    public void ErstelleTicketEingegangenMitParameter(ParameterFürNeuesTicket parameter) {
      // Fills an incoming-ticket event from the new-ticket parameter; the recipient is the string
      // form of the configured intake mailbox.
      Typ = Ereignistyp.TicketEingegangen;
      EMailVon = parameter.EMail;
      EMailAn = Convert.ToString(FirstObject<KonfigurationAssist>().EMailPostfachFürTicketeingang);
      EMailCC = parameter.CC;
      EMailBetreff = parameter.Titel;
      Inhalt = parameter.Inhalt;
      Aufwand = parameter.Aufwand;

      // Each parameter attachment is copied into a new attachment composed into this event.
      foreach (var anhang in parameter.Anhänge) {
        var newEreignisanhang = NewComposition<Ereignisanhang>(Attributes.Ereignisanhang.Ereignis);
        newEreignisanhang.AddWerte(anhang);
      }
    }

    // Übernimmt eine E-Mail-Nachricht in das Ereignis.
    // Setzt die Message-ID, wendet die E-Mail-Inhalte an
    // Speichert die Änderungen in der Datenbank
    public void EreignisHinzufügen(MimeMessage message) {
      // The stored Message-ID is what EMailVersenden later passes to the mailbox's Send.
      EMailMessageId = message.MessageId;
      ApplyEmailContent(message);
      this.WriteToDatabase();
    }
  }
}
