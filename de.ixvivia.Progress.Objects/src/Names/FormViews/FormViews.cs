/*
 * Supplies the display titles of form views as fixed string properties, with one static class per
 * entity or management form, named like the per-entity classes in the attribute-name namespace.
 * Most classes expose a single title, while Organisation and Ansprechperson add further labels.
 * Titles are mostly German and often differ from their class names by spaces, hyphens or suffixes.
 */
namespace de.ixvivia.Progress.Objects.Names.FormViews
{
    public static class Arbeitseinsatz
    {
        /// <summary>
        /// The trailing underscore is there because C# forbids a member named like its enclosing
        /// type; the returned text has no underscore.
        /// </summary>
        public static string Arbeitseinsatz_ => "Arbeitseinsatz";
    }
    public static class Aufgabe
    {
        public static string Aufgabe_ => "Aufgabe";
    }
    public static class Aufgabenbereich
    {
        public static string Aufgabenbereich_ => "Aufgabenbereich";
    }
    public static class Mitarbeiter
    {
        public static string Mitarbeiter_ => "Mitarbeiter";
    }
    public static class Ziel
    {
        public static string Ziel_ => "Ziel";
    }
    public static class VerwaltungVonAufgaben
    {
        /// <summary>
        /// The title separates words with spaces, so the class name cannot stand in for the text
        /// shown.
        /// </summary>
        public static string VerwaltungVonAufgaben_ => "Verwaltung von Aufgaben";
    }
    public static class VerwaltungVonAufgabenbereiche
    {
        public static string VerwaltungVonAufgabenbereiche_ => "Verwaltung von Aufgabenbereiche";
    }
    public static class VerwaltungVonMitarbeiter
    {
        public static string VerwaltungVonMitarbeiter_ => "Verwaltung von Mitarbeiter";
    }
    public static class VerwaltungVonZiele
    {
        public static string VerwaltungVonZiele_ => "Verwaltung von Ziele";
    }
    public static class VerwaltungVonDatenmigrationsaufgabenausführungen
    {
        public static string VerwaltungVonDatenmigrationsaufgabenausführungen_ => "Verwaltung von Datenmigrationsaufgabenausführungen";
    }
    public static class DataMigrationTaskExecution
    {
        /// <summary>
        /// This property's name already differs from its class name, so it needs no underscore
        /// suffix.
        /// </summary>
        public static string Datenmigrationsaufgabenausführung => "Datenmigrationsaufgabenausführung";
    }
    public static class VerwaltungVonDatenmigrationsaufgaben
    {
        public static string VerwaltungVonDatenmigrationsaufgaben_ => "Verwaltung von Datenmigrationsaufgaben";
    }
    public static class DataMigrationTask
    {
        public static string Datenmigrationsaufgabe => "Datenmigrationsaufgabe";
    }
    public static class User
    {
        public static string Benutzer => "Benutzer";
    }
    public static class Privilege
    {
        public static string Berechtigung => "Berechtigung";
    }
    public static class Language
    {
        /// <summary>
        /// This title and the next are lower-case English, unlike the German titles around them.
        /// </summary>
        public static string Language_ => "language";
    }
    public static class LanguageConfiguration
    {
        public static string LanguageConfiguration_ => "language configuration";
    }
    public static class VerwaltungVonBenutzerCore
    {
        /// <summary>
        /// The title omits the Core suffix carried by the class name.
        /// </summary>
        public static string VerwaltungVonBenutzer => "Verwaltung von Benutzer";
    }
    public static class VerwaltungVonBerechtigungenCore
    {
        public static string VerwaltungVonBerechtigungen => "Verwaltung von Berechtigungen";
    }
    public static class VerwaltungVonSprachenCore
    {
        /// <summary>
        /// Unlike the other Core forms, this title keeps the suffix, written in parentheses.
        /// </summary>
        public static string VerwaltungVonSprachenCore_ => "Verwaltung von Sprachen (Core)";
    }
    public static class BenutzerspezifischeKonfiguration
    {
        public static string BenutzerspezifischeKonfiguration_ => "Benutzerspezifische Konfiguration";
    }
    public static class Organisation
    {
        public static string Organisation_ => "Organisation";
        /// <summary>
        /// Organisation exposes two labels beyond its title; Kopfdaten also appears under
        /// Ansprechperson as a separate property with the same text.
        /// </summary>
        public static string Kopfdaten => "Kopfdaten";
        public static string Ansprechpersonen => "Ansprechpersonen";
    }
    public static class EMailPostfach
    {
        /// <summary>
        /// The text is hyphenated as E-Mail-Postfach, while the identifier drops the hyphens.
        /// </summary>
        public static string EMailPostfach_ => "E-Mail-Postfach";
    }
    public static class VerwaltungVonEMailPostfächer
    {
        public static string VerwaltungVonEMailPostfächer_ => "Verwaltung von E-Mail-Postfächer";
    }
    public static class KonfigurationProgress
    {
        public static string KonfigurationProgress_ => "Konfiguration Progress";
    }
    public static class Adresse
    {
        public static string Adresse_ => "Adresse";
    }
    public static class Anschrift
    {
        public static string Anschrift_ => "Anschrift";
    }
    public static class Ansprechperson
    {
        public static string Ansprechperson_ => "Ansprechperson";
        public static string Kopfdaten => "Kopfdaten";
        public static string Namen => "Namen";
        public static string Kommunikationskanäle => "Kommunikationskanäle";
        /// <summary>
        /// The property name and the text differ here, because the text contains spaces that the
        /// identifier cannot.
        /// </summary>
        public static string AnsprechpersonImTicket => "Ansprechperson im Ticket";
    }
    public static class EMailAdresse
    {
        public static string EMailAdresse_ => "E-Mail-Adresse";
    }
    public static class Land
    {
        public static string Land_ => "Land";
    }
    public static class Telefonnummer
    {
        public static string Telefonnummer_ => "Telefonnummer";
    }
    public static class VerwaltungVonOrganisationen
    {
        public static string VerwaltungVonOrganisationen_ => "Verwaltung von Organisationen";
    }
    public static class Verwendungskategorie
    {
        /// <summary>
        /// Like every property in this namespace, this returns a fixed literal, so each read yields
        /// the same text.
        /// </summary>
        public static string Verwendungskategorie_ => "Verwendungskategorie";
    }
}
