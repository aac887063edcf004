/*
 * Lists form view names per entity as static classes with read-only string properties. Unlike the
 * other name files, values often differ from member names by spaces, hyphens or case:
 * EMailPostfach_ returns "E-Mail-Postfach" and KommunikationReadOnly returns "Kommunikation
 * read-only". A member that would repeat its class name gets a trailing underscore, as C#
 * requires, and the value omits it. Ansprechperson has four views and Organisation three.
 */
using de.ixvivia.Charis.Objects.Abstract;
using de.ixvivia.Charis.Objects.Forms;
using de.ixvivia.Charis.Objects.Meta;
using de.ixvivia.Charis.Tools;


namespace de.ixvivia.Share.Objects.Names.FormViews
{
	public static class Ansprechperson
	{
		public static string Ansprechperson_
		{
			get { return ("Ansprechperson"); }
		}

		public static string Namen
		{
			get { return ("Namen"); }
		}

		/// <summary>
		/// Organisation also has a Kopfdaten view with the same value. Only the enclosing class
		/// tells the two apart.
		/// </summary>
		public static string Kopfdaten
		{
			get { return ("Kopfdaten"); }
		}

		public static string Kommunikationskanäle
		{
			get { return ("Kommunikationskanäle"); }
		}

	}


	public static class EMailPostfach
	{
		public static string EMailPostfach_
		{
			get { return ("E-Mail-Postfach"); }
		}

	}


	public static class Kommunikation
	{
		public static string Kommunikation_
		{
			get { return ("Kommunikation"); }
		}

		public static string KommunikationReadOnly
		{
			get { return ("Kommunikation read-only"); }
		}

	}


	public static class Kommunikationsanhang
	{
		public static string Kommunikationsanhang_
		{
			get { return ("Kommunikationsanhang"); }
		}

	}


	public static class Kommunikationskanal
	{
		public static string Kommunikationskanal_
		{
			get { return ("Kommunikationskanal"); }
		}

	}


	public static class Kommunikationspartner
	{
		/// <summary>
		/// This member ends in 1, not an underscore, and the value keeps the 1.
		/// </summary>
		public static string Kommunikationspartner1
		{
			get { return ("Kommunikationspartner1"); }
		}

		/// <summary>
		/// The value contains a space, unlike the member name.
		/// </summary>
		public static string KommunikationspartnerEingebettet
		{
			get { return ("Kommunikationspartner eingebettet"); }
		}

	}


	public static class Kommunikationsverlauf
	{
		public static string Kommunikationsverlauf_
		{
			get { return ("Kommunikationsverlauf"); }
		}

	}


	public static class KonfigurationShare
	{
		public static string KonfigurationShare_
		{
			get { return ("Konfiguration Share"); }
		}

	}


	public static class Organisation
	{
		public static string Organisation_
		{
			get { return ("Organisation"); }
		}

		public static string Kopfdaten
		{
			get { return ("Kopfdaten"); }
		}

		public static string Ansprechpersonen
		{
			get { return ("Ansprechpersonen"); }
		}

	}


	public static class VerwaltungVonAnsprechpersonen
	{
		public static string VerwaltungVonAnsprechpersonen_
		{
			get { return ("Verwaltung von Ansprechpersonen"); }
		}
	}


	public static class VerwaltungVonEMailPostfächer
	{
		public static string VerwaltungVonEMailPostfächer_
		{
			get { return ("Verwaltung von E-Mail-Postfächer"); }
		}
	}


	public static class VerwaltungVonKommunikationen
	{
		public static string VerwaltungVonKommunikationen_
		{
			get { return ("Verwaltung von Kommunikationen"); }
		}
	}

		public static class VerwaltungVonKommunikationskanäle
	{
		public static string VerwaltungVonKommunikationskanäle_
		{
			get { return ("Verwaltung von Kommunikationskanäle"); }
		}
	}

		public static class VerwaltungVonOrganisationen
	{
		public static string VerwaltungVonOrganisationen_
		{
			get { return ("Verwaltung von Organisationen"); }
		}
	}

		public static class VerwaltungVonDatenmigrationsaufgabenausführungen
	{
		public static string VerwaltungVonDatenmigrationsaufgabenausführungen_
		{
			get { return ("Verwaltung von Datenmigrationsaufgabenausführungen"); }
		}
	}

		/// <summary>
		/// The class name is English and the member is German. The value
		/// "Datenmigrationsaufgabenausführung" follows the member.
		/// </summary>
		public static class DataMigrationTaskExecution
	{
		public static string Datenmigrationsaufgabenausführung
		{
			get { return ("Datenmigrationsaufgabenausführung"); }
		}

	}


	public static class VerwaltungVonDatenmigrationsaufgaben
	{
		public static string VerwaltungVonDatenmigrationsaufgaben_
		{
			get { return ("Verwaltung von Datenmigrationsaufgaben"); }
		}
	}

		public static class DataMigrationTask
	{
		public static string Datenmigrationsaufgabe
		{
			get { return ("Datenmigrationsaufgabe"); }
		}

	}


	/// <summary>
	/// Benutzer and Berechtigung below translate their English class names, while Entities and
	/// DatabaseTables keep "User" and "Privilege".
	/// </summary>
	public static class User
	{
		public static string Benutzer
		{
			get { return ("Benutzer"); }
		}

	}


	public static class Privilege
	{
		public static string Berechtigung
		{
			get { return ("Berechtigung"); }
		}

	}


	public static class Telefonnummer
	{
		public static string Telefonnummer_
		{
			get { return ("Telefonnummer"); }
		}
	}

		public static class Verwendungskategorie
	{
		public static string Verwendungskategorie_
		{
			get { return ("Verwendungskategorie"); }
		}
	}

		public static class VerwaltungVonVerwendungskategorien
	{
		public static string VerwaltungVonVerwendungskategorien_
		{
			get { return ("Verwaltung von Verwendungskategorien"); }
		}
	}

		public static class Anschrift
	{
		public static string Anschrift_
		{
			get { return ("Anschrift"); }
		}
	}

		public static class Adresse
	{
		public static string Adresse_
		{
			get { return ("Adresse"); }
		}
	}

		public static class Land
	{
		public static string Land_
		{
			get { return ("Land"); }
		}
	}

		public static class EMailAdresse
	{
		public static string EMailAdresse_
		{
			get { return ("E-Mail-Adresse"); }
		}
	}

		public static class Kunde
	{
		public static string Kunde_
		{
			get { return ("Kunde"); }
		}
	}

		public static class ParameterFürKommunkationenAufräumen
	{
		public static string ParameterFürKommunkationenAufräumen_
		{
			get { return ("Parameter für Kommunkationen aufräumen"); }
		}
	}

		public static class Language
	{
		public static string Language_
		{
			// The value is all lower case, "language". With ordinal comparison, "Language" would
			// not match.
			get { return ("language"); }
		}
	}

		public static class LanguageConfiguration
	{
		public static string LanguageConfiguration_
		{
			// The value is lower case with a space: "language configuration".
			get { return ("language configuration"); }
		}
	}

		public static class VerwaltungVonBenutzerCore
	{
		public static string VerwaltungVonBenutzer
		{
			// The value drops the Core suffix of the class name, whereas
			// VerwaltungVonSprachenCore_ below keeps it as "(Core)".
			get { return ("Verwaltung von Benutzer"); }
		}
	}

		public static class VerwaltungVonBerechtigungenCore
	{
		public static string VerwaltungVonBerechtigungen
		{
			get { return ("Verwaltung von Berechtigungen"); }
		}
	}

		public static class VerwaltungVonSprachenCore
	{
		public static string VerwaltungVonSprachenCore_
		{
			// These parentheses belong to the string value, unlike the parentheses around literals
			// elsewhere in these files.
			get { return ("Verwaltung von Sprachen (Core)"); }
		}
	}


}
