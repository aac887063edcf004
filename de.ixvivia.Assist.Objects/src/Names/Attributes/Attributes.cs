/*
 * Static name tables, one class per entity or form, in which every property returns a string equal
 * to its own name. The strings are used at runtime, for example spliced into SQL text as
 * HandleMails does with a class from this namespace, so a literal that drifts from the name it
 * stands for fails only when that code runs. Every class begins with Id, Loid, CreatedOn,
 * UpdatedOn and SortKey. These are properties, not const fields, so none of them can be used as an
 * attribute argument or a switch case label.
 */
namespace de.ixvivia.Assist.Objects.Names.Attributes;

/// <summary>
/// Ten names: the shared five, then Ereignistyp, ErlaubteEreignistypen, Ereignisinhalt,
/// Ereignisanhänge and Aufwand. Aufwand is the same string as in ParameterFürNeuesTicket, so a
/// lookup by string alone cannot tell which class supplied it.
/// </summary>
public static class ParameterFürNeueEreignisse
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Ereignistyp => "Ereignistyp";
	public static string ErlaubteEreignistypen => "ErlaubteEreignistypen";
	public static string Ereignisinhalt => "Ereignisinhalt";
	public static string Ereignisanhänge => "Ereignisanhänge";
	public static string Aufwand => "Aufwand";
}

/// <summary>
/// Sixteen names. Titel, Organisation, Lösung, MöglicheLösungen, Dringlichkeit and Abrechenbarkeit
/// also occur in Ticket with the same strings, so renaming one side alone makes the two sets
/// differ.
/// </summary>
public static class ParameterFürNeuesTicket
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Titel => "Titel";
	public static string Organisation => "Organisation";
	public static string Lösung => "Lösung";
	public static string MöglicheLösungen => "MöglicheLösungen";
	public static string Dringlichkeit => "Dringlichkeit";
	public static string Abrechenbarkeit => "Abrechenbarkeit";
	/// <summary>
	/// EMail and CC occur in no other class in this namespace.
	/// </summary>
	public static string EMail => "EMail";
	public static string CC => "CC";
	public static string Inhalt => "Inhalt";
	public static string Aufwand => "Aufwand";
	public static string Anhänge => "Anhänge";
}

/// <summary>
/// Eight names. TicketA and TicketB are separate strings, and ErlaubteTickets is different text
/// from the Tickets name in VerwaltungVonTickets.
/// </summary>
public static class ParameterFürTicketzusammenführung
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string ErlaubteTickets => "ErlaubteTickets";
	public static string TicketA => "TicketA";
	public static string TicketB => "TicketB";
}

public static class Privilege
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Name => "Name";
}

/// <summary>
/// DatumVon and DatumBis also occur as the same strings in Ticketabbrechnung,
/// VerwaltungVonEreignisse and VerwaltungVonTicketabbrechnungen. DatesPresent is the one name added
/// here in English.
/// </summary>
public static class Referenzliste
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string DatumVon => "DatumVon";
	public static string DatumBis => "DatumBis";
	public static string MelbetroEinbeziehen => "MelbetroEinbeziehen";
	public static string Organisation => "Organisation";
	public static string DatesPresent => "DatesPresent";
}

/// <summary>
/// Inside Templateinhalt, the property Template hides this class. Inside
/// VerwaltungVonTemplateinhalt, the property Templateinhalt hides that class in turn, so code
/// written there must qualify the type name with its namespace.
/// </summary>
public static class Template
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Bezeichnung => "Bezeichnung";
}

public static class Templateinhalt
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Inhalt => "Inhalt";
	public static string Template => "Template";
	public static string Anzeige => "Anzeige";
}

/// <summary>
/// Twenty-two names, the most of any class here. Ereignisse and Kunde reuse strings that also occur
/// in VerwaltungVonEreignisse.
/// </summary>
public static class Ticket
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Nummer => "Nummer";
	public static string Titel => "Titel";
	public static string Organisation => "Organisation";
	/// <summary>
	/// MöglicheLösungen, Lösung and ZusammengeführtMit contain umlauts. C# string equality is
	/// ordinal, so a spelling with oe or ue will not match these names.
	/// </summary>
	public static string MöglicheLösungen => "MöglicheLösungen";
	public static string Lösung => "Lösung";
	public static string Dringlichkeit => "Dringlichkeit";
	public static string Abrechenbarkeit => "Abrechenbarkeit";
	public static string Ereignisse => "Ereignisse";
	public static string TabellenfokusEreignis => "TabellenfokusEreignis";
	public static string HatHandlungsbedarf => "HatHandlungsbedarf";
	public static string ZeitpunktDesLetztenEreignisses => "ZeitpunktDesLetztenEreignisses";
	public static string ZusammengeführtMit => "ZusammengeführtMit";
	public static string GesplittetMit => "GesplittetMit";
	public static string Hintergrundfarbe => "Hintergrundfarbe";
	public static string Gesamtaufwand => "Gesamtaufwand";
	public static string Kunde => "Kunde";
	public static string Aufschlag => "Aufschlag";
}

public static class Ticketabbrechnung
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	/// <summary>
	/// Nr is a different string from Ticket.Nummer, so the two number names cannot stand in for
	/// each other.
	/// </summary>
	public static string Nr => "Nr";
	public static string DatumVon => "DatumVon";
	public static string DatumBis => "DatumBis";
	public static string Dokument => "Dokument";
	public static string ErstelltAmString => "ErstelltAmString";
	public static string OrganisationAnzeige => "OrganisationAnzeige";
}

/// <summary>
/// Fullname here is only the string Fullname. It is unrelated to the Fullname alias in HandleMails,
/// which formats method names for log lines.
/// </summary>
public static class User
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string FirstName => "FirstName";
	public static string LastName => "LastName";
	public static string Fullname => "Fullname";
	public static string UserName => "UserName";
	public static string Comment => "Comment";
	public static string Password => "Password";
	public static string PasswordHash => "PasswordHash";
	public static string PasswordSalt => "PasswordSalt";
	public static string Privileges => "Privileges";
	public static string Hidden => "Hidden";
	public static string Language => "Language";
}

/// <summary>
/// Inside this class, the properties User and Privilege hide the classes of the same names. Code
/// placed here must refer to those classes by their namespace-qualified names.
/// </summary>
public static class UserPrivilege
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string User => "User";
	public static string Privilege => "Privilege";
}

/// <summary>
/// Every VerwaltungVon class adds Owner right after the shared five, followed by one or more names
/// of its own.
/// </summary>
public static class VerwaltungVonAbrechenbarkeiten
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Abrechenbarkeiten => "Abrechenbarkeiten";
}

/// <summary>
/// Uses Suche for its search name, as VerwaltungVonTickets does. VerwaltungVonBenutzerCore,
/// VerwaltungVonEreignisse, VerwaltungVonKunden, VerwaltungVonLösungen and
/// VerwaltungVonOrganisationen use Suchbegriff instead, so code shared across these classes must
/// pick the right string for each one.
/// </summary>
public static class VerwaltungVonAnsprechpersonen
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Ansprechpersonen => "Ansprechpersonen";
	public static string Suche => "Suche";
}

/// <summary>
/// Anzeige also occurs in VerwaltungVonEreignisse, VerwaltungVonTicketabbrechnungen,
/// VerwaltungVonTickets and Templateinhalt, always as the same text, so the string alone does not
/// show which class it came from.
/// </summary>
public static class VerwaltungVonBenutzerCore
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Suchbegriff => "Suchbegriff";
	public static string Anzeige => "Anzeige";
	public static string Benutzer => "Benutzer";
}

public static class VerwaltungVonBerechtigungenCore
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Berechtigungen => "Berechtigungen";
}

public static class VerwaltungVonDatenmigrationsaufgaben
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Datenmigrationsaufgaben => "Datenmigrationsaufgaben";
}

public static class VerwaltungVonDatenmigrationsaufgabenausführungen
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Datenmigrationsaufgabenausführungen => "Datenmigrationsaufgabenausführungen";
}

public static class VerwaltungVonDringlichkeiten
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Dringlichkeiten => "Dringlichkeiten";
}

/// <summary>
/// EMailPostfächer keeps its umlaut in both the property name and the returned string.
/// </summary>
public static class VerwaltungVonEMailPostfächer
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string EMailPostfächer => "EMailPostfächer";
}

/// <summary>
/// Seventeen names, the most of any VerwaltungVon class. Kunde, Lösung, Ereignistyp, DatumVon,
/// DatumBis and Ereignisse repeat strings found in Ticket, ParameterFürNeueEreignisse or
/// Referenzliste.
/// </summary>
public static class VerwaltungVonEreignisse
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Suchbegriff => "Suchbegriff";
	public static string Kunde => "Kunde";
	public static string Lösung => "Lösung";
	public static string Ereignistyp => "Ereignistyp";
	public static string DatumVon => "DatumVon";
	public static string DatumBis => "DatumBis";
	public static string Fakturiert => "Fakturiert";
	public static string Gutgeschrieben => "Gutgeschrieben";
	public static string Behandelt => "Behandelt";
	public static string Anzeige => "Anzeige";
	public static string Ereignisse => "Ereignisse";
}

/// <summary>
/// Ereignistyp returns the same string as VerwaltungVonEreignisse.Ereignistyp and
/// ParameterFürNeueEreignisse.Ereignistyp.
/// </summary>
public static class VerwaltungVonEreignistyp
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Ereignistyp => "Ereignistyp";
}

/// <summary>
/// LöschenMöglich, Suchbegriff and Mengenanzeige also occur in VerwaltungVonLösungen, declared in a
/// different order there. Declaration order has no effect on the returned strings.
/// </summary>
public static class VerwaltungVonKunden
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Suchbegriff => "Suchbegriff";
	public static string Mengenanzeige => "Mengenanzeige";
	public static string Kunden => "Kunden";
	public static string LöschenMöglich => "LöschenMöglich";
}

public static class VerwaltungVonLösungen
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string LöschenMöglich => "LöschenMöglich";
	public static string Suchbegriff => "Suchbegriff";
	public static string Mengenanzeige => "Mengenanzeige";
	public static string Lösungen => "Lösungen";
}

/// <summary>
/// Has Suchbegriff and Mengenanzeige but no LöschenMöglich, unlike VerwaltungVonKunden and
/// VerwaltungVonLösungen.
/// </summary>
public static class VerwaltungVonOrganisationen
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Organisationen => "Organisationen";
	public static string Suchbegriff => "Suchbegriff";
	public static string Mengenanzeige => "Mengenanzeige";
}

/// <summary>
/// Each Allowed name pairs with a singular one: AllowedUserNames with UserName, AllowedEntityNames
/// with EntityNameOfTableView, and AllowedTableViewNames with TableViewName. These three singular
/// strings equal the ColumnConfiguration property names, not its CSV headers such as user name.
/// </summary>
public static class VerwaltungVonSpaltenkonfigurationen
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string ColumnConfigurations => "ColumnConfigurations";
	public static string AllowedUserNames => "AllowedUserNames";
	public static string UserName => "UserName";
	public static string AllowedEntityNames => "AllowedEntityNames";
	public static string EntityNameOfTableView => "EntityNameOfTableView";
	public static string AllowedTableViewNames => "AllowedTableViewNames";
	public static string TableViewName => "TableViewName";
	public static string UserMessage => "UserMessage";
}

/// <summary>
/// The Core suffix belongs only to the class name, as in VerwaltungVonBenutzerCore and
/// VerwaltungVonBerechtigungenCore; none of the strings inside carry it.
/// </summary>
public static class VerwaltungVonSprachenCore
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Sprachen => "Sprachen";
}

public static class VerwaltungVonTemplateinhalt
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Templateinhalt => "Templateinhalt";
}

public static class VerwaltungVonTemplates
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Templates => "Templates";
}

/// <summary>
/// Thirteen names. DatumVon and DatumBis are the same strings as in Ticketabbrechnung, so a lookup
/// keyed by string alone cannot tell the two classes apart.
/// </summary>
public static class VerwaltungVonTicketabbrechnungen
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Ticketabbrechnungen => "Ticketabbrechnungen";
	public static string DatumVon => "DatumVon";
	public static string DatumBis => "DatumBis";
	public static string Anzeige => "Anzeige";
	public static string Ereignisse => "Ereignisse";
	public static string Organisation => "Organisation";
	public static string DatumIstGesetzt => "DatumIstGesetzt";
}

/// <summary>
/// The three filter names carry the Filter prefix, while AuchZusammengeführte and
/// MitHandlungsbedarf do not. MitHandlungsbedarf is a different string from
/// Ticket.HatHandlungsbedarf, so neither can stand in for the other.
/// </summary>
public static class VerwaltungVonTickets
{
	public static string Id => "Id";
	public static string Loid => "Loid";
	public static string CreatedOn => "CreatedOn";
	public static string UpdatedOn => "UpdatedOn";
	public static string SortKey => "SortKey";
	public static string Owner => "Owner";
	public static string Tickets => "Tickets";
	public static string Suche => "Suche";
	public static string FilterDringlichkeit => "FilterDringlichkeit";
	public static string FilterAbrechenbarkeit => "FilterAbrechenbarkeit";
	public static string FilterOrganisation => "FilterOrganisation";
	public static string AuchZusammengeführte => "AuchZusammengeführte";
	public static string MitHandlungsbedarf => "MitHandlungsbedarf";
	public static string Anzeige => "Anzeige";
	public static string Anzahl => "Anzahl";
	public static string AlleTrefferAnzeigen => "AlleTrefferAnzeigen";
}
