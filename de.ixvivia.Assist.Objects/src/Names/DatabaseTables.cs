/*
 * Holds the table names that code in this project splices into SQL text, as in the ticket list
 * query, the ticket count and the update of the ticket administration table.
 */
namespace de.ixvivia.Assist.Objects.Names
{
    /// <summary>
    /// Each property returns a string literal equal to its own name, so the C# member name and the
    /// SQL table name are the same word. Renaming a property therefore does not rename the table;
    /// the literal must be changed too. Some names contain umlauts, such as Lösung or
    /// FilterkriteriumFürEMails, and go into the SQL text exactly as written.
    /// </summary>
    public static class DatabaseTables
    {
        public static string Abrechenbarkeit => "Abrechenbarkeit";
        public static string Ansprechperson => "Ansprechperson";
        public static string AnsprechpersonAuswahl => "AnsprechpersonAuswahl";
        /// <summary>
        /// User, UserPrivilege and Privilege are English table names, unlike most of the German
        /// names in this list.
        /// </summary>
        public static string User => "User";
        public static string UserPrivilege => "UserPrivilege";
        public static string Privilege => "Privilege";
        public static string DataMigrationTask => "DataMigrationTask";
        public static string DataMigrationTaskExecution => "DataMigrationTaskExecution";
        public static string Dokument => "Dokument";
        public static string Dringlichkeit => "Dringlichkeit";
        public static string EMailAdresse => "EMailAdresse";
        public static string EMailPostfach => "EMailPostfach";
        public static string Ereignis => "Ereignis";
        public static string Ereignisanhang => "Ereignisanhang";
        public static string Ereignistyp => "Ereignistyp";
        public static string FilterkriteriumFürEMails => "FilterkriteriumFürEMails";
        public static string KonfigurationAssist => "KonfigurationAssist";
        public static string LanguageConfiguration => "LanguageConfiguration";
        public static string Kunde => "Kunde";
        public static string Lösung => "Lösung";
        /// <summary>
        /// GetTickets left-joins this table to the ticket table on the ticket's Organisation
        /// column.
        /// </summary>
        public static string Organisation => "Organisation";
        public static string ParameterFürAnsprechpersonAuswahl => "ParameterFürAnsprechpersonAuswahl";
        public static string ParameterFürEMailVersand => "ParameterFürEMailVersand";
        public static string ParameterFürNeueEreignisse => "ParameterFürNeueEreignisse";
        public static string ParameterFürNeuesTicket => "ParameterFürNeuesTicket";
        public static string ParameterFürTicketzusammenführung => "ParameterFürTicketzusammenführung";
        public static string Referenzliste => "Referenzliste";
        public static string ColumnConfiguration => "ColumnConfiguration";
        public static string Language => "Language";
        public static string LanguageReference => "LanguageReference";
        public static string Template => "Template";
        public static string Templateinhalt => "Templateinhalt";
        /// <summary>
        /// GetTickets and GetAnzahl read ticket rows from this table. The recursive part of
        /// GetTickets joins it to itself.
        /// </summary>
        public static string Ticket => "Ticket";
        public static string Ticketabbrechnung => "Ticketabbrechnung";
        public static string ParameterFürDateiauswahl => "ParameterFürDateiauswahl";
        /// <summary>
        /// The VerwaltungVon… entries name the tables for the administration objects. TouchAll
        /// updates UpdatedOn on every row of VerwaltungVonTickets.
        /// </summary>
        public static string VerwaltungVonAbrechenbarkeiten => "VerwaltungVonAbrechenbarkeiten";
        public static string VerwaltungVonAnsprechpersonen => "VerwaltungVonAnsprechpersonen";
        public static string VerwaltungVonBenutzerCore => "VerwaltungVonBenutzerCore";
        public static string VerwaltungVonBerechtigungenCore => "VerwaltungVonBerechtigungenCore";
        public static string VerwaltungVonDatenmigrationsaufgaben => "VerwaltungVonDatenmigrationsaufgaben";
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen => "VerwaltungVonDatenmigrationsaufgabenausführungen";
        public static string VerwaltungVonDringlichkeiten => "VerwaltungVonDringlichkeiten";
        public static string VerwaltungVonEMailPostfächer => "VerwaltungVonEMailPostfächer";
        public static string VerwaltungVonEreignisse => "VerwaltungVonEreignisse";
        public static string VerwaltungVonEreignistyp => "VerwaltungVonEreignistyp";
        public static string VerwaltungVonKunden => "VerwaltungVonKunden";
        public static string VerwaltungVonLösungen => "VerwaltungVonLösungen";
        public static string VerwaltungVonOrganisationen => "VerwaltungVonOrganisationen";
        public static string VerwaltungVonSpaltenkonfigurationen => "VerwaltungVonSpaltenkonfigurationen";
        public static string VerwaltungVonSprachenCore => "VerwaltungVonSprachenCore";
        public static string VerwaltungVonTemplateinhalt => "VerwaltungVonTemplateinhalt";
        public static string VerwaltungVonTemplates => "VerwaltungVonTemplates";
        public static string VerwaltungVonTicketabbrechnungen => "VerwaltungVonTicketabbrechnungen";
        public static string VerwaltungVonTickets => "VerwaltungVonTickets";
    }
}
