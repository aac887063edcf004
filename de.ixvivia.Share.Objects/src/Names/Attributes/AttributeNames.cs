/*
 * Groups attribute name strings by entity. Each static class holds read-only static string
 * properties, and each getter returns a literal equal to its property's name; the one exception is
 * Kommunikationspartner_, whose value drops the underscore. There is no state and no call order,
 * and each getter returns the same interned literal on every call. A mistyped member name fails to
 * compile, while a mistyped string compiles and only differs at run time.
 */
using de.ixvivia.Charis.Objects.Meta;


namespace de.ixvivia.Share.Objects.Names.Attributes
{
	/// <summary>
	/// Attribute names of Ansprechperson. Names.FormViews also declares a class called
	/// Ansprechperson, so a file that imports both namespaces gets an ambiguous reference and must
	/// qualify the name.
	/// </summary>
	public static class Ansprechperson
	{
		/// <summary>
		/// Id, Loid, CreatedOn, UpdatedOn and SortKey head all eleven classes in this file with
		/// identical values. A change to one of them has to be repeated in every class to keep them
		/// equal.
		/// </summary>
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Organisation
		{
			get { return "Organisation"; }
		}

		public static string Anzeige
		{
			get { return "Anzeige"; }
		}

		public static string Vorname
		{
			get { return "Vorname"; }
		}

		public static string Nachname
		{
			get { return "Nachname"; }
		}

		public static string Bezeichnung
		{
			get { return "Bezeichnung"; }
		}

		public static string Funktion
		{
			get { return "Funktion"; }
		}

		/// <summary>
		/// EMailAdresse and EMailAdressen below are two separate names that differ only by the
		/// final n.
		/// </summary>
		public static string EMailAdresse
		{
			get { return "EMailAdresse"; }
		}

		public static string Bemerkung
		{
			get { return "Bemerkung"; }
		}

		/// <summary>
		/// The value contains an umlaut. .NET string equality is ordinal by default, so "Domaene"
		/// would not equal it.
		/// </summary>
		public static string Domäne
		{
			get { return "Domäne"; }
		}

		public static string EMailsBeiEmpfangAusblenden
		{
			get { return "EMailsBeiEmpfangAusblenden"; }
		}

		public static string Telefonnummern
		{
			get { return "Telefonnummern"; }
		}

		/// <summary>
		/// TelefonnummerAnzeige and MobiltelefonnummerAnzeige are separate entries next to
		/// Telefonnummern.
		/// </summary>
		public static string TelefonnummerAnzeige
		{
			get { return "TelefonnummerAnzeige"; }
		}

		public static string MobiltelefonnummerAnzeige
		{
			get { return "MobiltelefonnummerAnzeige"; }
		}

		public static string Titel
		{
			get { return "Titel"; }
		}

		public static string Adressen
		{
			get { return "Adressen"; }
		}

		public static string EMailAdressen
		{
			get { return "EMailAdressen"; }
		}

	}


	/// <summary>
	/// Attribute names of EMailPostfach. The class name is also a member of Kommunikation, where
	/// the simple name resolves to that string property instead of to this class.
	/// </summary>
	public static class EMailPostfach
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Bezeichnung
		{
			get { return "Bezeichnung"; }
		}

		public static string Servername
		{
			get { return "Servername"; }
		}

		public static string Portnummer
		{
			get { return "Portnummer"; }
		}

		public static string Benutzername
		{
			get { return "Benutzername"; }
		}

		public static string Passwort
		{
			get { return "Passwort"; }
		}

		public static string SslVerschlüsselung
		{
			get { return "SslVerschlüsselung"; }
		}

		/// <summary>
		/// The member and the value both contain an umlaut, and the string has to keep ö exactly as
		/// written.
		/// </summary>
		public static string HöchsteBereitsAbgefragteId
		{
			get { return "HöchsteBereitsAbgefragteId"; }
		}

		public static string Anzeige
		{
			get { return "Anzeige"; }
		}

		public static string Aktiv
		{
			get { return "Aktiv"; }
		}

	}


	/// <summary>
	/// Attribute names of Kommunikation, the largest class in this file. Inside this class body the
	/// simple names Kommunikationspartner and EMailPostfach resolve to its own string properties,
	/// not to the sibling classes of the same name.
	/// </summary>
	public static class Kommunikation
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Zeitpunkt
		{
			get { return "Zeitpunkt"; }
		}

		public static string Kanal
		{
			get { return "Kanal"; }
		}

		public static string Betreff
		{
			get { return "Betreff"; }
		}

		/// <summary>
		/// Betreff, BetreffOhnePräfix and UrsprünglicherBetreff are three distinct names. The two
		/// longer ones contain umlauts.
		/// </summary>
		public static string BetreffOhnePräfix
		{
			get { return "BetreffOhnePräfix"; }
		}

		public static string UrsprünglicherBetreff
		{
			get { return "UrsprünglicherBetreff"; }
		}

		public static string TicketnummerAusBetreff
		{
			get { return "TicketnummerAusBetreff"; }
		}

		public static string Ersteller
		{
			get { return "Ersteller"; }
		}

		public static string Kommunikationspartner
		{
			get { return "Kommunikationspartner"; }
		}

		public static string Beobachter
		{
			get { return "Beobachter"; }
		}

		public static string Inhalt
		{
			get { return "Inhalt"; }
		}

		public static string Anhänge
		{
			get { return "Anhänge"; }
		}

		public static string EMailPostfach
		{
			get { return "EMailPostfach"; }
		}

		/// <summary>
		/// MessageId and NachrichtenId are separate entries with different values.
		/// </summary>
		public static string MessageId
		{
			get { return "MessageId"; }
		}

		public static string NachrichtenId
		{
			get { return "NachrichtenId"; }
		}

		public static string Textinhalt
		{
			get { return "Textinhalt"; }
		}

		public static string ErstellerAnzeige
		{
			get { return "ErstellerAnzeige"; }
		}

		public static string KommunikationspartnerAnzeige
		{
			get { return "KommunikationspartnerAnzeige"; }
		}

		public static string BeobachterAnzeige
		{
			get { return "BeobachterAnzeige"; }
		}

		public static string BackColor
		{
			get { return "BackColor"; }
		}

		public static string ForeColor
		{
			get { return "ForeColor"; }
		}

		public static string Ausgeblendet
		{
			get { return "Ausgeblendet"; }
		}

		public static string Richtung
		{
			get { return "Richtung"; }
		}

	}


	/// <summary>
	/// Attribute names of Kommunikationsanhang.
	/// </summary>
	public static class Kommunikationsanhang
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		/// <summary>
		/// Inside this class, Kommunikation means this string property. Writing Kommunikation.Id
		/// here would look up Id on a string and fail to compile, so the sibling class needs its
		/// namespace prefix.
		/// </summary>
		public static string Kommunikation
		{
			get { return "Kommunikation"; }
		}

		public static string Bezeichnung
		{
			get { return "Bezeichnung"; }
		}

		public static string Dokument
		{
			get { return "Dokument"; }
		}

	}


	/// <summary>
	/// The smallest class here: the five shared entries plus Bezeichnung.
	/// </summary>
	public static class Kommunikationskanal
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Bezeichnung
		{
			get { return "Bezeichnung"; }
		}

	}


	/// <summary>
	/// Attribute names of Kommunikationspartner.
	/// </summary>
	public static class Kommunikationspartner
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		/// <summary>
		/// C# forbids a member with the same name as its enclosing type, so the member carries an
		/// underscore. The returned value is "Kommunikationspartner" without it.
		/// </summary>
		public static string Kommunikationspartner_
		{
			get { return "Kommunikationspartner"; }
		}

		public static string Beobachter
		{
			get { return "Beobachter"; }
		}

		public static string Ersteller
		{
			get { return "Ersteller"; }
		}

		public static string Organisation
		{
			get { return "Organisation"; }
		}

		public static string MöglicheAnsprechpersonen
		{
			get { return "MöglicheAnsprechpersonen"; }
		}

		/// <summary>
		/// The migration EMailAdresseBeiKommunikationspartnerSetzen joins on a column of this name,
		/// kp.Ansprechperson, written as a literal in its SQL.
		/// </summary>
		public static string Ansprechperson
		{
			get { return "Ansprechperson"; }
		}

		/// <summary>
		/// The same migration sets kp.EMailAdresse only where it is null. Its SQL spells the column
		/// itself and does not read this property.
		/// </summary>
		public static string EMailAdresse
		{
			get { return "EMailAdresse"; }
		}

	}


	/// <summary>
	/// Attribute names of Kommunikationsverlauf. Owner appears only here and in the two Verwaltung
	/// classes below.
	/// </summary>
	public static class Kommunikationsverlauf
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Owner
		{
			get { return "Owner"; }
		}

		public static string Betreff
		{
			get { return "Betreff"; }
		}

		public static string Kommunikationen
		{
			get { return "Kommunikationen"; }
		}

		/// <summary>
		/// EingängeAnzeigen, AusgängeAnzeigen, InterneAnzeigen and AuchAusgeblendeteAnzeigen are
		/// four separate entries.
		/// </summary>
		public static string EingängeAnzeigen
		{
			get { return "EingängeAnzeigen"; }
		}

		public static string AusgängeAnzeigen
		{
			get { return "AusgängeAnzeigen"; }
		}

		public static string InterneAnzeigen
		{
			get { return "InterneAnzeigen"; }
		}

		public static string AuchAusgeblendeteAnzeigen
		{
			get { return "AuchAusgeblendeteAnzeigen"; }
		}

		public static string Anzeige
		{
			get { return "Anzeige"; }
		}

		public static string SelektierteKommunikation
		{
			get { return "SelektierteKommunikation"; }
		}

	}


	/// <summary>
	/// This class only holds name strings. The KonfigurationShare whose Singleton
	/// MimeMessageExtension reads is a different type, and a file importing both namespaces must
	/// qualify the name.
	/// </summary>
	public static class KonfigurationShare
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string EigeneOrganisation
		{
			get { return "EigeneOrganisation"; }
		}

		public static string KanalFürEMail
		{
			get { return "KanalFürEMail"; }
		}

		public static string TicketnummerPräfix
		{
			get { return "TicketnummerPräfix"; }
		}

		public static string TicketnummerSuffix
		{
			get { return "TicketnummerSuffix"; }
		}

		public static string TicketverweisPräfix
		{
			get { return "TicketverweisPräfix"; }
		}

		public static string TicketverweisSuffix
		{
			get { return "TicketverweisSuffix"; }
		}

		/// <summary>
		/// MimeMessageExtension.toHtml reads the configuration property of this name and throws
		/// when it is null or empty.
		/// </summary>
		public static string CSSFürUnformatierteEMails
		{
			get { return "CSSFürUnformatierteEMails"; }
		}

		public static string Standardland
		{
			get { return "Standardland"; }
		}

	}


	/// <summary>
	/// Attribute names of Organisation. Like Ansprechperson, it has Anzeige, EMailAdresse and
	/// Domäne, with identical values.
	/// </summary>
	public static class Organisation
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Anzeige
		{
			get { return "Anzeige"; }
		}

		public static string Name
		{
			get { return "Name"; }
		}

		public static string Kurzform
		{
			get { return "Kurzform"; }
		}

		public static string EMailAdresse
		{
			get { return "EMailAdresse"; }
		}

		public static string Telefonnummer
		{
			get { return "Telefonnummer"; }
		}

		public static string Homepage
		{
			get { return "Homepage"; }
		}

		public static string Domäne
		{
			get { return "Domäne"; }
		}

		public static string Ansprechpersonen
		{
			get { return "Ansprechpersonen"; }
		}

		public static string Anschrift
		{
			get { return "Anschrift"; }
		}

		public static string Kunde
		{
			get { return "Kunde"; }
		}

	}


	/// <summary>
	/// Attribute names of VerwaltungVonAnsprechpersonen, which has Owner plus Organisation,
	/// Suchbegriff, Anzeige, Ansprechpersonen and SelektierteAnsprechperson.
	/// </summary>
	public static class VerwaltungVonAnsprechpersonen
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Owner
		{
			get { return "Owner"; }
		}

		public static string Organisation
		{
			get { return "Organisation"; }
		}

		public static string Suchbegriff
		{
			get { return "Suchbegriff"; }
		}

		public static string Anzeige
		{
			get { return "Anzeige"; }
		}

		public static string Ansprechpersonen
		{
			get { return "Ansprechpersonen"; }
		}

		public static string SelektierteAnsprechperson
		{
			get { return "SelektierteAnsprechperson"; }
		}

	}


	/// <summary>
	/// Attribute names of VerwaltungVonEMailPostfächer. Both the class name and the EMailPostfächer
	/// value contain ä.
	/// </summary>
	public static class VerwaltungVonEMailPostfächer
	{
		public static string Id
		{
			get { return "Id"; }
		}

		public static string Loid
		{
			get { return "Loid"; }
		}

		public static string CreatedOn
		{
			get { return "CreatedOn"; }
		}

		public static string UpdatedOn
		{
			get { return "UpdatedOn"; }
		}

		public static string SortKey
		{
			get { return "SortKey"; }
		}

		public static string Owner
		{
			get { return "Owner"; }
		}

		public static string EMailPostfächer
		{
			get { return "EMailPostfächer"; }
		}

	}




}
